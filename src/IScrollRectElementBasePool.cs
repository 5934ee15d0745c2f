using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main recycling interface
/// </summary>
public interface IScrollRectElementBasePool
{
    /// <summary>
    /// all defaults to false; that default is baked into each call site that omits it.
    /// </summary>
    bool NeedElemOnBottom(ScrollRectItem item, int i, float position, bool horizontal, bool all = false);
    /// <summary>
    /// Takes the concrete OptimizedVerticalScrollRect, so other scroll rect types cannot be passed.
    /// </summary>
    void OnScroll(OptimizedVerticalScrollRect SRect);
    void ResetPool();

    // update some fills for this scrollview component
    void RefreshFills();

    /// <summary>
    /// Edges are float positions, while TopIndex and BottomIndex are integer element indices.
    /// </summary>
    float TopLine { get; }

    float BottomLine { get; }

    float LeftLine { get; }

    float RightLine { get; }

    int TopIndex { get; }
    int BottomIndex { get; }

    float DefaultHeight { get; }
    float DefaultWidth { get; }
    bool ForceCalculate {get;}
}
