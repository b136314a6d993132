/*
 * Equips the player with gear, both from choices saved in PlayerPrefs and from pickups touched in
 * the world. Start reads each saved slot key and, when the value matches, instantiates the prefab
 * and parents it to that slot's bone with a fixed local pose. OnTriggerEnter replaces the held
 * attack or defence item and destroys the touched object. It also rewrites the slot keys so only
 * the chosen variant stays set, and raises the stored defence stat. The five instance fields hold
 * what was spawned, so later pickups can replace it or be refused.
 */
using UnityEngine;

public class PickupItem : MonoBehaviour {

	public GameObject prefabSword;
	public GameObject prefabShield;
	public GameObject prefabPechera;
	public GameObject prefabCasco;
	public GameObject prefabFalda;
	public GameObject prefabSword2;
	public GameObject prefabSword3;
	public GameObject prefabShield2;
	public GameObject prefabShield3;

	public Transform boneAtk;
	/// <summary>
	/// The attack instance spawned last. Each sword add method overwrites it, and
	/// removeAtkItemIfNeed destroys it.
	/// </summary>
	private GameObject atkItem;

	public Transform boneDef;
	/// <summary>
	/// The spawned defence instance, replaced the same way as atkItem.
	/// </summary>
	private GameObject defItem;

	public Transform pecheraBone;
	/// <summary>
	/// Null until a pechera is spawned. OnTriggerEnter checks this before accepting a pechera
	/// pickup.
	/// </summary>
	private GameObject pechera;

	public Transform cascoBone;
	private GameObject casco;

	public Transform faldaBone;
	private GameObject falda;

	/// <summary>
	/// Restores saved gear before any pickup can happen, so the instance fields start from whatever
	/// the keys hold.
	/// </summary>
	void Start () {
		addAtkItem ();
		addDefItem ();
		addPecheraItem ();
		addCascoItem ();
		addFaldaItem ();
	}

