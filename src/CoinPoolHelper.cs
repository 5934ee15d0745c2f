/*
 * Binds the generic pool template to Coin: for each new GameObject the holder builds a
 * CoinPooledObject, passing itself as ISortable and its size field.
 */
using UnityEngine;

[System.Serializable]
public class CoinPoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<CoinPooledObject>
{
	protected override CoinPooledObject OnCreateNew (GameObject go)
	{ 
		return new CoinPooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class CoinPooledObject : PoolManagement.SerializablePooledGameObjectWithScript<Coin>
{ 
	public CoinPooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
