using UnityEngine;

public class DisabledLevel : MonoBehaviour {

	public Material disabled;
	public int currentLevel;
	bool activo;

	// Use this for initialization
	void Start () {
		addCurrentLevel1IffNeed();
		// A level is unlocked when its number is at or below the saved progress.
		activo = currentLevel<=PlayerPrefs.GetInt("current.level");
		if (!activo){
			transform.renderer.material = disabled;
		}
	}

	private void addCurrentLevel1IffNeed(){
		// Progress defaults to 1 so the first level is always unlocked on a fresh install.
		if (PlayerPrefs.GetInt("current.level")<=0){
			PlayerPrefs.SetInt("current.level",1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
