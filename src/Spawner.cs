/*
 * Spawns field objects on a timer onto three lanes at x = -75, with z at -1.4, 0 and 1.4.
 * FixedUpdate adds time to two counters. When the attack counter passes SpawnFrequency it runs
 * SpawnAttack, and when the coin counter passes half of it it runs SpawnCoin. Each lane keeps a
 * cooldown that LoadObject sets from the placed object's nextObjectDelay and that FixedUpdate
 * counts down, and lane pickers only choose lanes at or below zero. Objects come from EnemyPool,
 * which Awake clears. SpawnAttack rolls for a pickup, then for one or two enemies, or red gates in
 * a red zone, with odds that shift with Level.GameSpeed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Spawner : MonoBehaviour
{
	public const string ClassName = "Spawner";
    /// <summary>
    /// Set in Awake; the static LoadObject and StartWhiteZone reach the lanes and coroutines
    /// through it, so a Spawner must have woken before they run.
    /// </summary>
    public static Spawner instance;
    /// <summary>
    /// Seconds between attack spawns, shared statically; at its default of 0 an attack spawn fires
    /// on every FixedUpdate after the first.
    /// </summary>
    public static float SpawnFrequency;
    private static int speed;
    private static bool canmove;
    private static bool canredmove;
    private static bool nextCoin;
    /// <summary>
    /// Read by SpawnEnemy to swap enemies for red gates; ChangeRedZone flips it.
    /// </summary>
    private static bool isRedZone;
    private static bool isWhiteZone;
    public BaseFieldObject[] Coin_list;
    /// <summary>
    /// Seconds gathered since the last attack and coin spawns, each reset to 0 when its spawn
    /// fires.
    /// </summary>
    private float CurrentFrequency, CoinFrequency;
    public GameObject EnemyBall;
    public BaseFieldObject[] Enemy_list;
    public BaseFieldObject[] Pick_list;
    /// <summary>
    /// s2, at z = 0, is the lane whose cooldown gates any object marked alwaysCenter.
    /// </summary>
    private readonly SpawnLine s1 = new SpawnLine(new Vector3(-75f, 0.01f, -1.4f));
    private readonly SpawnLine s2 = new SpawnLine(new Vector3(-75f, 0.01f, 0f));
    private readonly SpawnLine s3 = new SpawnLine(new Vector3(-75f, 0.01f, 1.4f));
    public BaseFieldObject[] StaticObjects;
    private bool alreadyRedZoned;
    public BaseFieldObject coin;
    private bool coinspawning;
    public GUIText defendGUI;
    public BaseFieldObject goal;
    private int index;
    private bool middleSpawned;
    public BaseFieldObject nail;
    public BaseFieldObject redgoal;
    private int start;
    public BaseFieldObject water;


    void Awake()
    {
        instance = this;
        // Clears both pool dictionaries so entries gathered before this Spawner woke are not
        // handed out again.
        EnemyPool.Init();
    }

    /// <summary>
    /// Each call flips the red zone and schedules the next call, after 10 s when it turned on and
    /// 20 s when it turned off, so once started it keeps alternating.
    /// </summary>
    void ChangeRedZone()
    {
        isRedZone = !isRedZone;
        Invoke("ChangeRedZone", isRedZone ? 10 : 20);
    }

    void FixedUpdate()
    {
        // The check runs before deltaTime is added, and the counter resets to 0 and then gains
        // this step's delta in the same step.
        if (CurrentFrequency > SpawnFrequency)
        {
            this.Spawn();
            CurrentFrequency = 0f;
        }
        // With SpawnFrequency 2, a coin spawns about every 1 s and an attack about every 2 s.
        if (CoinFrequency > SpawnFrequency / 2f)
        {
            this.SpawnCoin();
            CoinFrequency = 0f;
        }
        CurrentFrequency += Time.deltaTime;
        CoinFrequency += Time.deltaTime;
        // Cooldowns only count down while positive, so they can end slightly below 0, which still
        // counts as free.
        if (s1.nextObjectTime > 0f)
        {
            s1.nextObjectTime -= Time.deltaTime;
        }
        if (s2.nextObjectTime > 0f)
        {
            s2.nextObjectTime -= Time.deltaTime;
        }
        if (s3.nextObjectTime > 0f)
        {
            s3.nextObjectTime -= Time.deltaTime;
        }
    }

    void Spawn()
    {
        this.SpawnAttack();
    }

    /// <summary>
    /// Runs ac when rand ≤ limit, otherwise elseac if one is given; with rand from Random.Range(1,
    /// 100), which yields 1 to 99, a limit of 20 fires ac for 20 of the 99 values.
    /// </summary>
    void Spawn(int rand, int limit, System.Action ac, System.Action elseac = null)
    {
        if (rand <= limit)
        {
            ac();
        }
        else if (elseac != null)
        {
            elseac();
        }
    }

    /// <summary>
    /// A roll at or under limit gives a single spawn, otherwise a pair on two lanes, so a higher
    /// limit means more singles.
    /// </summary>
    void SpawnEnemy(int rand, int limit)
    {
        if (isRedZone)
        {
            if (rand <= limit)
            {

                SpawnOneRedGate();
            }
            else
            {
                SpawnTwoRedGate();
            }
        }
        else
        {
            if (rand <= limit)
            {
                SpawnOneEnemy();
            }
            else
            {
                this.SpawnTwoEnemy();
            }
        }
    }

    void SpawnAttack()
    {
        float speed = Level.GameSpeed;
        // The integer Range excludes its upper bound, so rand is 1 to 99; the pickup roll below is
        // drawn separately.
        var rand = UnityEngine.Random.Range(1, 100);
        // About 20 in 99 attack spawns also try a pickup, which runs first and starts its lane's
        // cooldown, so the enemy spawn that follows may find that lane taken.
        Spawn(UnityEngine.Random.Range(1, 100), 20, () =>
        {
            SpawnPickup();
        });
        // Thresholds fall as speed rises, making pairs likelier: at speed 1.0 rand ≤ 70 gives a
        // single (70 of 99), at 3.0 only ≤ 30 does.
        if (speed <= 1.05f)
        {
            SpawnEnemy(rand, 70);
        }
        else if (speed > 1.05f && speed <= 1.35f)
        {
            SpawnEnemy(rand, 60);
        }
        else if (speed > 1.35f && speed <= 1.75f)
        {
            SpawnEnemy(rand, 50);
        }
        else if (speed > 1.75f && speed <= 2.05f)
        {
            SpawnEnemy(rand, 40);
        }
        else if (speed > 2.05f && speed <= 2.8f)
        {
            SpawnEnemy(rand, 35);
        }
        else if (speed > 2.8f && speed <= 3.5f)
        {
            SpawnEnemy(rand, 30);
        }
        else if (speed > 3.5f && speed <= 4f)
        {
            SpawnEnemy(rand, 25);
        }
        else if (speed > 4f && speed <= 4.5f)
        {
            SpawnEnemy(rand, 20);
        }
        else if (speed > 4.5f && speed <= 5.5f)
        {
            SpawnEnemy(rand, 15);
        }
        else if (speed > 5.5f)
        {
            // Above 5.5 a pair of enemies is spawned directly, bypassing SpawnEnemy, so the
            // red-zone check is not applied.
            this.SpawnTwoEnemy();
        }
    }

    /// <summary>
    /// Returns false without starting anything while a white zone is active; otherwise starts the
    /// coroutine on the static instance and returns true.
    /// </summary>
    public static bool StartWhiteZone(int length)
    {
        if (isWhiteZone)
            return false;
        instance.StartCoroutine(instance.StartWhiteZoneCoroutine(length));
        return true;
    }

    public IEnumerator StartWhiteZoneCoroutine(int db)
    {
        yield return null;
    }

    void SpawnStaticObject()
    {
        // The lane may be null when every lane is cooling down, and LoadObject then places
        // nothing.
        LoadObject(StaticObjects[Random.Range(0, StaticObjects.Length)], RandomPosition());
    }

    void SpawnOneEnemy()
    {
        // The index is 0 to 9, so Enemy_list needs at least 10 entries.
        LoadObject(Enemy_list[Random.Range(0, 10)], RandomPosition());
    }

    void SpawnOneRedGate()
    {
        LoadObject(redgoal, RandomPosition());
    }

    void SpawnTwoRedGate()
    {
        var lines = SeparateRandomPositions();
        // Null means every lane is cooling down, so nothing spawns.
        if (lines == null)
            return;
        foreach (var line in lines)
        {
            // Each gate gets its own x offset, an integer from -5 to 4, so the pair does not line
            // up.
            LoadObject(redgoal, line, Random.Range(-5, 5));
        }
    }

    void SpawnTwoEnemy()
    {
        var lines = SeparateRandomPositions();
        if (lines == null)
            return;
        foreach (var line in lines)
        {
            LoadObject(Enemy_list[Random.Range(0, 10)], line, Random.Range(-5, 5));
        }
    }

    void SpawnPickup()
    {
        // The index is 0 to 99, or 0 to 109 with yellowFlag, so Pick_list needs that many entries.
        LoadObject(Pick_list[Random.Range(0, Level.yellowFlag ? 110 : 100)], RandomPosition());
    }

    void SpawnCoin()
    {
        var v = RandomPosition();
        // The index is 0 to 19, so Coin_list needs at least 20 entries.
        LoadObject(Coin_list[Random.Range(0, 20)], v);
    }

    /// <summary>
    /// Drops two coins one second apart on lane 1, 2 or 3 and clears coinspawning one second after
    /// the second; the flag stops overlapping runs, and any other ind just sets and clears it.
    /// </summary>
    IEnumerator SpawnFixedCoin(int ind)
    {
        if (coinspawning)
            yield break;
        coinspawning = true;
        switch (ind)
        {
            case 1:
                LoadObject(coin, s1);
                yield return new WaitForSeconds(1f);
                LoadObject(coin, s1);
                yield return new WaitForSeconds(1f);
                break;
            case 2:
                LoadObject(coin, s2);
                yield return new WaitForSeconds(1f);
                LoadObject(coin, s2);
                yield return new WaitForSeconds(1f);
                break;
            case 3:
                LoadObject(coin, s3);
                yield return new WaitForSeconds(1f);
                LoadObject(coin, s3);
                yield return new WaitForSeconds(1f);
                break;
        }
        coinspawning = false;
    }

    /// <summary>
    /// Places a pooled object on the lane, shifted along x by distanceDifference and raised by
    /// spawnBonusHeight, wakes it, and starts that lane's cooldown. It does not check the target
    /// lane's own cooldown, which callers handle by picking lanes through RandomPosition or
    /// SeparateRandomPositions.
    /// </summary>
    static void LoadObject(BaseFieldObject gObject, SpawnLine line, float distanceDifference = 0)
    {
        if (line == null)
            return;
        // An alwaysCenter object is dropped while s2 is cooling down, even when the target lane is
        // s1 or s3.
        if (gObject.alwaysCenter && !IsLineAvailable(instance.s2))
        {
            return;
        }

        BaseFieldObject fieldObject = EnemyPool.GetObject(gObject);
        fieldObject.transform.position = (line.postition + new Vector3(distanceDifference, 0, 0)).AddY(fieldObject.spawnBonusHeight);
        fieldObject.WakeObject();
        // Overwrites rather than adds, so a short delay replaces a longer one still pending.
        line.nextObjectTime = fieldObject.nextObjectDelay;
    }

    public static bool IsLineAvailable(SpawnLine sl)
    {
        return sl.nextObjectTime <= 0;
    }

    /// <summary>
    /// Uniform pick among lanes whose cooldown is 0 or less; null when none is free.
    /// </summary>
    public SpawnLine RandomPosition()
    {
        var queue = new List<SpawnLine>();
        if (s1.nextObjectTime <= 0)
            queue.Add(s1);
        if (s2.nextObjectTime <= 0)
            queue.Add(s2);
        if (s3.nextObjectTime <= 0)
            queue.Add(s3);
        if (queue.Count == 0)
            return null;
        return queue[Random.Range(0, queue.Count)];
    }

    /// <summary>
    /// Gives two different free lanes when two or three are free, dropping one at random from
    /// three; one lane when only one is free; null when none is. Example: with s1 and s3 free it
    /// returns {s1, s3}.
    /// </summary>
    public SpawnLine[] SeparateRandomPositions()
    {
        var queue = new List<SpawnLine>();
        if (s1.nextObjectTime <= 0)
            queue.Add(s1);
        if (s2.nextObjectTime <= 0)
            queue.Add(s2);
        if (s3.nextObjectTime <= 0)
            queue.Add(s3);
        if (queue.Count == 0)
            return null;
        if (queue.Count == 1)
            return new SpawnLine[] { RandomPosition() };
        if (queue.Count == 3)
            queue.RemoveAt(Random.Range(0, queue.Count));
        return queue.ToArray();
    }

    /// <summary>
    /// A lane holding a fixed spawn point and the seconds left before it takes another object.
    /// </summary>
    public class SpawnLine
    {
        public float nextObjectTime;
        public Vector3 postition;

        public SpawnLine(Vector3 pos)
        {
            postition = pos;
        }
    }
}
