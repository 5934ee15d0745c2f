/*
 * Reads three PlayerPrefs integers when constructed. An unset key reads 0, which gives zero Balls
 * and leaves both flags false.
 */
using UnityEngine;
[System.Serializable]
public class Purchases : SyncableObject
{
	public  int Balls;
	public  bool CoinDoubler;
	public  bool AdRemoved;
	
	public Purchases()
	{
		Balls 	 = PlayerPrefs.GetInt("Balls");
		CoinDoubler = PlayerPrefs.GetInt("CoinDoubler")==1 ? true:false;
		AdRemoved = PlayerPrefs.GetInt("AdRemoved") == 1 ? true : false;
	}
}
