/*
 * Lets the player toggle a transformed state by touching an on-screen button. Energy drains while
 * transformed, and the state reverts when energy runs out. OnGUI computes the button rectangle and
 * checkBotones hit-tests touches against it. transformar swaps the hero material, skybox tint and
 * light colour, and hides the hair while transformed.
 */
using UnityEngine;

public class TransformarPlayer : MonoBehaviour {

	/// <summary>
	/// Rebuilt on each OnGUI call from the screen size. checkBotones reads the last value, so the
	/// rectangle is empty until the first OnGUI.
	/// </summary>
	private Rect touchZoneTransform;
	public Texture texturaTransform;
	bool transformEnabled;
	public Material change;
	public Material original;
	private bool transformado;

	public GameObject[] objectOnTransform;



	//ENERGY
	private int currentEnergy;
	public int maxEnergy;
	public int getCurrentEnergy () {
		return currentEnergy;
	}
	public void setCurrentEnergy (int v) {
		currentEnergy = v;
	}
	private float aTime;

	public void setTransformEnabled () {
		transformEnabled = true;
	}

	public bool isTransformado () {
		return transformado;
	}



	void OnGUI() {
		Color backgroundColor = GUI.backgroundColor;
		GUI.backgroundColor = Color.clear;
		float x = Screen.width * 0.18f;
		float y = Screen.height * 0.000005f;
		float w = (Screen.width * 0.07f);
		float h = Screen.width * 0.07f;
		
		touchZoneTransform = new Rect (x, y, w, h);
		if (transformEnabled) {
			if (GUI.Button(touchZoneTransform,texturaTransform)){
		
			}
		}
		GUI.backgroundColor = backgroundColor;
	}
	
	public void transformar () {
		transformado = !transformado;
		Debug.Log ("Transformar Player! "+transformado);
		GameObject heroBody = GameObject.FindGameObjectWithTag ("HeroBody");
		GameObject heroHair = GameObject.FindGameObjectWithTag ("HeroHair");
		if (objectOnTransform.Length > 0) {
			foreach (GameObject goT in objectOnTransform) {
				// These prefabs spawn on both transitions, into and out of the transformed state.
				Instantiate (goT, transform.position, Quaternion.Euler (Vector3.zero));
			}
		}

		if (transformado) {
			heroBody.renderer.material = change;
			Camera c = GameObject.FindGameObjectWithTag("MainCamera").camera;
			c.clearFlags = CameraClearFlags.Skybox;
			Skybox s =  c.GetComponent<Skybox>();
			s.material.SetColor("_Tint",Color.red);

			Light luz = GameObject.FindGameObjectWithTag("AmbienteDL").light;
			luz.color = new Color(1,0.5529412f,0.2509804f,0.3921569f);

		} else {
			heroBody.renderer.material = original;
			Camera c = GameObject.FindGameObjectWithTag("MainCamera").camera;	
			c.clearFlags = CameraClearFlags.Skybox;
			Skybox s =  c.GetComponent<Skybox>();
			s.material.SetColor("_Tint",new Color(0.4745098f,0.4745098f,0.4745098f,1));

			Light luz = GameObject.FindGameObjectWithTag("AmbienteDL").light;
			luz.color = new Color(1,0.9803922f,0.8039216f,0.3921569f);

		}
		heroHair.renderer.enabled = !transformado;

	}

	void Start () {
		Camera c = GameObject.FindGameObjectWithTag("MainCamera").camera;
		c.clearFlags = CameraClearFlags.Skybox;
		Skybox s =  c.GetComponent<Skybox>();
		s.material.SetColor("_Tint",new Color(0.4745098f,0.4745098f,0.4745098f,1));
		currentEnergy = maxEnergy;

		// Any non-empty saved value enables the button.
		if (PlayerPrefs.GetString ("transform.enabled") != null && PlayerPrefs.GetString ("transform.enabled") != string.Empty) {
			transformEnabled = true;
		}
	}
	
	void Update () {
		checkBotones ();
		restEnergy ();
		transformTimeOut ();
	}

	void transformTimeOut () {
		// Energy is refilled only in Start or through setCurrentEnergy. Transforming again at zero
		// energy therefore reverts in the same Update, right after checkBotones.
		if (currentEnergy <= 0 && transformado) {
			transformar();
		}
	}

	void restEnergy () {
		// Removes at most one point per frame, once more than a second has passed since aTime.
		// aTime is not reset on transforming, so the first drop can come on the first transformed
		// frame.
		if (transformado && ((Time.time - aTime) > 1)) {
			aTime = Time.time;
			currentEnergy = currentEnergy-1;
		}
	}

	void checkBotones()
	{
		for (var i = 0; i < Input.touchCount; ++i) {
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began) {
				if (transformEnabled) {
					// Touch y counts from the bottom of the screen and GUI rectangles from the
					// top, so y is flipped before the test.
					if (touchZoneTransform.Contains(new Vector2(touch.position.x, Screen.height-touch.position.y))) {
						transformar();
					}
				}
			}
		}
	}
}
