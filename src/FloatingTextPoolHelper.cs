/*
 * Ties the generic pool template to FloatingText: every new GameObject is wrapped in a
 * FloatingTextPooledObject that receives the holder as ISortable and the holder's size field.
 */
using UnityEngine;

[System.Serializable]
public class FloatingTextPoolHolder : PoolManagement.SerializableGameObjectPoolTemplate<FloatingTextPooledObject>
{
	protected override FloatingTextPooledObject OnCreateNew (GameObject go)
	{ 
		return new FloatingTextPooledObject(go, this, this.size);
	} 
    
    
}



[System.Serializable]
public class FloatingTextPooledObject : PoolManagement.SerializablePooledGameObjectWithScript<FloatingText>
{ 
	public FloatingTextPooledObject(GameObject o, ISortable sortInterface, int i) : base (o, sortInterface, i) 
	{
	} 
}
