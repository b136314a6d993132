using UnityEngine;

/// <summary>
/// The player's magic attack. Its level rises as relics are brought in (IncreaseMagic).
/// </summary>
public class MagicAttack : MonoBehaviour {

	public int level = 1;

	public void setLevel(int l) {
		level = l;
	}
}
