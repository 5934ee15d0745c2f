/*
 * Ties the generic pool template to WhiteGate: for every new GameObject the holder creates a
 * WhiteGatePooledObject, giving it the holder as ISortable and the holder's size field.
 */
using UnityEngine;

[System.Serializable]
public class WhiteGatePoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<WhiteGatePooledObject>
{
	protected override WhiteGatePooledObject OnCreateNew (GameObject go)
	{ 
		return new WhiteGatePooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class WhiteGatePooledObject : PoolManagement.SerializablePooledGameObjectWithScript<WhiteGate>
{ 
	public WhiteGatePooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
