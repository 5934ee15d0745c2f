/*
 * Binds the generic pool template to Nail: the holder wraps each new GameObject in a
 * NailPooledObject, handing over itself as ISortable and its size field.
 */
using UnityEngine;

[System.Serializable]
public class NailPoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<NailPooledObject>
{
	protected override NailPooledObject OnCreateNew (GameObject go)
	{ 
		return new NailPooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class NailPooledObject : PoolManagement.SerializablePooledGameObjectWithScript<Nail>
{ 
	public NailPooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
