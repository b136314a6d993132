using UnityEngine;

/// <summary>
/// Sits on a trigger and tells whether something is inside it, and what.
/// </summary>
public class TriggerParent : MonoBehaviour {

	public bool colliding;
	public GameObject hitObject;

	void OnTriggerEnter (Collider other) {
		colliding = true;
		hitObject = other.gameObject;
	}

	void OnTriggerExit (Collider other) {
		colliding = false;
		hitObject = null;
	}
}
