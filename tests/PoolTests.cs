using System;
using System.Linq;
using ActionManagment;
using PoolManagement;
using UnityEngine;
using Xunit;

/// <summary>
/// The pool library, through holders and pooled objects of the generated *PoolHelper.cs shape.
/// </summary>
public class PoolTests : GameTest
{
    private class Piece : BaseBehaviourPoolable
    {
        private static readonly Action<object, float> OnUpdateAction = (o, dt) => ((Piece)o).Updates++;
        private JobCancellationToken OnUpdateToken;
        public int Resets;
        public int Frees;
        public int Updates;

        public override void Reset()
        {
            Resets++;
            OnUpdateToken = ActionManager.OnUpdate(OnUpdateAction, this, false);
        }

        public override void Free()
        {
            Frees++;
        }

        public void OnDisable()
        {
            OnUpdateToken.Cancel();
        }
    }

    [Serializable]
    private class PiecePoolHolder : SerializableGameObjectPoolTemplate<PiecePooledObject>
    {
        protected override PiecePooledObject OnCreateNew(GameObject go)
        {
            return new PiecePooledObject(go, this, this.size);
        }
    }

    [Serializable]
    private class PiecePooledObject : SerializablePooledGameObjectWithScript<Piece>
    {
        public PiecePooledObject(GameObject o, ISortable sortInterface, int i) : base(o, sortInterface, i)
        {
        }
    }

    private static PiecePoolHolder Holder(int precache)
    {
        GameObject prefab = new GameObject("Piece", typeof(Piece));
        prefab.SetActive(false);
        return new PiecePoolHolder { Prefab = prefab, PrecacheCount = precache };
    }

    [Fact]
    public void SpawningFromAPrecachedPoolReusesItsObjectsAndResetsThem()
    {
        Transform parent = new GameObject("Pool").transform;
        PiecePoolHolder pool = Holder(2);
        pool.Precache(parent, null);
        Piece[] precached = parent.GetComponentsInChildren<Piece>(true);
        Assert.Equal(2, precached.Length);
        Assert.All(precached, p => Assert.False(p.gameObject.activeSelf));

        PiecePooledObject first = pool.Spawn(new Vector3(1, 2, 3));
        Piece second = pool.Spawn(Vector3.zero, Quaternion.Euler(0, 90, 0)).Script;
        Assert.Equal(precached, new[] { first.Script, second });
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), first.Script.transform.position);
        Assert.Same(first, first.Script.PooledObject);
        Assert.Equal(1, first.Script.Resets);

        first.Script.Despawn();
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(1, first.Script.Frees);
        Assert.Same(first, pool.Spawn(Vector3.one));
        Assert.Equal(2, first.Script.Resets);

        // Nothing is free any more, so the next spawn makes a third object.
        Piece third = pool.Spawn(Vector3.one).Script;
        Assert.DoesNotContain(third, precached);
        Assert.Equal(3, parent.childCount);
    }

    [Fact]
    public void DespawnReturnsOneAndDespawnAllReturnsAllAcrossTwoHolders()
    {
        PiecePoolHolder coins = Holder(0);
        PiecePoolHolder cups = Holder(0);
        Piece a = coins.Spawn(Vector3.zero).Script;
        Piece b = coins.Spawn(Vector3.zero).Script;
        Piece cup = cups.Spawn(Vector3.zero).Script;

        // A second despawn of the same object leaves the pool as it was.
        a.Despawn();
        a.Despawn(false);
        Assert.Equal(1, a.Frees);
        Assert.True(b.gameObject.activeSelf);
        Assert.Same(a, coins.Spawn(Vector3.zero).Script);

        coins.DespawnAll();
        cups.DespawnAll();
        Assert.All(new[] { a, b, cup }, p => Assert.False(p.gameObject.activeSelf));
        Piece[] again = { coins.Spawn(Vector3.zero).Script, coins.Spawn(Vector3.zero).Script };
        Assert.Equal(new[] { a, b }.OrderBy(p => p.GetInstanceID()), again.OrderBy(p => p.GetInstanceID()));
    }

    [Fact]
    public void ADespawnedBehavioursJobStopsAndDespawnActionEndsItsLife()
    {
        PiecePoolHolder pool = Holder(1);
        pool.Precache(null, null);
        Piece piece = pool.Spawn(Vector3.zero).Script;
        Frames(2);
        Assert.Equal(2, piece.Updates);

        // A safe despawn waits for the frame's LateUpdate; the job stops with it.
        piece.Despawn(true);
        Assert.True(piece.gameObject.activeSelf);
        Frames(3);
        Assert.False(piece.gameObject.activeSelf);
        Assert.Equal(3, piece.Updates);

        Assert.Same(piece, pool.Spawn(Vector3.zero).Script);
        ActionManager.CancelableAction((o, t) => { }, BaseBehaviourPoolable.DespawnAction, piece, 0.5f, false);
        Frames(40);
        Assert.False(piece.gameObject.activeSelf);
        Assert.Same(piece, pool.Spawn(Vector3.zero).Script);
    }
}
