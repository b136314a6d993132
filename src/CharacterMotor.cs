using UnityEngine;

/// <summary>
/// Moves and turns a character through its Rigidbody. With ignoreY, height is left out.
/// </summary>
[RequireComponent (typeof(Rigidbody))]
public class CharacterMotor : MonoBehaviour {

	private Rigidbody rigid;

	void Awake () {
		rigid = GetComponent<Rigidbody>();
	}

	/// <summary>
	/// Speeds the character toward destination until it is within stopDistance, and says whether
	/// it is there.
	/// </summary>
	public bool MoveTo(Vector3 destination, float acceleration, float stopDistance, bool ignoreY) {
		Vector3 relativePos = destination - transform.position;
		if (ignoreY) {
			relativePos.y = 0;
		}
		if (relativePos.magnitude <= stopDistance) {
			return true;
		}
		rigid.velocity += relativePos.normalized * acceleration * Time.deltaTime;
		return false;
	}

	public void RotateToDirection(Vector3 lookPos, float turnSpeed, bool ignoreY) {
		Vector3 lookDir = lookPos - transform.position;
		if (ignoreY) {
			lookDir.y = 0;
		}
		if (lookDir.magnitude > 0) {
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(lookDir), turnSpeed * Time.deltaTime);
		}
	}

	/// <summary>
	/// Takes deceleration times the speed off each second, and caps the speed at speedLimit.
	/// </summary>
	public void ManageSpeed(float deceleration, float speedLimit, bool ignoreY) {
		Vector3 velocity = rigid.velocity;
		if (ignoreY) {
			velocity.y = 0;
		}
		velocity -= velocity * deceleration * Time.deltaTime;
		if (velocity.magnitude > speedLimit) {
			velocity = velocity.normalized * speedLimit;
		}
		if (ignoreY) {
			velocity.y = rigid.velocity.y;
		}
		rigid.velocity = velocity;
	}

	public void RotateToVelocity(float turnSpeed, bool ignoreY) {
		RotateToDirection(transform.position + rigid.velocity, turnSpeed, ignoreY);
	}
}
