/*
 * Binds the generic pool template to RedGate: for each new GameObject the holder builds a
 * RedGatePooledObject, passing itself as ISortable and its size field.
 */
using UnityEngine;

[System.Serializable]
public class RedGatePoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<RedGatePooledObject>
{
	protected override RedGatePooledObject OnCreateNew (GameObject go)
	{ 
		return new RedGatePooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class RedGatePooledObject : PoolManagement.SerializablePooledGameObjectWithScript<RedGate>
{ 
	public RedGatePooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
