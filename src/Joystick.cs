using UnityEngine;

/// <summary>
/// The on-screen stick, drawn in the bottom left corner while it is on.
/// </summary>
public class Joystick : MonoBehaviour {

	public Texture texturaJoystick;

	public void setEnabled(bool e) {
		enabled = e;
	}

	void OnGUI () {
		float size = Screen.width * 0.2f;
		GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height - size * 1.2f, size, size), texturaJoystick);
	}
}
