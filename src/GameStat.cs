/*
 * Holds one match's result as a protobuf contract; Finish adds its Points to the shared coin total
 * and appends this object to the stored stat list.
 */
using ProtoBuf;

[ProtoContract]
public class GameStat
{
    [ProtoMember(1)]
    public int PlayerGoals;
    [ProtoMember(2)]
    public int EnemyGoals;
    [ProtoMember(3)]
    public int Points;
    [ProtoMember(6)]
    public float Duration;
    
    public int Score
    {
        get
        {
            return Points;
        }
    }

    public bool PlayerTeamWon
    {
        get
        {
            return PlayerGoals > EnemyGoals;
        }
    }

    public void Finish()
    {
        StrikerData.Instance.Coins += Points;
        StrikerData.Instance.Stats.Add(this);
    }
}
