using UnityEngine;

[RequireComponent (typeof(Rigidbody))]
public class PlayerMove : MonoBehaviour {

	/// <summary>
	/// How much higher the player bounces off an enemy it lands on.
	/// </summary>
	public float onEnemyBounce;

	/// <summary>
	/// Replaces the fall with the jump, keeping the player's run.
	/// </summary>
	public void Jump(Vector3 jumpVelocity) {
		Rigidbody rigid = GetComponent<Rigidbody>();
		rigid.velocity = new Vector3(rigid.velocity.x, 0, rigid.velocity.z) + jumpVelocity;
	}

	void OnCollisionEnter (Collision collision) {
		// Landing on an enemy from above bounces the player off it.
		if (collision.transform.tag == "Enemy" && transform.position.y > collision.transform.position.y) {
			collision.gameObject.SendMessage("BouncedOn");
		}
	}
}
