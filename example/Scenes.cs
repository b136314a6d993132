/*
 * Builds each scene in code. Register lists the builders by build index: 0 level select, 1
 * loading, 2 level. Each builder creates GameObjects with Make, Trigger, Child and the other
 * helpers, then adds the game's components and fills their public fields. Program finds these
 * objects by the names and tags given here, so renaming one breaks its lookups there. Play turns
 * scripted input into frames, touches and trigger or collision messages.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The host's part: the game's scenes by build index, built in code with the objects, tags and
/// fields that a scene file would give them.
/// </summary>
public static class Scenes {

	public static void Register () {
		// The position in this array is the build index that LoadLevel receives.
		Host.scenes = new Action[] { LevelSelect, Loading, Level };
	}

	// 0: a button per level; DisabledLevel locks those past the saved progress.
	static void LevelSelect () {
		// One Locked material object is shared by all three buttons.
		Material locked = Mat("Locked");
		for (int i = 1; i <= 3; i++) {
			GameObject button = Make("Level" + i);
			button.AddComponent<Renderer>().material = Mat("Level" + i);
			DisabledLevel level = button.AddComponent<DisabledLevel>();
			level.currentLevel = i;
			level.disabled = locked;
		}
	}

	// 1: the loading scene, passed through on the way to every level.
	static void Loading () {
		Make("Loading").AddComponent<FakeLoading>();
	}

	// 2: a level: the hero and what it meets.
	static void Level () {
		// The hero is a trigger tagged Player, which Program uses to find it with
		// FindGameObjectWithTag.
		GameObject hero = Trigger("Hero", "Player");
		PickupItem pickup = hero.AddComponent<PickupItem>();
		// Child tags each bone with its own name, so HandR is also tagged HandR.
		pickup.boneAtk = Child(hero, "HandR").transform;
		pickup.boneDef = Child(hero, "HandL").transform;
		pickup.pecheraBone = Child(hero, "Chest").transform;
		pickup.cascoBone = Child(hero, "Head").transform;
		pickup.faldaBone = Child(hero, "Hips").transform;
		// Swords come from Weapon and also carry ItemLogic. The shields and armour pieces come
		// from Gear only.
		pickup.prefabSword = Weapon("Sword1");
		pickup.prefabSword2 = Weapon("Sword2");
		pickup.prefabSword3 = Weapon("Sword3");
		pickup.prefabShield = Gear("Shield1");
		pickup.prefabShield2 = Gear("Shield2");
		pickup.prefabShield3 = Gear("Shield3");
		pickup.prefabPechera = Gear("Pechera");
		pickup.prefabCasco = Gear("Casco");
		pickup.prefabFalda = Gear("Falda");
		TransformarPlayer transformar = hero.AddComponent<TransformarPlayer>();
		transformar.texturaTransform = Tex("TransformButton");
		transformar.original = Mat("Hero");
		transformar.change = Mat("Skull");
		transformar.maxEnergy = 3;
		// Program looks for a Smoke(Clone) after the transform.
		transformar.objectOnTransform = new[] { Host.Prefab("Smoke") };
		hero.AddComponent<Throwing>().texturaAttack = Tex("AttackButton");
		hero.AddComponent<Health>().currentHealth = 10;
		hero.AddComponent<PlayerMove>().onEnemyBounce = 2;
		hero.AddComponent<MagicAttack>();
		// HeroBody gets the same Material object as transformar.original, not a copy.
		Child(hero, "HeroBody").AddComponent<Renderer>().material = transformar.original;
		Child(hero, "HeroHair").AddComponent<Renderer>().material = Mat("Hair");

		GameObject camera = Make("MainCamera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Skybox>().material = Mat("Sky");
		// Program finds this light by the name Sun. AmbienteDL is only its tag.
		Make("Sun", "AmbienteDL").AddComponent<Light>();
		Make("Joystick", "joystick").AddComponent<Joystick>().texturaJoystick = Tex("Stick");
		GameObject video = Make("Video", "Video");
		video.AddComponent<Renderer>().material = Mat("Screen");
		video.AddComponent<ImageSequenceTextureArray>();
		GameObject gm = Make("GM");
		gm.AddComponent<DealDamage>();
		gm.AddComponent<BaseGM>().title = "72";

		// secuencia holds two 1s and one 2, matching the two entries of dialogo1 and the one of
		// dialogo2. Memory below holds one 2 and one dialogo2 entry.
		Dialogue("Dialogue", new[] { 1, 2, 1 }, new[] { "16", "Who are you?" }, new[] { "19" });
		StartVideo cutScene = Trigger("CutScene").AddComponent<StartVideo>();
		cutScene.numeroSecuencia = 2;
		cutScene.activarDialogoOnEnds = true;
		cutScene.dialogo = Dialogue("Memory", new[] { 2 }, new string[0], new[] { "55" });
		cutScene.dialogo.startManually = true;

		// Each entry reads name:tag:key. For example, "Sword3:sword:attack3" becomes a Sword3
		// trigger tagged sword whose itemKey is player.item.attack3. Pechera and Pechera2 share
		// the same key.
		foreach (string item in new[] { "Sword1:sword:attack", "Sword3:sword:attack3", "Shield1:shield:shield", "Shield2:shield:shield2", "Pechera:pechera:pechera", "Pechera2:pechera:pechera" }) {
			string[] parts = item.Split(':');
			Trigger(parts[0], parts[1]).AddComponent<IfItemExist>().itemKey = "player.item." + parts[2];
		}

		// The relic is placed at (10, 1, 20) and its goal at (0, 3, 0). Program prints the goal's
		// position after the relic is taken.
		GameObject relic = Trigger("Relic", "Untagged", 10, 1, 20);
		relic.AddComponent<ReliquiaNext>().goal = Make("Goal", "Untagged", 0, 3, 0);
		IncreaseMagic relicPower = Make("RelicPower").AddComponent<IncreaseMagic>();
		relicPower.trigger = relic;
		relicPower.levelIncrease = 2;

		GameObject archer = Trigger("Archer", "Untagged", 20, 0, 0);
		archer.AddComponent<Health>().currentHealth = 2;
		MoveToPoints patrol = archer.AddComponent<MoveToPoints>();
		// The two patrol points lie 6 units either side of the archer along z.
		patrol.points = new[] { Make("PatrolA", "Untagged", 20, 0, 6).transform, Make("PatrolB", "Untagged", 20, 0, -6).transform };
		EnemyAIArcher ai = archer.AddComponent<EnemyAIArcher>();
		// Child makes the child at the world origin, and setting parent keeps that world position.
		// Under the archer at x 20, the sight bounds therefore get local x -20.
		ai.sightBounds = Child(archer, "ArcherSight");
		ai.sightBounds.AddComponent<TriggerParent>();
		ai.attackBounds = Child(archer, "ArcherRange");
		ai.attackBounds.AddComponent<TriggerParent>();
		ai.shotItem = Host.Prefab("Arrow");
		// The prefab is tagged so that Program can count shots with
		// FindGameObjectsWithTag("Arrow").
		ai.shotItem.tag = "Arrow";
		ai.animatorController = archer.AddComponent<Animator>();
		ai.moveToPointsScript = patrol;
		ai.bounceSound = new AudioClip { name = "Bounce" };

		DestroyOnDestroy guardLock = Make("GuardLock").AddComponent<DestroyOnDestroy>();
		// Enemy changes the object it is given and returns it, so it can wrap Make or Host.Prefab
		// inline.
		guardLock.checkObjects = new[] { Enemy(Make("Guard1")), Enemy(Make("Guard2")) };
		guardLock.destroyObjects = new[] { Make("GuardDoor") };
		// With two prefabs and oleadas 2, Multienemigos spawns two zombies at x 40. Once both are
		// gone it spawns two more, then oleadaActual reaches 2 and it stops: four in all.
		Multienemigos waves = Make("Waves", "Untagged", 40, 0, 0).AddComponent<Multienemigos>();
		waves.enemigos = new[] { Enemy(Host.Prefab("Zombie")), Enemy(Host.Prefab("Zombie")) };
		waves.oleadas = 2;
		DestroyOnMulti waveLock = Make("WaveLock").AddComponent<DestroyOnMulti>();
		// The lock reads the spawner through the Waves object, not through the component.
		waveLock.multiLocation = waves.gameObject;
		waveLock.destroyObjects = new[] { Make("WaveDoor") };

		Make("Ads").AddComponent<AdmobScript>();
	}

	static GameObject Make (string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Child (GameObject parent, string name) {
		// The child gets its name as its tag and a trigger collider.
		GameObject child = Trigger(name, name);
		child.transform.parent = parent.transform;
		return child;
	}

	static GameObject Trigger (string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0) {
		GameObject g = Make(name, tag, x, y, z);
		g.AddComponent<Collider>().isTrigger = true;
		return g;
	}

	static GameObject Gear (string name) {
		GameObject gear = Host.Prefab(name);
		gear.AddComponent<Collider>().isTrigger = true;
		return gear;
	}

	static GameObject Weapon (string name) {
		GameObject sword = Gear(name);
		ItemLogic logic = sword.AddComponent<ItemLogic>();
		// bloodMark is the sword itself.
		logic.bloodMark = sword;
		logic.objectOnDamage = new[] { Host.Prefab("Blood") };
		return sword;
	}

	static GameObject Enemy (GameObject enemy) {
		enemy.tag = "Enemy";
		enemy.AddComponent<Collider>();
		enemy.AddComponent<Health>().currentHealth = 2;
		enemy.AddComponent<DealDamage>();
		return enemy;
	}

	static DialogoDetection Dialogue (string name, int[] secuencia, string[] dialogo1, string[] dialogo2) {
		DialogoDetection dialogue = Trigger(name).AddComponent<DialogoDetection>();
		dialogue.nombre1 = "Hero";
		dialogue.nombre2 = "Sorcerer";
		dialogue.secuencia = secuencia;
		dialogue.dialogo1 = dialogo1;
		dialogue.dialogo2 = dialogo2;
		dialogue.removeOnFirstView = true;
		dialogue.dialogTexture = Tex("DialogBox");
		dialogue.personaje1Texture = Tex("HeroFace");
		dialogue.personaje2Texture = Tex("SorcererFace");
		return dialogue;
	}

	static Material Mat (string name) {
		// Every call makes a new object, so two calls with the same name give two materials that
		// compare unequal.
		return new Material { name = name };
	}

	static Texture2D Tex (string name) {
		return new Texture2D { name = name };
	}

	/// <summary>What the last OnGUI pass showed: the labels without their markup, and the textures.</summary>
	public static string Screen () {
		// Markup is removed before joining. For example, "<b>Hi</b>" next to the Stick and
		// AttackButton textures gives "Hi [Stick, AttackButton]".
		return string.Join(" | ", GUI.labels.Select(l => Regex.Replace(l, "<[^>]*>", "").Trim()))
			+ " [" + string.Join(", ", GUI.textures.Select(t => t.name)) + "]";
	}
}

/// <summary>
/// The player's input, as the host gives it: frames of play, touches, and contacts.
/// </summary>
public static class Play {

	/// <summary>
	/// A 0.02 s step is 50 frames per simulated second.
	/// </summary>
	public const float Step = 0.02f;

	public static void Frames (float seconds, float step = Step) {
		// The frame count is rounded, so 0.06 / 0.02 gives 3 even if the float division lands just
		// under 3, and any span under half a step gives 0 frames.
		for (int i = 0; i < Math.Round(seconds / step); i++) {
			Host.Frame(step);
		}
	}

	/// <summary>A touch that begins at a point of the screen, given from its top left as the GUI draws.</summary>
	public static void Press (float x, float y) {
		// Touch y counts from the bottom, so the GUI y is flipped: y 400 from the top becomes 80.
		Host.Frame(Step, new Touch(new Vector2(x, UnityEngine.Screen.height - y), TouchPhase.Began));
	}

	public static void PressTransform () {
		// At 800 px wide this presses x 160, y 24 from the top.
		Press(UnityEngine.Screen.width * 0.2f, UnityEngine.Screen.width * 0.03f);
	}

	public static void PressAttack () {
		// At 800 × 480 this presses (720, 400) from the top. Throwing's button spans x 680–760 and
		// y 360–440, so the press lands inside it.
		Press(UnityEngine.Screen.width * 0.9f, UnityEngine.Screen.height - UnityEngine.Screen.width * 0.1f);
	}

	/// <summary>A touch that ends, anywhere.</summary>
	public static void Tap () {
		// Only the Ended phase matters here. The point (10, 10) hits no button.
		Host.Frame(Step, new Touch(new Vector2(10, 10), TouchPhase.Ended));
	}

	public static void Enter (GameObject who, GameObject trigger) {
		// The trigger is told first, then the object that entered. Each side receives the other's
		// collider.
		trigger.SendMessage("OnTriggerEnter", who.collider);
		who.SendMessage("OnTriggerEnter", trigger.collider);
	}

	public static void Exit (GameObject who, GameObject trigger) {
		trigger.SendMessage("OnTriggerExit", who.collider);
		who.SendMessage("OnTriggerExit", trigger.collider);
	}

	public static void Hit (GameObject who, GameObject other) {
		// Each side gets a Collision that names the other object.
		who.SendMessage("OnCollisionEnter", new Collision(other));
		other.SendMessage("OnCollisionEnter", new Collision(who));
	}
}
