using System.Collections.Generic;
using RalroRo.Attributes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FrameworkTests : GameTest
{
    [RalroRoSingleton(DontCreateNew = true)]
    private class PlacedOnly : RalroRoSingleton<PlacedOnly>
    {
    }

    private class SceneLocal : RalroRoSingleton<SceneLocal>
    {
    }

    private class Probe : RalroRoBehaviour, ITriggerHelper3D
    {
        [HierarchyResolve] public Transform Wins;
        [HierarchyResolve(Pattern = "Clock", FilterType = HierarchyFilterTypeEnum.Contains)] public GameObject[] Clocks;
        [HierarchyResolve(SearchType = HierarchySerachTypeEnum.Parent)] public Canvas Root;
        public int Awakes;
        public List<int> Triggers = new List<int>();

        public override void RalroRoAwake()
        {
            Awakes++;
        }

        public void OnTriggerHelperEnter(int methodID, Collider collider)
        {
            Triggers.Add(methodID);
        }
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    [Fact]
    public void SingletonIsCreatedOnceOnDemandAndHonoursItsOptionsAcrossASceneLoad()
    {
        SceneManager.RegisterScenes(new[] { "A", "B" });
        CoroutineHandler handler = RalroRoSingleton<CoroutineHandler>.Instance;
        SceneLocal local = RalroRoSingleton<SceneLocal>.Instance;

        Assert.NotNull(handler);
        Assert.Same(handler, RalroRoSingleton<CoroutineHandler>.Instance);
        Assert.Single(Object.FindObjectsOfType<CoroutineHandler>());
        Assert.Null(RalroRoSingleton<PlacedOnly>.Instance);

        SceneManager.LoadScene("B");
        Frames(1);
        Assert.Same(handler, RalroRoSingleton<CoroutineHandler>.Instance);
        Assert.True(local == null);
        Assert.NotSame(local, RalroRoSingleton<SceneLocal>.Instance);
    }

    [Fact]
    public void HierarchyResolveBindsByNameByContainsAndFromTheParent()
    {
        GameObject root = new GameObject("Canvas", typeof(Canvas));
        GameObject owner = Child(root, "Line");
        owner.SetActive(false);
        GameObject wins = Child(Child(owner, "Table"), "Wins");
        Child(owner, "Clock1");
        Child(owner, "ClockBig");
        Child(owner, "Pointer");

        Probe probe = owner.AddComponent<Probe>();
        owner.SetActive(true);

        Assert.Same(wins.transform, probe.Wins);
        Assert.Equal(new[] { "Clock1", "ClockBig" }, System.Array.ConvertAll(probe.Clocks, c => c.name));
        Assert.Same(root.GetComponent<Canvas>(), probe.Root);
    }

    [Fact]
    public void RalroRoAwakeRunsOnceWhenTheObjectWakes()
    {
        GameObject go = new GameObject("Probe");
        go.SetActive(false);
        Probe probe = go.AddComponent<Probe>();
        Assert.Equal(0, probe.Awakes);

        go.SetActive(true);
        go.SetActive(false);
        go.SetActive(true);
        Assert.Equal(1, probe.Awakes);
        Assert.Same(go.transform, probe.cachedTransform);
    }

    [Fact]
    public void TriggerHelperForwardsItsIdToItsOwner()
    {
        Probe owner = new GameObject("Enemy").AddComponent<Probe>();
        GameObject head = Child(owner.gameObject, "Head");
        TriggerHelper3D helper = head.AddComponent<TriggerHelper3D>();
        helper.ReceiverObject = owner;
        helper.MethodID = 3;

        head.SendMessage("OnTriggerEnter", head.AddComponent<SphereCollider>());

        Assert.Equal(new[] { 3 }, owner.Triggers);
    }
}
