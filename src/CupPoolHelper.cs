/*
 * Binds the generic pool template to Cup: each new GameObject is wrapped in a CupPooledObject,
 * with the holder as ISortable and its size field passed along.
 */
using UnityEngine;

[System.Serializable]
public class CupPoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<CupPooledObject>
{
	protected override CupPooledObject OnCreateNew (GameObject go)
	{ 
		return new CupPooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class CupPooledObject : PoolManagement.SerializablePooledGameObjectWithScript<Cup>
{ 
	public CupPooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
