/*
 * Waits until every checkObjects entry is destroyed, then destroys every destroyObjects entry
 * once.
 */
using UnityEngine;

public class DestroyOnDestroy : MonoBehaviour {

	public GameObject[] checkObjects;
	public GameObject[] destroyObjects;

	private bool terminado=false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!terminado&&allDestroyed()){
			destroyAll();
		}
	}

	private void destroyAll(){
		if (destroyObjects.Length>0){
			for (int i=0;i<destroyObjects.Length;i++){
				Destroy(destroyObjects[i]);
			}
			// This is set only when there was something to destroy, so an empty destroyObjects
			// keeps checking every frame.
			terminado = true;
		}
	}
	
	private bool allDestroyed(){
		if (checkObjects.Length>0){
			for (int i=0;i<checkObjects.Length;i++){
				// A destroyed Unity object tests false, so any live entry stops the check. An
				// empty list counts as all destroyed.
				if (checkObjects[i]){
					return false;
				}
			}
		}
		return true;
	}
	
}
