/*
 * When this item hits an Enemy-tagged object while the player's Throwing reports an attack, deals
 * atkDamage through the enemy's DealDamage and spawns each objectOnDamage prefab at bloodMark's
 * position.
 */
using UnityEngine;

public class ItemLogic : MonoBehaviour {

	public GameObject[] objectOnDamage;
	public GameObject bloodMark;
	public int atkDamage = 1;


	
	void Start () {
		
	}

	void Update () {
		
	}
	
	void OnCollisionEnter (Collision collision) {
		if (collision.transform.tag.Equals ("Enemy")) {
			Throwing throwing = GameObject.FindGameObjectWithTag ("Player").GetComponent<Throwing>();
			if(throwing.isAttacking()) {
				DealDamage dd = collision.gameObject.GetComponent<DealDamage>();
				dd.Attack(collision.gameObject, atkDamage, 1, 1);
				if(objectOnDamage.Length > 0){
					foreach(GameObject obj in objectOnDamage){
						// Quaternion.Euler of a zero vector is the identity rotation, so the
						// effects spawn unrotated.
						Instantiate (obj, bloodMark.transform.position, Quaternion.Euler (Vector3.zero));
					}
				}
			}
		}
	}
}
