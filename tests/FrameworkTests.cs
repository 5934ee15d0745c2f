/*
 * Exercises the RalroRoSingleton creation rules, HierarchyResolve field binding on a
 * RalroRoBehaviour, and RampaScrolling's texture offset across a disable and re-enable. The nested
 * classes give each singleton option its own type, and Probe declares one field per resolve mode.
 * Scenes, objects and frames all come from the test engine that GameTest resets for each test.
 */
using RalroRo.Attributes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FrameworkTests : GameTest
{
    /// <summary>
    /// DontCreateNew makes Instance return null when no object of this type was placed, as the test
    /// asserts.
    /// </summary>
    [RalroRoSingleton(DontCreateNew = true)]
    private class PlacedOnly : RalroRoSingleton<PlacedOnly>
    {
    }

    /// <summary>
    /// Without the attribute this singleton is expected to be destroyed by a scene load and made
    /// anew on the next access.
    /// </summary>
    private class SceneLocal : RalroRoSingleton<SceneLocal>
    {
    }

    private class Probe : RalroRoBehaviour
    {
        /// <summary>
        /// No pattern is given, so the match is by field name; the object sits two levels down,
        /// under Table.
        /// </summary>
        [HierarchyResolve] public Transform Wins;
        /// <summary>
        /// Contains matches Clock1 and ClockBig but not Pointer, in child order.
        /// </summary>
        [HierarchyResolve(Pattern = "Clock", FilterType = HierarchyFilterTypeEnum.Contains)] public GameObject[] Clocks;
        [HierarchyResolve(SearchType = HierarchySerachTypeEnum.Parent)] public Canvas Root;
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
        // Both scenes must be registered before LoadScene("B") can find them.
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
        // Uses == rather than Assert.Null, because a destroyed UnityEngine.Object compares equal
        // to null while the reference stays set.
        Assert.True(local == null);
        Assert.NotSame(local, RalroRoSingleton<SceneLocal>.Instance);
    }

    [Fact]
    public void HierarchyResolveBindsByNameByContainsAndFromTheParent()
    {
        GameObject root = new GameObject("Canvas", typeof(Canvas));
        GameObject owner = Child(root, "Line");
        // The owner stays inactive while Probe is added, so the probe's startup waits until the
        // owner is activated.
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
    public void RampKeepsScrollingAfterItIsDisabledAndEnabledAgain()
    {
        GameObject go = new GameObject("Rampa");
        go.SetActive(false);
        RampaScrolling ramp = go.AddComponent<RampaScrolling>();
        // A material with a null shader is enough to hold a texture offset for the check.
        ramp.RampaMaterial = new Material((Shader)null);
        // A nonzero speed is needed for the ramp to move its offset at all.
        GameControl.CurrentStaticMovementSpeed = 10f;
        go.SetActive(true);
        Frames(10);

        go.SetActive(false);
        go.SetActive(true);
        // Read after the re-enable, so a positive value shows that the offset was not reset.
        float before = ramp.RampaMaterial.GetTextureOffset("_MainTex").x;
        Frames(10);

        Assert.True(before > 0f);
        Assert.True(ramp.RampaMaterial.GetTextureOffset("_MainTex").x > before);
    }
}
