/*
 * Destroys the destroyObjects entries once the Multienemigos on multiLocation reports both
 * oleadaEnds and allCurrentEnemysDied.
 */
using UnityEngine;

public class DestroyOnMulti : MonoBehaviour {

	public GameObject[] destroyObjects;
	public GameObject multiLocation;
	private Multienemigos multi;

	private bool terminado=false;

	void Start () {
	
		// multiLocation must carry a Multienemigos component, or Update fails when it reads multi.
		multi = multiLocation.gameObject.GetComponent<Multienemigos>();
	}

	private void destroyAll(){
		if (destroyObjects.Length>0){
			for (int i=0;i<destroyObjects.Length;i++){
				Destroy(destroyObjects[i]);
			}
			terminado = true;
		}
	}

	void Update () {
	
		if (!terminado&&multi.oleadaEnds() && multi.allCurrentEnemysDied()){
			terminado = true;
			destroyAll();
		}
	}
}
