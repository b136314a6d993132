/*
 * When the player touches this object, the next Update moves goal to this object's x and z, keeps
 * goal's height, and then destroys this object.
 */
using UnityEngine;

public class ReliquiaNext : MonoBehaviour {

	public GameObject goal;

	private bool takeReliquia;
	private bool goalMoved;

	void Start () {
	
	}

	void Update () {
		if (takeReliquia && !goalMoved) {
			goalMoved = true;
			goal.transform.position = new Vector3(transform.position.x, goal.transform.position.y,transform.position.z);

			Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			takeReliquia = true;
		}
	}
}
