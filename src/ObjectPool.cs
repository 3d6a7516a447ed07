using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ObjectPool : MonoBehaviour {

	public GameObject[] objectPrefabs;
	private List<GameObject> pooledObjects = new List<GameObject>();

	/// <summary>
	/// Hands out a pooled object of the type, or one made from the prefab of that name unless onlyPooled is
	/// set, placed loose at the given transform and activated.
	/// </summary>
	public virtual GameObject GetObjectForType (string objectType, Transform at, bool onlyPooled){
		GameObject obj = pooledObjects.Find(x => x.name == objectType);
		
		if(obj != null){
			pooledObjects.Remove(obj);
			obj.transform.position = at.position;
			obj.transform.rotation = at.rotation;
			obj.SetActiveRecursively(true);
			return obj;
		}
		
		if(!onlyPooled){
			foreach(GameObject prefab in objectPrefabs){
				if(prefab.name == objectType){
					obj = Instantiate(prefab, at.position, at.rotation) as GameObject;
					obj.name = objectType;
					return obj;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Takes the object off whatever it is stuck in and keeps it inactive until it is handed out again.
	/// </summary>
	public virtual void PoolObject (GameObject obj){
		obj.transform.parent = null;
		obj.SetActiveRecursively(false);
		
		if(!pooledObjects.Contains(obj)){
			pooledObjects.Add(obj);
		}
	}
}