	/// <summary>
	/// Writes an empty string to each saved slot key and zero to the defence stat, so a later Start
	/// equips nothing.
	/// </summary>
	private void resetEquipoForTest() {
		PlayerPrefs.SetInt("player.stats.def",0);
		PlayerPrefs.SetString("player.item.attack", string.Empty);
		PlayerPrefs.SetString("player.item.shield", string.Empty);
		PlayerPrefs.SetString("player.item.pechera", string.Empty);
		PlayerPrefs.SetString("player.item.casco", string.Empty);
		PlayerPrefs.SetString("player.item.falda", string.Empty);
		PlayerPrefs.SetString("player.item.attack2",string.Empty);
		PlayerPrefs.SetString("player.item.shield2",string.Empty);
		PlayerPrefs.SetString("player.item.shield3", string.Empty);
		PlayerPrefs.SetString("player.item.attack3",string.Empty);
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Checks the three attack keys in order. A pickup sets one key and clears the other two, so
	/// normally at most one matches. If several matched, each would spawn and atkItem would keep
	/// only the last. A missing key reads as an empty string and matches nothing.
	/// </summary>
	private void addAtkItem() {
		string atkItemName = PlayerPrefs.GetString ("player.item.attack");
		if (atkItemName != null && atkItemName == "sword") {
			addSwordToPlayer ();
		} 
		
		atkItemName = PlayerPrefs.GetString ("player.item.attack2");
		if (atkItemName != null && atkItemName == "sword2") {
			addSword2ToPlayer();
		} 
		
		atkItemName = PlayerPrefs.GetString ("player.item.attack3");
		if (atkItemName != null && atkItemName == "sword3") {
			addSword3ToPlayer();
		} 
	}

	/// <summary>
	/// Same scheme as addAtkItem, applied to the three shield keys and defItem.
	/// </summary>
	private void addDefItem() {
		string defItemName = PlayerPrefs.GetString ("player.item.shield");
		if (defItemName != null && defItemName == "shield") {
			addShieldToPlayer ();
		} 
		
		defItemName = PlayerPrefs.GetString ("player.item.shield2");
		if (defItemName != null && defItemName == "shield2") {
			addShield2ToPlayer ();
		} 
		
		defItemName = PlayerPrefs.GetString ("player.item.shield3");
		if (defItemName != null && defItemName == "shield3") {
			addShield3ToPlayer ();
		} 
	}

	private void addPecheraItem() {
		string pecheraItemName = PlayerPrefs.GetString ("player.item.pechera");
		if (pecheraItemName != null && pecheraItemName == "pechera") {
			addPecheraToPlayer ();
		}
	}

	private void addCascoItem() {
		string cascoItemName = PlayerPrefs.GetString ("player.item.casco");
		if (cascoItemName != null && cascoItemName == "casco") {
			addCascoToPlayer ();
		}
	}

	private void addFaldaItem() {
		string faldaItemName = PlayerPrefs.GetString ("player.item.falda");
		if (faldaItemName != null && faldaItemName == "falda") {
			addFaldaToPlayer();
		}
	}

	/// <summary>
	/// Spawns at the player's position, then reparents to boneAtk and overwrites the local position
	/// and rotation, so the spawn point only matters until reparenting. The rotation's w comes from
	/// this object's own local rotation. The collider is made solid and the object moves to layer
	/// 9.
	/// </summary>
	private void addSwordToPlayer() {
		atkItem = (GameObject)Instantiate (prefabSword, transform.position, Quaternion.Euler (Vector3.zero));
		atkItem.transform.parent = boneAtk.transform;
		atkItem.transform.localPosition = new Vector3(-0.1f,-0.2f,-0.05f);
		atkItem.transform.localRotation = new Quaternion (-0.7853982f, 0f,0f, transform.localRotation.w);
		atkItem.collider.isTrigger = false;
		atkItem.layer = 9;
	}

	/// <summary>
	/// Identical to addSwordToPlayer except for the prefab. If the pose changes, all three sword
	/// methods must change together.
	/// </summary>
	private void addSword2ToPlayer() {
		atkItem = (GameObject)Instantiate (prefabSword2, transform.position, Quaternion.Euler (Vector3.zero));
		atkItem.transform.parent = boneAtk.transform;
		atkItem.transform.localPosition = new Vector3(-0.1f,-0.2f,-0.05f);
		atkItem.transform.localRotation = new Quaternion (-0.7853982f, 0f,0f, transform.localRotation.w);
		atkItem.collider.isTrigger = false;
		atkItem.layer = 9;
	}

	private void addSword3ToPlayer() {
		atkItem = (GameObject)Instantiate (prefabSword3, transform.position, Quaternion.Euler (Vector3.zero));
		atkItem.transform.parent = boneAtk.transform;
		atkItem.transform.localPosition = new Vector3(-0.1f,-0.2f,-0.05f);
		atkItem.transform.localRotation = new Quaternion (-0.7853982f, 0f,0f, transform.localRotation.w);
		atkItem.collider.isTrigger = false;
		atkItem.layer = 9;
	}


	/// <summary>
	/// Unlike the swords, the shields keep the collider and layer settings from their prefabs.
	/// </summary>
	private void addShieldToPlayer() {
		defItem = (GameObject)Instantiate (prefabShield, transform.position, Quaternion.Euler (Vector3.zero));
		defItem.transform.parent = boneDef.transform;
		defItem.transform.localPosition = new Vector3(0f,0f,-0.2f);
		defItem.transform.localRotation = new Quaternion (-0.7853982f, 0f, 0f, transform.localRotation.w);
	}

	/// <summary>
	/// Each shield variant has its own local pose, so their methods are not interchangeable.
	/// </summary>
	private void addShield3ToPlayer() {
		defItem = (GameObject)Instantiate (prefabShield3, transform.position, Quaternion.Euler (Vector3.zero));
		defItem.transform.parent = boneDef.transform;
		defItem.transform.localPosition = new Vector3(0f,-0.8f,0.2f);
		defItem.transform.localRotation = new Quaternion (0.1f,0,-1f, -0.2f);
	}

	private void addShield2ToPlayer() {
		defItem = (GameObject)Instantiate (prefabShield2, transform.position, Quaternion.Euler (Vector3.zero));
		defItem.transform.parent = boneDef.transform;
		defItem.transform.localPosition = new Vector3(0f,0f,0.2f);
		defItem.transform.localRotation = new Quaternion (-1f, 0f, 0f, 0f);
	}

	/// <summary>
	/// Attaches the piece at a fixed pose and unit scale, then disables its collider so the worn
	/// piece raises no further collisions or triggers.
	/// </summary>
	private void addPecheraToPlayer() {
		pechera = (GameObject)Instantiate (prefabPechera, transform.position, Quaternion.Euler (Vector3.zero));
		pechera.transform.parent = pecheraBone.transform;
		pechera.transform.localPosition = new Vector3(-0.144517f,0.001257536f,0.0300776f);
		pechera.transform.localRotation = new Quaternion(0.7f,-0.7f,0.1f,0.1f);
		pechera.transform.localScale = new Vector3(1f,1f,1f);
		pechera.collider.isTrigger = false;
		pechera.collider.enabled = false;
	}

	/// <summary>
	/// Same pattern as addPecheraToPlayer, but with a reduced scale on its own bone.
	/// addFaldaToPlayer follows the same pattern.
	/// </summary>
	private void addCascoToPlayer() {
		casco = (GameObject)Instantiate (prefabCasco, transform.position, Quaternion.Euler (Vector3.zero));
		casco.transform.parent = cascoBone.transform;
		casco.transform.localPosition = new Vector3(-1.2f,0.1f,0.2f);
		casco.transform.localRotation = new Quaternion(0.7f,-0.7f,0.1f,-0.1f);
		casco.transform.localScale = new Vector3(0.25f,0.2f,0.2f);
		casco.collider.isTrigger = false;
		casco.collider.enabled = false;
	}

	private void addFaldaToPlayer() {
		falda = (GameObject)Instantiate (prefabFalda, transform.position, Quaternion.Euler (Vector3.zero));
		falda.transform.parent = faldaBone.transform;
		falda.transform.localPosition = new Vector3(0.1f,0f,-0.1f);
		falda.transform.localRotation = new Quaternion (-0.7f,0.7f,0f,0f);
		falda.transform.localScale = new Vector3(0.25f,0.2f,0.25f);
		falda.collider.isTrigger = false;
		falda.collider.enabled = false;
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame. The caller overwrites atkItem right
	/// afterwards, so the old instance is no longer referenced.
	/// </summary>
	private void removeAtkItemIfNeed() {
		if (atkItem != null) {
			Destroy(atkItem.gameObject);
		}
	}

	private void removeDefItemIfNeed() {
		if (defItem != null) {
			Destroy(defItem.gameObject);
		}
	}

	/// <summary>
	/// Branches are tested in order, and at most one runs per contact. Swords and shields are
	/// matched by tag and exact object name, always replace the held item, and rewrite all three
	/// keys of their slot. The other pieces are taken only while their field is null, so a second
	/// copy stays in the world.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.tag=="sword" && other.name == "Sword3") {
			removeAtkItemIfNeed();
			addSword3ToPlayer ();
			Destroy(other.gameObject);
			PlayerPrefs.SetString("player.item.attack",string.Empty);
			PlayerPrefs.SetString("player.item.attack2",string.Empty);
			PlayerPrefs.SetString("player.item.attack3","sword3");
		}else if (other.tag=="sword" && other.name == "Sword2") {
			removeAtkItemIfNeed();
			addSword2ToPlayer();
			Destroy(other.gameObject);
			PlayerPrefs.SetString("player.item.attack",string.Empty);
			PlayerPrefs.SetString("player.item.attack2","sword2");
			PlayerPrefs.SetString("player.item.attack3",string.Empty);
		}else if (other.tag=="sword" && other.name == "Sword1") {
			removeAtkItemIfNeed();
			addSwordToPlayer ();
			Destroy(other.gameObject);
			PlayerPrefs.SetString("player.item.attack","sword");
			PlayerPrefs.SetString("player.item.attack2",string.Empty);
			PlayerPrefs.SetString("player.item.attack3",string.Empty);
		}else if (other.tag=="shield" && other.name == "Shield3") {
			removeDefItemIfNeed();
			addShield3ToPlayer ();
			Destroy(other.gameObject);
			PlayerPrefs.SetString("player.item.shield2",string.Empty);
			PlayerPrefs.SetString("player.item.shield",string.Empty);
			PlayerPrefs.SetString("player.item.shield3","shield3");
			// Shield3 is level 3 and adds 2 defence. The stat only rises when the level beats the
			// best level stored so far.
			increaseShieldIfNeed(2,3);
		}
		else if (other.tag=="shield" && other.name == "Shield1") {
			removeDefItemIfNeed();
			addShieldToPlayer ();
			Destroy(other.gameObject);
			PlayerPrefs.SetString("player.item.shield2",string.Empty);
			PlayerPrefs.SetString("player.item.shield","shield");
			PlayerPrefs.SetString("player.item.shield3",string.Empty);
			increaseShieldIfNeed(2,2);
		}else if (other.tag=="shield" && other.name == "Shield2") {
			removeDefItemIfNeed();
			addShield2ToPlayer();
			Destroy(other.gameObject);
			PlayerPrefs.SetString("player.item.shield",string.Empty);
			PlayerPrefs.SetString("player.item.shield2","shield2");
			PlayerPrefs.SetString("player.item.shield3",string.Empty);
			increaseShieldIfNeed(1,1);
		}else if (other.tag == "pechera" && pechera == null) {
			addPecheraToPlayer();
			Destroy (other.gameObject);
			PlayerPrefs.SetString("player.item.pechera","pechera");
			addStatsDef (2);
		}else if (other.tag == "casco" && casco == null) {
			addCascoToPlayer();
			Destroy (other.gameObject);
			PlayerPrefs.SetString("player.item.casco","casco");
			addStatsDef (1);
		}else if (other.tag == "falda" && falda == null) {
			addFaldaToPlayer();
			Destroy (other.gameObject);
			PlayerPrefs.SetString("player.item.falda","falda");
			addStatsDef (1);
		}
	}

	/// <summary>
	/// Keeps the highest shield level reached in player.increase.def, so going back to a weaker
	/// shield gives no bonus. Starting from an empty store (0): Shield2 (level 1) adds 1, Shield1
	/// (level 2) adds 2, and Shield3 (level 3) adds 2, for a total of 5. Taking Shield3 first adds
	/// 2, and a later Shield1 then fails 3 &lt; 2 and adds nothing.
	/// </summary>
	private void increaseShieldIfNeed(int inc,int level) {
		int storedShield = PlayerPrefs.GetInt ("player.increase.def");
		if (storedShield < level) {
			PlayerPrefs.SetInt("player.increase.def",level);
			Debug.Log ("Increase by "+inc);
			addStatsDef (inc);
		}
	}

	/// <summary>
	/// Reads, modifies and writes the saved defence. A missing key reads as 0, so the first call
	/// stores just the increase.
	/// </summary>
	private void addStatsDef(int increase) {
		int def = PlayerPrefs.GetInt ("player.stats.def");
		def += increase;
		PlayerPrefs.SetInt ("player.stats.def", def);
	}

}
