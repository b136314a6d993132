/*
 * When the player enters, configures the ImageSequenceTextureArray on the object tagged Video with
 * this trigger's speed, sequence number and dialogue, then destroys itself so it fires once.
 */
using UnityEngine;

public class StartVideo : MonoBehaviour {

	public int numeroSecuencia;

	public bool activarDialogoOnEnds;

	public DialogoDetection dialogo;

	public float speed = 0.04F;

	void Start () {
	
	}
	
	void Update () {
		
	}


	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			ImageSequenceTextureArray img = GameObject.FindGameObjectWithTag("Video").GetComponent<ImageSequenceTextureArray>();
			img.setSpeed(speed);
			img.setStart(numeroSecuencia);
			img.setDialog(dialogo);
			img.activarDialogoOnEnds = activarDialogoOnEnds;
			DestroyObject(this.gameObject);
		}
	}
}
