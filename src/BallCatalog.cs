/*
 * Holds the ball list and exposes the entry picked by StrikerData.BallIndex. Ball reads that
 * entry's texture and normal map when it wakes.
 */
using UnityEngine;
using System.Collections.Generic;

public class BallCatalog : ScriptableObjectBase<BallCatalog>
{
    public List<BallEntry> Balls;

    public static BallEntry CurrentBall
    {
        get
        {
            // An index outside Balls makes the List indexer throw ArgumentOutOfRangeException.
            return Instance.Balls[StrikerData.Instance.BallIndex];
        }
    }

    public static Texture SelectedMainTexture
    {
        get
        {
            return Instance.Balls[StrikerData.Instance.BallIndex].Texture;
        }
    }
}

[System.Serializable]
public class BallEntry
{
    public LanguageKey Name;
    public LanguageKey Description;
    public float GameSpeedAccelerationInterval;
    public int Price;
    public int ClosePoints;
    public float ScoreMultiplier;
    public float GoalMultiplier;
    public Sprite Icon;
    public Texture2D Texture;
    public Texture2D Normal;
}
