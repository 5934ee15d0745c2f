/*
 * Keeps the running match state in static fields and drives game speed from a singleton component.
 * StartGame starts a coroutine that waits one second, then schedules SpeedUpdater at the active
 * ball's gyorsulas interval and KersRecharge every 0.2 s, and sets the start speed. Each frame
 * Update recomputes Score and calls SetSpeed, which turns GameSpeed, KersSpeed and SpeederSpeed
 * into the movement speed pushed to BaseFieldObject and Spawner; once EndGame is set, Update calls
 * StopAll instead. Reset fills the defaults that SetSpeed multiplies; before that,
 * DefaultStaticMovementSpeed is 0.
 */
using UnityEngine;
using System.Collections;

public class Level : RalroRoSingleton<Level>
{


	public static int playerScore;
	public static int enemyScore;
	public static int Points;
	public static int score;
	public static int lives = 3;
	public static float kers = 100;
	public static float KersReduceTime = 30;
	public static float gameSpeed = 1;
	public static int Coins;
	public static float GameSpeedUpdateInterval = 3;
	public static bool KersReuseEnabled = true;
	public static bool yellowFlag;
	public static bool DontIncreaseSpeed;
	public static int Meters;
	public static float SlowSpeed;
	public static float MetersTraveled;
	public static float KersSpeed = 1;
	public static bool inKers;
	public static float EnemyMovementSpeed = 7;
	public static float SpeederSpeed;
	public static bool EndGame;
	public static bool initializing;

	public static float BallMovementDuration = 3;
	public static float BallMovementRotSpeed = 6;
	static float staticMovementSpeed;
	public static float DefaultStaticMovementSpeed;
	public static float DefaultEnemySpeed;
	public static float DefaultDuration;
	public static float DefaultBallDuration;
	public static float DefaultRotSpeed;
	public static float BallMovementRotSpeedDuration;
	public static int BallMovementBonusScore;
	public static int BallMovementDoubleScore;
	public static float EnemyMovementAnimationSpeed;

	public static int PlayerScore
	{
		get
		{
			return playerScore;
		}
		set
		{
			playerScore = value;
		}
	}


	public static int EnemyScore
	{
		get
		{
			return enemyScore;
		}

		set
		{
			enemyScore = value;
		}
	}
	public static int Score
	{
		get
		{
			return score;
		}
		set
		{
			score = value;
		}
	}
	public static int Lives
	{
		get
		{
			return lives;
		}
		set
		{
			lives = value;
		}
	}


	public static float Kers
	{
		get
		{
			return kers;
		}
		set
		{
			kers = value;
		}
	}

	public static bool YellowFlag
	{
		get
		{
			return yellowFlag;
		}
		set
		{
			yellowFlag = value;
		}
	}
	public static float StaticMovementSpeed
	{
		get { return staticMovementSpeed; }
		set { staticMovementSpeed = value; }
	}
	/// <summary>
	/// A read returns the stored speed minus the timed SlowSpeed, so stored 3 with SlowSpeed 0.5
	/// reads 2.5. A write stores the value and turns EnemyMover.isRunning on only when the value is
	/// above 3.
	/// </summary>
	public static float GameSpeed
	{
		get { return gameSpeed - SlowSpeed; }
		set
		{
			gameSpeed = value;
			EnemyMover.isRunning = value > 3;
		}
	}
	public static void StartGame()
	{
		Instance.StartCoroutine(Instance.StartGameEnumerator());
	}

	public static void Reset()
	{
		Initialize();
	}

	IEnumerator StartGameEnumerator()
	{
		Resources.UnloadUnusedAssets();
		initializing = true;
		yield return new WaitForSeconds(1);
		initializing = false;
		// Looks up the active ball by key, so a key missing from Balls.balls throws
		// KeyNotFoundException. For example, Speed Ball has gyorsulas 3, so the speed rises by 0.1
		// every 3 s.
		GameSpeedUpdateInterval = Balls.balls[UserData.Instance.ActiveBall].gyorsulas;
		// InvokeRepeating finds the method by its name, so renaming SpeedUpdater or KersRecharge
		// stops these calls.
		InvokeRepeating("SpeedUpdater", GameSpeedUpdateInterval, GameSpeedUpdateInterval);
		// At 1 unit per 0.2 s tick, the gauge refills 5 units a second, which takes 20 s from 0 to
		// 100.
		InvokeRepeating("KersRecharge", 0.2f, 0.2f);
		GameSpeed = UserData.CalculateStartSpeed();
		Debug.Log("GameSpeed " + GameSpeed);
		KersRecharge();
		SetSpeed();
	}

	/// <summary>
	/// Adds 1 only while Kers is below 100, so a whole-number value stops at exactly 100. Setting
	/// KersReuseEnabled to false freezes the gauge.
	/// </summary>
	void KersRecharge()
	{
		if (Kers < 100 && KersReuseEnabled)
			Kers++;
	}

