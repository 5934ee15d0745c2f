/*
 * One team's leaderboard statistics, fetched from the server over WebSocketProxy using byte method
 * codes. Once data has been fetched, Fetch simply raises OnUpdated with the cached values.
 * Otherwise it sends a get request with the ID. On success it copies the played, wins, draws and
 * loses strings from reply arguments 2 to 5 and raises OnUpdated.
 */
using UnityEngine;

public class SRTLeaderboardEntry
{
	public const byte MethodCreate = 1;
	public const byte MethodAdd = 2;
	public const byte MethodGet = 3;
	
    public bool Fetched;
    public bool Fetching;

    public System.Action<SRTLeaderboardEntry> OnUpdated;

    public int Rank;
	public int ID;
    public string Played = "0";
    public string Wins = "0";
    public string Draws = "0";
    public string Loses = "0";
	
	public void Fetch()
    {
        if (Fetched)
        {
            if (OnUpdated != null)
            {
                OnUpdated(this);
            }
            return;
        }

        Fetching = true;
		
		Get(
			(c)=>
			{
				switch (c.code)
				{
				case WSResponseCodeEnum.Success:
					this.Played = c.args[2].Data;
					this.Wins = c.args[3].Data;
					this.Draws = c.args[4].Data;
					this.Loses = c.args[5].Data;
					this.Fetched = true;
					
					if (this.OnUpdated != null)
					{
						this.OnUpdated(this);
					}
					break;
				// On failure the values and Fetched stay unchanged, so a later Fetch sends the
				// request again.
				case WSResponseCodeEnum.Unknown:
				case WSResponseCodeEnum.NotAuthenticated:
				case WSResponseCodeEnum.Dublicate:
				case WSResponseCodeEnum.NotFound:
				case WSResponseCodeEnum.Exception:
					break;
				}
				this.Fetching = false;
			}
		, ID);
    }
	
	static void Get(System.Action<WSCallback> onFinish, int id)
	{
		byte[] idb = WebSocketProxy.Encode(id.ToString());
		
		WebSocketProxy.Send(onFinish, new byte[]{MethodGet}, new byte[][]{ idb });
	}
}
