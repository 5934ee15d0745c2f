/*
 * Binds the generic pool template to Grass: the holder builds a GrassPooledObject for each new
 * GameObject, passing itself as ISortable and its size field.
 */
using UnityEngine;

[System.Serializable]
public class GrassPoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<GrassPooledObject>
{
	protected override GrassPooledObject OnCreateNew (GameObject go)
	{ 
		return new GrassPooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class GrassPooledObject : PoolManagement.SerializablePooledGameObjectWithScript<Grass>
{ 
	public GrassPooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
