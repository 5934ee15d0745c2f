/*
 * Ties the generic pool template to LargeGate: each new GameObject becomes a LargeGatePooledObject
 * that receives the holder as ISortable together with the holder's size field.
 */
using UnityEngine;

[System.Serializable]
public class LargeGatePoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<LargeGatePooledObject>
{
	protected override LargeGatePooledObject OnCreateNew (GameObject go)
	{ 
		return new LargeGatePooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class LargeGatePooledObject : PoolManagement.SerializablePooledGameObjectWithScript<LargeGate>
{ 
	public LargeGatePooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
