/*
 * Turns the pooled object this post belongs to by 10 degrees around Y on each collision enter and
 * each stay call, so it keeps turning while contact lasts. Left posts turn it positively, right
 * posts negatively, and any other Type does nothing.
 */
using UnityEngine;

public class GoalPost : MonoBehaviour
{
    public StrikerPoolBase BaseObject;

    public GoalPostTypeEnum Type;

    public void OnCollisionEnter()
    {
        RotateObject();
    }

    public void OnCollisionStay()
    {
        RotateObject();
    }

    public void RotateObject()
    {
        switch (Type)
        {
            case GoalPostTypeEnum.Left:
                BaseObject.cachedTransform.Rotate(0, 10f, 0);
                break;
            
            case GoalPostTypeEnum.Right:
                BaseObject.cachedTransform.Rotate(0, -10f, 0);
                break;
        }

    }

}
