/*
 * Spawns pickups, enemies, red gates and coins into three lanes using self-rescheduling timers.
 * StartSpawning marks every lane usable and starts two loops through
 * ActionManager.CancelableAction. Each callback spawns its objects and then schedules itself
 * again. The static LaneUsable array is shared state: an object with a positive NextObjectDelay
 * blocks its lane, and a delayed action frees that lane again. Stop and OnDisable cancel the five
 * stored tokens.
 */
using UnityEngine;
using ActionManagment;
using System;

public class ObjectSpawner : BaseSingleton<ObjectSpawner>
{
    #region Spawn Managment
    protected JobCancellationToken OnEnableLane0Token;
    protected JobCancellationToken OnEnableLane1Token;
    protected JobCancellationToken OnEnableLane2Token;

    /// <summary>
    /// Static delegates receive the spawner as their state argument, so every scheduling call
    /// reuses the same delegate instances.
    /// </summary>
    private static Action<object> OnEnableLane0Action = (o) => { ((ObjectSpawner)o).OnEnableLane(0); };
    private static Action<object> OnEnableLane1Action = (o) => { ((ObjectSpawner)o).OnEnableLane(1); };
    private static Action<object> OnEnableLane2Action = (o) => { ((ObjectSpawner)o).OnEnableLane(2); };

    private static Action<object> OnSpawnEnemiesAction = (o) => { ((ObjectSpawner)o).OnSpawnEnemies(); };

    private static Action<object> OnSpawnCoinsAction = (o) => { ((ObjectSpawner)o).OnSpawnCoins(); };
    protected JobCancellationToken OnSpawnEnemiesToken;
    protected JobCancellationToken OnSpawnCoinsToken;
    #endregion

    #region Spawn References
    public const float SideLaneZ = 1.4f;
    /// <summary>
    /// Lane availability by index 0..2. This array is static, so every spawner instance shares it.
    /// </summary>
    public static bool[] LaneUsable = new bool[] { true, true, true };
    /// <summary>
    /// A scratch buffer for TryGetFreeLaneIndex. On each call, only the first entries up to that
    /// call's free-lane count are valid.
    /// </summary>
    public static int[] LaneUsableRandom = new int[3];

    /// <summary>
    /// Lane 0 sits at -SideLaneZ, lane 1 at the centre and lane 2 at +SideLaneZ, all at x -75.
    /// </summary>
    public static Vector3[] SpawnPoints = new Vector3[]
    {
        new Vector3 (-75f, 0.01f, -SideLaneZ),
        new Vector3 (-75f, 0.01f, 0),
        new Vector3 (-75f, 0.01f, SideLaneZ)
    };
    #endregion

    #region Lane Managment
    void OnEnableLane(int laneIndex)
    {
        LaneUsable[laneIndex] = true;
    }

    /// <summary>
    /// Each lane keeps a single token, and a new schedule overwrites the stored one. Indices
    /// outside 0..2 schedule nothing.
    /// </summary>
    void StartEnableLane(int laneIndex, float delay)
    {
        switch (laneIndex)
        {
            case 0:
                OnEnableLane0Token = ActionManager.CancelableAction(OnEnableLane0Action, this, delay, false);
                break;

            case 1:
                OnEnableLane1Token = ActionManager.CancelableAction(OnEnableLane1Action, this, delay, false);
                break;

            case 2:
                OnEnableLane2Token = ActionManager.CancelableAction(OnEnableLane2Action, this, delay, false);
                break;
        }
    }

    #endregion

    #region Enemy Spawn
    void OnSpawnEnemies()
    {
        // A single draw in 0..99 decides both whether a pickup appears (34 of the 100 values are
        // multiples of 3) and which pickup it is. For example, 51 is a multiple of 3 and falls in
        // the 50..74 band, so it spawns a nail.
        int randomResult = UnityEngine.Random.Range(0, 100);
        int enemyCount = (RandomExtension.Boolean() ? 2 : 1);
        bool spawnPickup = (randomResult % 3) == 0;

        if (spawnPickup)
        {
            SpawnPickup(randomResult);
        }

        SpawnEnemy(enemyCount);

        // Rescheduling after each spawn means the next wait uses the EnemyFrequency in force at
        // that moment.
        StartSpawnEnemies();
    }

