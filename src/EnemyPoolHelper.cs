/*
 * Binds the generic pool template to Enemy: the holder wraps each new GameObject in an
 * EnemyPooledObject, handing over itself as ISortable and its size field.
 */
using UnityEngine;

[System.Serializable]
public class EnemyPoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<EnemyPooledObject>
{
	protected override EnemyPooledObject OnCreateNew (GameObject go)
	{ 
		return new EnemyPooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class EnemyPooledObject : PoolManagement.SerializablePooledGameObjectWithScript<Enemy>
{ 
	public EnemyPooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
