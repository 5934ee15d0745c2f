/*
 * A pool of image switchers used as a row of indicators. Setting Count turns on the first
 * switchers and turns off the rest, and it initializes the pool on first use.
 */
using UnityEngine;
using UnityEngine.UI;

public class RuntimeImageGroup : ComponentPool<UnityEngine.UI.RuntimeImageSwitcher>
{
    public int Count
    {
        set
        {
            if (Container.Length == 0)
                Init();

            // Clamped to the pool size, so with a Capacity of 5 a Count of 7 turns all five on and
            // a negative Count turns all off.
            value = Mathf.Clamp(value, 0, Capacity);
            for (int i = 0; i < value; i++)
                Container[i].IsOn = true;
            for (int i = value; i < Capacity; i++)
                Container[i].IsOn = false;
        }
    }
}
