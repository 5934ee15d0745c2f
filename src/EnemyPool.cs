using System;
using UnityEngine;
using System.Collections.Generic;

public class EnemyPool : ScriptableObject
{
    public static EnemyPool instance;
    /// <summary>
    /// Pool holds idle objects ready for reuse, and Allobjects holds every object ever
    /// instantiated, so StopAll also reaches the active ones. Both are keyed by prefab name without
    /// "(Clone)".
    /// </summary>
    public static Dictionary<string, List<BaseFieldObject>> Pool = new Dictionary<string, List<BaseFieldObject>>();
    public static Dictionary<string, List<BaseFieldObject>> Allobjects = new Dictionary<string, List<BaseFieldObject>>();
    private static List<object> enemies;
    public static List<object> Enemies
    {
        get
        {
            if (enemies == null)
            {
                enemies = new List<object>();
                // Loaded only once, on first access, and kept in the order Resources returns.
                enemies.AddRange(Resources.LoadAll("Prefabs/Players"));
            }
            return enemies;
        }
    }


    void Awake()
    {
        instance = this;
    }

    public static void Init()
    {
        Pool.Clear();
        Allobjects.Clear();
    }

    /// <summary>
    /// Add a new Object to the list.
    /// </summary>
    /// <param name="gObject">BaseFieldObject</param>
    public static void AddObject(BaseFieldObject gObject)
    {
        // Unity appends "(Clone)" to instantiated names, so it is stripped to match the prefab
        // name that GetObject looks up.
        string key = gObject.name.Replace("(Clone)", string.Empty);
        // first we check if the name exists.
        if (Pool.ContainsKey(key))
            Pool[key].Add(gObject);
        else
            Pool.Add(key, new List<BaseFieldObject> { gObject });
    }

    /// <summary>
    /// Stop all the objects and clear the pool and the list of instantiated objects.
    /// </summary>
    public static void StopAll()
    {
        foreach (string s in Allobjects.Keys)
        {
            for (int i = 0; i < Allobjects[s].Count; i++)
            {
                EnemyPool.Allobjects[s][i].Stop();
            }
        }
        // Both lists are emptied, so after this GetObject instantiates fresh objects.
        Pool.Clear();
        Allobjects.Clear();
    }

    public static BaseFieldObject GetObject(BaseFieldObject bfo)
    {
        // Here we check if the BaseFieldObject indicated by the name key exists.
        if (Pool.ContainsKey(bfo.name) && Pool[bfo.name].Count > 0)
        {
            // this contains a cached BaseFieldObject so we don't have to instantiate it.
            BaseFieldObject pooled = Pool[bfo.name][0];
            // The object leaves the pool here and stays out until AddObject returns it.
            Pool[bfo.name].RemoveAt(0);
            return pooled;
        }
        else
        {
            // we need to instantiate a new one because it doesn't exists.
            GameObject clone = UnityEngine.Object.Instantiate(bfo.gameObject, Vector3.zero, Quaternion.identity);
            BaseFieldObject result = clone.GetComponent<BaseFieldObject>();
            // The clone's name with "(Clone)" stripped equals bfo.name, so both branches use the
            // same key.
            if (Allobjects.ContainsKey(bfo.name))
                Allobjects[bfo.name].Add(result);
            else
                Allobjects.Add(result.name.Replace("(Clone)", string.Empty), new List<BaseFieldObject> { result });
            return result;
        }
    }

    public static GameObject GetOneEnemy(string key)
    {
        // Each index i is added Eloszlas[i] times, making it a weighted pick, e.g. {2, 1} chooses
        // Enemies[0] two times in three.
        List<int> randlist = new List<int>();
        for (int i = 0; i < Teams.Get(key).Eloszlas.Length; i++)
        {
            for (int j = 0; j < Teams.Get(key).Eloszlas[i]; j++)
            {
                randlist.Add(i);
            }
        }
        return (GameObject)Enemies[randlist[UnityEngine.Random.Range(0, randlist.Count)]];
    }
}
