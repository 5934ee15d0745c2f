/*
 * Exercises the pool through GlobalPool.Instance once the Test scene has loaded. Spawning hands
 * out inactive cups before it makes new ones. Despawning deactivates a cup and makes it the next
 * one spawned. DespawnAll returns the objects of every holder, and a deferred despawn waits until
 * the frame ends.
 */
using System.Linq;
using ActionManagment;
using Player;
using UnityEngine;
using Xunit;

/// <summary>
/// The pool library, through the game's GlobalPool as the match scene holds it.
/// </summary>
public class PoolTests : GameTest
{
    /// <summary>
    /// Boot and ten frames get past start-up, and the Test scene is then given two frames before
    /// the pool instance is read.
    /// </summary>
    private static GlobalPool MatchPool()
    {
        Boot();
        Frames(10);
        GamePlayer.Command("call SceneManager.LoadScene Test");
        Frames(2);
        return GlobalPool.Instance;
    }

    [Fact]
    public void SpawningFromThePrecachedCupsReusesThemAndADespawnedOneComesBackFirst()
    {
        GlobalPool pool = MatchPool();
        Cup[] precached = pool.GetComponentsInChildren<Cup>(true);
        // The scene's pool holds two cups made ahead of time, all inactive until they are spawned.
        Assert.Equal(2, precached.Length);
        Assert.All(precached, c => Assert.False(c.gameObject.activeSelf));

        CupPooledObject first = pool.Cups.Spawn(new Vector3(1, 2, 3));
        Cup second = pool.Cups.Spawn(Vector3.zero).Script;
        // The first two spawns return exactly the precached cups, in the order
        // GetComponentsInChildren lists them.
        Assert.Equal(precached, new[] { first.Script, second });
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), first.Script.transform.position);
        Assert.Same(first, first.Script.PooledObject);

        first.Script.Despawn();
        Assert.False(first.gameObject.activeSelf);
        // The despawned cup goes back to the free ones and is what the next spawn returns.
        Assert.Same(first, pool.Cups.Spawn(Vector3.one));

        // Nothing is free any more, so the next spawn makes a third cup.
        Cup third = pool.Cups.Spawn(Vector3.one).Script;
        Assert.DoesNotContain(third, precached);
        Assert.Equal(3, pool.GetComponentsInChildren<Cup>(true).Length);
    }

    [Fact]
    public void DespawnAllReturnsTheObjectsOfEveryHolder()
    {
        GlobalPool pool = MatchPool();
        Cup cup = pool.Cups.Spawn(Vector3.zero).Script;
        Nail nail = pool.Nails.Spawn(Vector3.zero).Script;

        GlobalPool.DespawnAll();

        Assert.False(cup.gameObject.activeSelf);
        Assert.False(nail.gameObject.activeSelf);
        Assert.Same(cup, pool.Cups.Spawn(Vector3.zero).Script);
    }

    [Fact]
    public void ASafeDespawnWaitsForLateUpdateAndDespawnActionEndsALife()
    {
        GlobalPool pool = MatchPool();
        Cup cup = pool.Cups.Spawn(Vector3.zero).Script;

        // With true the despawn is deferred: the cup is still active right after the call and is
        // returned by the next frame.
        cup.Despawn(true);
        Assert.True(cup.gameObject.activeSelf);
        Frames(1);
        Assert.False(cup.gameObject.activeSelf);

        Assert.Same(cup, pool.Cups.Spawn(Vector3.zero).Script);
        // DespawnAction is the finish step of a half-second cancelable action with an empty
        // update, so the cup comes back to the pool once that action ends.
        ActionManager.CancelableAction((o, t) => { }, BaseBehaviourPoolable.DespawnAction, cup, 0.5f, true);
        Frames(40);
        Assert.False(cup.gameObject.activeSelf);
        Assert.Same(cup, pool.Cups.Spawn(Vector3.zero).Script);
    }
}
