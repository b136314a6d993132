using UnityEngine;

/// <summary>
/// The player's attack button. While the controls show, a touch that begins on it starts an attack
/// that lasts attackDuration seconds.
/// </summary>
public class Throwing : MonoBehaviour {

	private Rect touchZoneAttack;
	public Texture texturaAttack;
	public float attackDuration = 0.5f;
	private bool showControls = true;
	private bool attacking;
	private float aTimeAttack;

	public void setShowControls(bool show) {
		showControls = show;
	}

	public bool isAttacking() {
		return attacking;
	}

	/// <summary>
	/// Drawn for its texture only, as TransformarPlayer's button. At 800 px wide the button is an
	/// 80 px square 40 px in from the bottom right corner.
	/// </summary>
	void OnGUI() {
		Color backgroundColor = GUI.backgroundColor;
		GUI.backgroundColor = Color.clear;
		float w = Screen.width * 0.1f;
		touchZoneAttack = new Rect (Screen.width - w * 1.5f, Screen.height - w * 1.5f, w, w);
		if (showControls) {
			GUI.Button(touchZoneAttack, texturaAttack);
		}
		GUI.backgroundColor = backgroundColor;
	}

	void Update () {
		if (attacking && Time.time - aTimeAttack >= attackDuration) {
			attacking = false;
		}
		for (var i = 0; i < Input.touchCount; ++i) {
			Touch touch = Input.GetTouch(i);
			// Touch y starts at the bottom of the screen and GUI y at the top.
			if (touch.phase == TouchPhase.Began && showControls && touchZoneAttack.Contains(new Vector2(touch.position.x, Screen.height-touch.position.y))) {
				attacking = true;
				aTimeAttack = Time.time;
			}
		}
	}
}
