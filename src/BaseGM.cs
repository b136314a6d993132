/*
 * Draws a localized orange title that stays at full size for titleDuration seconds after Start,
 * then shrinks and disappears. doStart records the start time and looks up the Player's Health and
 * this object's DealDamage for subclasses to use.
 */
using UnityEngine;

public class BaseGM : MonoBehaviour {

	protected Health health;
	protected DealDamage dealDamage;
	protected GameObject player;
	public int damageTakeOnStart = 0;
	protected float aTimeSizeTitle = 0f;
	protected bool showTitle = false;
	public string title;
	protected float sizeInitial = 50;
	public float titleDuration = 4f;

	private void addTitle() {
		if (sizeInitial >= 2) {
			showTitle = true;
			// OnGUI can run several times per frame, so the 0.2 shrink applies per GUI call; from
			// 50 it takes about 240 calls to drop below 2 and hide.
			if (Time.time - aTimeSizeTitle >= titleDuration) {
				sizeInitial -= 0.2f;
			}
		} else {
			showTitle = false;
		}
		if (showTitle && title != null && title.Equals(string.Empty) == false) {
			GUI.Label (new Rect (Screen.width * 0.18f, Screen.height * 0.4f, 
			                     Screen.width * 0.7f, Screen.height), 
									"<size="+sizeInitial+"> <color=orange><b>" + I8Get.getMsg(title) + "</b></color></size>");
		}
	}
	
	public void doGUI(){
		addTitle ();
	}

	void OnGUI () {
		doGUI ();
	}

	public void doStart() {
		aTimeSizeTitle = Time.time;
		player = GameObject.FindGameObjectWithTag ("Player");
		health = player.GetComponent<Health>();
		dealDamage = transform.GetComponent<DealDamage>();
	}

	void Start () {
		doStart ();
	}
}
