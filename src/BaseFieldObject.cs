using UnityEngine;

/// <summary>
/// Base field object - Contains and handles object initialisation, update, and behaviour, when it goes out of view
/// </summary>
public class BaseFieldObject : RalroRoBehaviour {

    #region Variables
    public bool alwaysCenter;
    /// <summary>
    /// Static and shared by every field object, so changing it changes the scroll speed of all of
    /// them.
    /// </summary>
    public static float speed = 15f;
    public float nextObjectDelay = 5f;
    protected bool sleeping;		//Is object sleeping
    public float spawnBonusHeight;
    #endregion

    #region Unity Methods

    protected virtual void Start()
    {
        sleeping = false;
    }

    public void Stop()
    {
        SleepObject();
    }

    protected virtual void Update()
    {
        if (sleeping)
        {
            return;
        }

        // Objects move in +x and are pooled once past x = 5. The move below still runs in this
        // frame.
        if (cachedTransform.position.x > 5f)
        {
            SleepObject();
        }
        cachedTransform.position = cachedTransform.position.AddX(Time.deltaTime * speed);
    }
    #endregion
    private void SleepObject()
    {

        if (cachedGameObject != null)
        {
            // Keeps the object from being added to the pool twice when Stop and the bounds check
            // both fire.
            if (!sleeping)
            {
                EnemyPool.AddObject(this);
            }
            sleeping = true;

            cachedGameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Wakes up a sleeping object from the pool
    /// </summary>
    public virtual void WakeObject()
    {
        // Start is called by hand because Unity calls it only once per component, while pooled
        // objects wake many times.
        cachedTransform.rotation = Quaternion.identity;
        cachedGameObject.SetActive(true);
        Start();
    }

    /// <summary>
    /// callback when an object collider has collided with trigger collider of object attached to this script
    /// </summary>
    /// <param name="col"></param>
    protected virtual void OnTriggerEnter(Collider col)
    {
    }
}