	public static void ReFillLives()
	{
		Lives = UserData.Instance.MaxLives;
	}

	/// <summary>
	/// While EndGame holds, StopAll zeroes the speeds every frame and SetSpeed does not run to
	/// restore them.
	/// </summary>
	void Update()
	{
		if (EndGame)
		{
			StopAll();
		}
		else
		{
			Score = Meters + Points;
			SetSpeed();
		}


		// SlowSpeed counts down by the frame time, so a slowdown of 0.5 fades over half a second.
		// Until it reaches 0, it lowers every GameSpeed read.
		if (SlowSpeed > 0)
			SlowSpeed -= Time.deltaTime;
		else
			SlowSpeed = 0;
	}
	void SpeedUpdater()
	{
		if (DontIncreaseSpeed) return;
		GameSpeed_Increase();
	}
	void GameSpeed_Increase()
	{
		// The cap tests the read value, which has SlowSpeed subtracted, so stored 5.95 with
		// SlowSpeed 0.5 reads 5.45 and still rises.
		if (GameSpeed >= 6) return;
		// Adds to the stored speed, so an active slowdown stays out of it: stored 4 with SlowSpeed
		// 0.5 becomes 4.1.
		GameSpeed = gameSpeed + 0.1f;
	}
	/// <summary>
	/// Writes the field directly and skips the GameSpeed setter, so EnemyMover.isRunning keeps its
	/// last value. The clamp keeps the result between 1 and 7, which also applies to IncreaseSpeed.
	/// </summary>
	public static void DecreaseSpeed()
	{
		gameSpeed = Mathf.Clamp(gameSpeed -= 0.05f, 1, 7);
	}
	public static void IncreaseSpeed()
	{
		gameSpeed = Mathf.Clamp(gameSpeed += 0.05f, 1, 7);
	}


	/// <summary>
	/// The defaults must be copied before the closing SetSpeed, which multiplies
	/// DefaultStaticMovementSpeed by GameSpeed. With SlowSpeed and SpeederSpeed at 0, 5 × 1 gives
	/// StaticMovementSpeed 5 and SpawnFrequency 15 / 5 = 3.
	/// </summary>
	static void Initialize()
	{
		KersReduceTime = 5;
		ReFillLives();
		YellowFlag = false;
		EndGame = false;
		PlayerScore = 0;
		Score = 0;
		EnemyScore = 0;
		Points = 0;
		KersSpeed = 0;
		Coins = 0;
		Kers = 100;
		BallMovementBonusScore = 0;
		BallMovementDoubleScore = 0;
		GameSpeed = 1;
		Meters = 0;
		MetersTraveled = 0;
		GameSpeedUpdateInterval = Balls.balls[UserData.Instance.ActiveBall].gyorsulas;
		StaticMovementSpeed = 5;
		BallMovementDuration = 3;
		BallMovementRotSpeed = 6;
		Kers = 100;
		DefaultStaticMovementSpeed = StaticMovementSpeed;
		DefaultBallDuration = BallMovementDuration;
		DefaultRotSpeed = BallMovementRotSpeed;
		BallMovementRotSpeedDuration = DefaultRotSpeed;
		SetSpeed();
	}
	/// <summary>
	/// KersSpeed first eases toward 0 by a share deltaTime × 5 of its value. Then, for example,
	/// default 5, GameSpeed 2, KersSpeed 0.5 and SpeederSpeed 0 give 10 + 10 = 20, so
	/// SpawnFrequency is 15 / 20 = 0.75. A total of 0 makes this float division yield infinity.
	/// </summary>
	public static void SetSpeed()
	{
		KersSpeed = Mathf.Lerp(KersSpeed, 0, Time.deltaTime * 5);
		StaticMovementSpeed = DefaultStaticMovementSpeed * GameSpeed + 20 * KersSpeed + 10 * SpeederSpeed;
		Spawner.SpawnFrequency = 15 / StaticMovementSpeed;

		BallMovementRotSpeedDuration = DefaultRotSpeed * GameSpeed + 20 * KersSpeed + 10 * SpeederSpeed;
		BaseFieldObject.speed = StaticMovementSpeed;
	}
	/// <summary>
	/// Zeroes the same outputs SetSpeed writes and sets SpawnFrequency to 100000 directly instead
	/// of dividing by the zero speed.
	/// </summary>
	public static void StopAll()
	{
		KersSpeed = 0;
		StaticMovementSpeed = 0;
		Spawner.SpawnFrequency = 100000;
		BallMovementRotSpeedDuration = 0;
		BaseFieldObject.speed = 0;
		
	}

	public static void SetDefaultBallSwingSpeed()
	{
		BallMovementDuration = DefaultBallDuration;
	}
}
