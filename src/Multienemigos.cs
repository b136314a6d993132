using UnityEngine;

/// <summary>
/// Wave spawner: spawns its enemy prefabs at its own place, oleadas times, each wave once every
/// enemy of the one before is dead.
/// </summary>
public class Multienemigos : MonoBehaviour {

	public GameObject[] enemigos;
	public int oleadas = 1;
	private int oleadaActual = 0;
	private GameObject[] currentEnemys = new GameObject[0];

	void Update () {
		if (!oleadaEnds() && allCurrentEnemysDied()) {
			currentEnemys = new GameObject[enemigos.Length];
			for (int i = 0; i < enemigos.Length; i++) {
				currentEnemys[i] = (GameObject)Instantiate(enemigos[i], transform.position, transform.rotation);
			}
			oleadaActual++;
		}
	}

	/// <summary>
	/// No wave is left to come.
	/// </summary>
	public bool oleadaEnds() {
		return oleadaActual >= oleadas;
	}

	public bool allCurrentEnemysDied() {
		for (int i = 0; i < currentEnemys.Length; i++) {
			if (currentEnemys[i]) {
				return false;
			}
		}
		return true;
	}
}
