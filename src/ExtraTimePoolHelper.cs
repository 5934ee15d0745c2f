/*
 * Ties the generic pool template to ExtraTime: for every new GameObject the holder creates an
 * ExtraTimePooledObject, giving it the holder as ISortable and the holder's size field.
 */
using UnityEngine;

[System.Serializable]
public class ExtraTimePoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<ExtraTimePooledObject>
{
	protected override ExtraTimePooledObject OnCreateNew (GameObject go)
	{ 
		return new ExtraTimePooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class ExtraTimePooledObject : PoolManagement.SerializablePooledGameObjectWithScript<ExtraTime>
{ 
	public ExtraTimePooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
