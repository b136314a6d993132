/*
 * Plays a frame-by-frame texture animation loaded from a Resources folder, then parks the object
 * far off-screen. setStart loads the frames, turns off the player's controls and joystick, and
 * starts playback. Update shows the current frame and advances it through a delayed coroutine. On
 * the last frame, resetPosition restores the controls and may start a dialog.
 */
using UnityEngine;
using System.Collections;

public class ImageSequenceTextureArray : MonoBehaviour {

	Object[] objects;
	Texture[] textures;
	Material goMaterial;
	int frameCounter = 0;
	private float speed = 0.04f;
	private  bool start = false;
	private Vector3 posicion;
	public bool activarDialogoOnEnds = false;
	private int numero = 2;
	private DialogoDetection dialog;

	public void setDialog(DialogoDetection d){
		dialog = d;
	}

	public void setSpeed(float s){
		speed = s;
	}
	
	public void setStart(int n){
		numero = n;
		objects = Resources.LoadAll ("Sequence" + numero, typeof(Texture));
		textures = new Texture[objects.Length];
		for (int i = 0; i < objects.Length; i++) {
			textures[i] = (Texture)objects[i];
		}
		start = true;
		Throwing t = GameObject.FindGameObjectWithTag("Player").GetComponent<Throwing>();
		t.setShowControls (false);
		Joystick joy = GameObject.FindGameObjectWithTag ("joystick").GetComponent<Joystick>();
		joy.setEnabled (false);
	}

	private void activarDialogo(){
		if (activarDialogoOnEnds && dialog) {
			dialog.iniciarDialogo();	
		}
	}

	void Awake () {
		goMaterial = GetComponent<Renderer>().material;
	}

	void Start () {
		// The local position set in the editor is kept so Update can bring the object back from
		// its parked spot.
		posicion = transform.localPosition;
		resetPosition ();
	}

	private void resetPosition () {
		start = false;
		transform.position = new Vector3 (-1000, -1000);
		Throwing t = GameObject.FindGameObjectWithTag("Player").GetComponent<Throwing>();
		t.setShowControls (true);
		Joystick joy = GameObject.FindGameObjectWithTag ("joystick").GetComponent<Joystick>();
		joy.setEnabled (true);
		// Start also runs this, so the dialog fires at startup if the flag is on and a dialog is
		// already set.
		activarDialogo ();
	}

	void Update () {
		if (start) {
			transform.localPosition = posicion;
			StartCoroutine("PlayLoop", speed);
			goMaterial.mainTexture = textures [frameCounter];
		
			// With 10 frames, playback ends once frameCounter reaches 9, right after that frame is
			// assigned.
			if (frameCounter >= textures.Length - 1) {
				resetPosition ();
			}
		}
	}

	IEnumerator PlayLoop(float delay) {
		yield return new WaitForSeconds(delay);
		frameCounter = ++frameCounter % textures.Length;
		StopCoroutine("PlayLoop");
	}

	IEnumerator Play(float delay) {
		yield return new WaitForSeconds(delay);
		if (frameCounter < textures.Length - 1) {
			++frameCounter;
		}
		StopCoroutine("PlayLoop");
	}
}
