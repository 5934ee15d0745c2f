/*
 * Ties the generic pool template to GreenCard: for every new GameObject the holder creates a
 * GreenCardPooledObject, giving it the holder as ISortable and the holder's size field.
 */
using UnityEngine;

[System.Serializable]
public class GreenCardPoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<GreenCardPooledObject>
{
	protected override GreenCardPooledObject OnCreateNew (GameObject go)
	{ 
		return new GreenCardPooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class GreenCardPooledObject : PoolManagement.SerializablePooledGameObjectWithScript<GreenCard>
{ 
	public GreenCardPooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
