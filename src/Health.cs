using UnityEngine;

/// <summary>
/// Health of the player or of an enemy, set per object in the scene. DealDamage lowers it; at zero
/// or below the object is destroyed.
/// </summary>
public class Health : MonoBehaviour {

	public int currentHealth = 1;

	void Update () {
		if (currentHealth <= 0) {
			Destroy(gameObject);
		}
	}
}
