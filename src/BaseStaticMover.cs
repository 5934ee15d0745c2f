/*
 * Adds no behaviour to BaseFieldObject: Start and Update call the base, and Update then returns
 * early when sleeping.
 */
using UnityEngine;

/// <summary>
/// Base static mover
/// </summary>
public class BaseStaticMover : BaseFieldObject {

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();

        if (sleeping)
        {
            return;
        }
    }
}
