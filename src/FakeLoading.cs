/*
 * Loads a scene by way of the scene at LOAD_INDEX, whose Start then loads the scene stored in
 * LEVEL_LOAD.
 */
using UnityEngine;

public class FakeLoading : MonoBehaviour {

	public static int LOAD_INDEX=1;
	public static int LEVEL_LOAD;
	public static void LoadLevel(int levelLoad){
		LEVEL_LOAD = levelLoad;
		Application.LoadLevel(LOAD_INDEX);
	}

	void Start(){
		// LEVEL_LOAD is static, so the value set by LoadLevel survives the scene change.
		Application.LoadLevel(LEVEL_LOAD);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
