using UnityEngine;

public class DealDamage : MonoBehaviour {

	/// <summary>
	/// Takes damage off the victim's Health. A victim with a Rigidbody is pushed away from this
	/// object by pushForce and up by pushHeight.
	/// </summary>
	public void Attack(GameObject victim, int damage, float pushHeight, float pushForce) {
		Health health = victim.GetComponent<Health>();
		if (health) {
			health.currentHealth -= damage;
		}
		Rigidbody rigid = victim.GetComponent<Rigidbody>();
		if (rigid) {
			Vector3 pushDir = victim.transform.position - transform.position;
			pushDir.y = 0;
			rigid.velocity = pushDir.normalized * pushForce + new Vector3(0, pushHeight, 0);
		}
	}
}
