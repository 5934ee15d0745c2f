using UnityEngine;
using System.Collections.Generic;
using RalroRo.Helpers;

public static class UIExtension
{
    /// <summary>
    /// Recurses upwards looking for canvas groups and checks if they are interactable
    /// </summary>
    /// <returns><c>true</c>, if the canvas groups up the hierarchy are interactable, <c>false</c> otherwise.</returns>
    public static bool IsCanvasGroupInteractable(Transform t)
    {
        bool interactable = true;
        List<Component> cgs = ListPool<Component>.Get();
        while (t != null)
        {
            t.GetComponents(typeof(CanvasGroup), cgs);
            bool endRecursion = false;
            for (int i = 0, len = cgs.Count; i < len; i++)
            {
                if (!(cgs[i] as CanvasGroup).interactable)
                {
                    interactable = false;
                    endRecursion = true;
                }

                if ((cgs[i] as CanvasGroup).ignoreParentGroups)
                {
                    endRecursion = true;
                }
            }
            if (endRecursion)
            {
                break;
            }
            t = t.parent;
        }
        // Returned to the pool on every path, because the loop only breaks and never returns.
        ListPool<Component>.Release(cgs);
        return interactable;
    }
}