    void SpawnPickup(int randomValue)
    {
        int lane;
        if (!TryGetFreeLaneIndex(out lane))
        {
            return;
        }

        // Bands are <25 ExtraTime, 25..49 Cup, 50..74 Nail and 75..99 Grass. Nail and Grass appear
        // only once Meter exceeds 20; below that, this tick spawns no pickup.
        if (randomValue < 25)
        {
            HandleObjectSpawn(lane, ExtraTime.Spawn(SpawnPoints[lane]));
        }
        else if (randomValue < 50)
        {
            HandleObjectSpawn(lane, Cup.Spawn(SpawnPoints[lane]));
        }
        else if (randomValue < 75)
        {
            if (GameControl.Meter > 20)
            HandleObjectSpawn(lane, Nail.Spawn(SpawnPoints[lane]));
        }
        else
        {
            if ((GameControl.Meter > 20))
                HandleObjectSpawn(lane, Grass.Spawn(SpawnPoints[lane]));
        }
    }

    void HandleObjectSpawn(int lane, float nextObjectDelay)
    {
        // A delay of zero or less leaves the lane usable.
        if (nextObjectDelay > 0)
        {
            LaneUsable[lane] = false;
            StartEnableLane(lane, nextObjectDelay);
        }
    }

    void SpawnEnemy(int enemyCount)
    {
        int laneIndex = -1;
        int laneIndex2 = -1;
        if (!TryGetFreeLaneIndex(out laneIndex))
        {
            Debug.LogError("Couldnt Get First Lane!");
            return;
        }

        if (enemyCount == 2)
        {
            // The first lane is blocked only for the second draw, so the two lanes always differ.
            // It is freed right away because HandleObjectSpawn blocks it later if needed.
            LaneUsable[laneIndex] = false;
            bool foundSecondLane = TryGetFreeLaneIndex(out laneIndex2);
            LaneUsable[laneIndex] = true;
            if (!foundSecondLane)
            {
                Debug.LogError("Couldnt Get Second Lane!");
                return;
            }

            if (GameControl.IsRedZone)
            {
                HandleObjectSpawn(laneIndex, RedGate.Spawn(SpawnPoints[laneIndex]));
                // The integer Range gives an x offset from -5 to 4.
                HandleObjectSpawn(laneIndex2, RedGate.Spawn(SpawnPoints[laneIndex2].AddX(UnityEngine.Random.Range(-5, 5))));
            }
            else
            {
                Enemy enemy = Enemy.Spawn(TeamCatalog.EnemyTeam.RandomIndexFromDistribution, SpawnPoints[laneIndex], laneIndex);
                HandleObjectSpawn(laneIndex, enemy.NextObjectDelay);
                // The second enemy is shifted along x by one of four values picked by
                // RandomExtension.Union.
                Enemy enemy2 = Enemy.Spawn(TeamCatalog.EnemyTeam.RandomIndexFromDistribution, SpawnPoints[laneIndex2].AddX(RandomExtension.Union(-6f, -3f, 3f, 6f)), laneIndex2);
                HandleObjectSpawn(laneIndex2, enemy2.NextObjectDelay);
                // An adjacent pair always includes lane 1, and the enemy in lane 1 becomes the
                // candidate. For lanes 0 and 2, the first enemy is the candidate. For example,
                // lanes 2 and 1 give enemy2.
                if (Math.Abs(laneIndex - laneIndex2) == 1)
                {
                    if (laneIndex == 1)
                    {
                        PrepareEnemyForLaneChange(enemy, laneIndex);
                    }
                    else
                    {
                        PrepareEnemyForLaneChange(enemy2, laneIndex2);
                    }
                }
                else
                {
                    PrepareEnemyForLaneChange(enemy, laneIndex);
                }
            }
        }
        else
        {

            if (GameControl.IsRedZone)
            {
                HandleObjectSpawn(laneIndex, RedGate.Spawn(SpawnPoints[laneIndex]));
            }
            else
            {
                Enemy enemy = Enemy.Spawn(TeamCatalog.EnemyTeam.RandomIndexFromDistribution, SpawnPoints[laneIndex], laneIndex);
                HandleObjectSpawn(laneIndex, enemy.NextObjectDelay);
                PrepareEnemyForLaneChange(enemy, laneIndex);
            }
        }
    }

