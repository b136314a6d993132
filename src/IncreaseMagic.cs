/*
 * Once the trigger object is destroyed, sets the player's MagicAttack level to levelIncrease a
 * single time; ejecutado prevents repeat calls on later frames.
 */
using UnityEngine;

public class IncreaseMagic : MonoBehaviour {

	protected GameObject player;
	protected MagicAttack magic;
	public  GameObject trigger;
	public int levelIncrease;
	bool ejecutado = false;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		magic = player.GetComponent<MagicAttack>();
	}

	void Update () {
		if (trigger == null && ejecutado == false) {
			ejecutado = true;
			magic.setLevel(levelIncrease);
		}
	}
}
