/*
 * Enemy behaviour on top of the pooled field object: each Start, including one run through
 * WakeObject, faces the enemy -90 degrees about y and plays "fut" or "sprint" from a random time,
 * chosen by the shared isRunning flag.
 */
using UnityEngine;

/// <summary>
/// Enemy Mover - Class that is attached to every enemy for initialization and behavior (enemy only runs around)
/// </summary>
public class EnemyMover : BaseFieldObject {

    #region Variables
    private static float bonusspeed = 3f;
    public static bool isRunning;
    float currentbonusspeed = 3f;
    #endregion

    protected override void Start()
    {
        base.Start();
        currentbonusspeed = bonusspeed;
        transform.rotation = Quaternion.Euler(0f,-90f,0f);
        if (!isRunning)
        {
            // Starting at a random point in the clip keeps spawned enemies from animating in step.
            GetComponent<Animation>()["fut"].time = Random.Range(0, GetComponent<Animation>()["fut"].length);
            GetComponent<Animation>().Play("fut");
        }
        else
        {
            GetComponent<Animation>()["sprint"].time = Random.Range(0, GetComponent<Animation>()["sprint"].length);
            GetComponent<Animation>().Play("sprint");
        }
    }

    protected override void Update()
    {
        base.Update();

        if (sleeping)
        {
            return;
        }
        // This adds to the base shift, so with speed 15 and bonus 3 an awake enemy moves 18 units
        // per second along x.
        transform.position = transform.position.AddX(Time.deltaTime * currentbonusspeed);
    }

    public override void WakeObject()
    {
        base.WakeObject();

    }

}
