/*
 * Holds the ball's tuning values and runtime state as fields, and in Awake publishes itself
 * through the static instance field so other code can reach it. Static fields are shared by every
 * BallMovement, so a write through one is seen by all.
 */
using UnityEngine;

public class BallMovement : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last instance to wake replaces any earlier one.
	/// </summary>
	public static BallMovement instance;
	public Transform _shadow;
	public float scale;
	public UnityEngine.Transform thisObj;
	public float comfortZone = 70.0f;
	public int swipeTreshold = 50;
	public UnityEngine.Collider terrainCollider;
	float prevdiffpos;
	float prevpos;
	public float prevfirstpos;
	public float firstpos;
	public float secondpos;
	public float thirdpos;
	/// <summary>
	/// Static, like rotSpeedDur below, so one value is shared by every BallMovement rather than
	/// held per ball.
	/// </summary>
	public static float rotSpeed;
	public static float rotSpeedDur;
	public float ballrotation;
	public bool gestureHandled;
	private bool canShoot;
	public bool ballComingBack;
	public float shootTime;
	/// <summary>
	/// These three position indexes are static and shared across all instances; each starts at 0.
	/// </summary>
	private static int currentpos;
	private static int lastpos;
	private static int lastpostemp;
	/// <summary>
	/// Declares two fields; only kersDuration has an initializer, so startTime starts at 0.
	/// </summary>
	public float startTime, kersDuration = 1f;
	public Vector2 startPos;
	public float swipeStartTime;
	public int swipeTimeThreshold = 1;
	/// <summary>
	/// lastSwipeTime has no initializer and starts at 0.
	/// </summary>
	public float minSwipeDist = 14f, maxSwipeTime = 0.5f, lastSwipeTime;
	public bool couldBeSwipe;
	public bool ballSlowed;
	public float lineswitchspeed;
	public bool moving_left;
	public bool jumping, kersing;
	public Vector3 shootPoint;
	private float buttonDownTime;
	public static float swipespeed;
	private Vector3 buttonDownPos;
	private float buttonTime;
	private Vector3 buttonPos;
	public float currentdur;
	public GameObject BonusScoreGUI, Stadion_animation;
	public GameObject naileffect;
	private bool waitforaddpoint;
	public int i;
	public static int bonusScore;
	public bool canCastDoubleScore;
	public bool canCastCloseScore;
	public static int doubleScore;
	public GameObject poptutorial;
	public GUIText popturorial_title;
	public GUIText popturorial_description;
	public static bool controlOld;
	/// <summary>
	/// Sprint reads this as shootForce / 15, clamped to 0..100, so the bar is full at 1500.
	/// </summary>
	public static float shootForce;

	/// <summary>
	/// Static and set only by this initializer, so the count is not reset when a new BallMovement
	/// wakes.
	/// </summary>
	static int effectCount = 0;
	/// <summary>
	/// Nine slots, fixed size; indexing past 8 throws.
	/// </summary>
	static float[] lines = new float[9];
	public static bool invulnerable = false;

	void Awake()
	{
		instance = this;
	}


}
