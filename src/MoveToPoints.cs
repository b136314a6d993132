using UnityEngine;

/// <summary>
/// Patrol: while enabled, moves the character through its points in turn.
/// </summary>
[RequireComponent (typeof(CharacterMotor))]
public class MoveToPoints : MonoBehaviour {

	public Transform[] points;
	public float acceleration = 20;
	public float stopDistance = 0.5f;
	private int currentPoint;
	private CharacterMotor characterMotor;

	void Awake () {
		characterMotor = GetComponent<CharacterMotor>();
	}

	void Update () {
		if (points.Length > 0 && characterMotor.MoveTo(points[currentPoint].position, acceleration, stopDistance, true)) {
			currentPoint = (currentPoint + 1) % points.Length;
		}
	}
}