    void PrepareEnemyForLaneChange(Enemy enemy, int currentLane)
    {
        // The marked enemy is later told to switch lanes; RandomExtension.Percentage(25) decides
        // whether it is marked.
        if (RandomExtension.Percentage(25))
        {
            enemy.MarkLaneChange(currentLane);
        }
    }
    #endregion

    #region Spawn Managment Object
    public static float EnemyFrequency
    {
        get
        {
            // A delay in seconds: a larger Sprint shortens it. For example, ObjectSpawnDelay 2
            // with Sprint 1.25 gives 1.6 s, and coins then wait 0.48 s.
            return GameControl.GameParams.ObjectSpawnDelay / GameControl.Sprint;
        }
    }

    public static float CoinFrequency
    {
        get
        {
            return EnemyFrequency * 0.3f;
        }
    }

    void StartSpawnEnemies()
    {
        OnSpawnEnemiesToken = ActionManager.CancelableAction(OnSpawnEnemiesAction, this, EnemyFrequency, false);
    }

    void OnSpawnCoins()
    {
        int lane;
        // If no lane is free, the coin is skipped but the loop keeps running.
        if (TryGetFreeLaneIndex(out lane))
        {
            HandleObjectSpawn(lane, Coin.Spawn(SpawnPoints[lane]).NextObjectDelay);
        }
        StartSpawnCoins();
    }
    
    void StartSpawnCoins()
    {
        OnSpawnCoinsToken = ActionManager.CancelableAction(OnSpawnCoinsAction, this, CoinFrequency, false);
    }

    public static bool TryGetFreeLaneIndex(out int index)
    {
        if (!(LaneUsable[0] || LaneUsable[1] || LaneUsable[2]))
        {
            index = -1;
            return false;
        }

        int randomIndex = 0;
        // Gathers the free lanes and picks one at random. For example, {true,false,true} fills the
        // buffer with [0,2], and Range(0,2) selects lane 0 or lane 2.
        for (int i = 0; i < 3; i++)
        {
            if (ObjectSpawner.LaneUsable[i])
            {
                LaneUsableRandom[randomIndex] = i;
                randomIndex++;
            }
        }

        index = LaneUsableRandom[UnityEngine.Random.Range(0, randomIndex)];
        return true;
    }
    #endregion

    /// <summary>
    /// LaneUsable is left as it is. Lanes blocked at this point stay blocked until StartSpawning
    /// resets them.
    /// </summary>
    void OnDisable()
    {
        OnEnableLane0Token.Cancel();
        OnEnableLane1Token.Cancel();
        OnEnableLane2Token.Cancel();
        OnSpawnCoinsToken.Cancel();
        OnSpawnEnemiesToken.Cancel();
    }

    #region Interface
    public void StartSpawning()
    {
        // This reset is needed because lanes whose enable action was cancelled would otherwise
        // stay blocked.
        for (int i = 0; i < ObjectSpawner.LaneUsable.Length; i++)
        {
            LaneUsable[i] = true;
        }

        StartSpawnEnemies();
        StartSpawnCoins();
    }

    public void Stop()
    {
        OnDisable();
    }

    /// <summary>
    /// Always uses the centre lane and does not touch LaneUsable.
    /// </summary>
    public void SpawnLargeGate()
    {
        LargeGate.Spawn(ObjectSpawner.SpawnPoints[1]);
    }

    /// <summary>
    /// Always uses the centre lane and does not block it or mark the enemy for a lane change.
    /// </summary>
    public Enemy SpawnOneEnemy()
    {
        return Enemy.Spawn(TeamCatalog.EnemyTeam.RandomIndexFromDistribution, SpawnPoints[1], 1);
    }
    #endregion
}
