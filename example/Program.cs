/*
 * Runs the game from the console as one scripted play-through. Main registers the scenes, loads
 * scene 0 and then moves simulated time forward with Play.Frames. Through Play it sends touches
 * and trigger or collision messages, and after each step it prints what the scene holds. Saved,
 * Held and Controls read PlayerPrefs, the spawned gear copies, the joystick and the last GUI pass.
 * Each Find sees only what earlier frames left alive, so reordering or dropping a step changes
 * what later steps can find.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game as Unity would: scene 0, then a level through the loading scene, with the
/// touches and contacts that a player would make, printing what the player would see.
/// </summary>
public static class Program {

	static void Say (string what) {
		// Time.time is the engine clock, printed with one decimal, not wall time.
		Console.WriteLine("[" + Time.time.ToString("F1") + " s] " + what);
	}

	static string Saved (params string[] keys) {
		// Each key holds a string, an int or a float; the other two read "" and 0.
		return string.Join(", ", keys.Select(k => {
			// Adding both reads gives the stored number: an int 3 reads 3 + 0. A stored 0 prints
			// nothing, the same as a missing key.
			float number = PlayerPrefs.GetInt(k) + PlayerPrefs.GetFloat(k);
			return k + "=" + PlayerPrefs.GetString(k) + (number != 0 ? number.ToString() : "");
		}));
	}

	static string Held () {
		string[] gear = { "Sword1", "Sword2", "Sword3", "Shield1", "Shield2", "Shield3", "Pechera", "Casco", "Falda" };
		// Unity names instantiated copies with a "(Clone)" suffix. A GameObject converts to false
		// when Find returns null, so only gear that is present is listed.
		return string.Join(", ", gear.Where(g => GameObject.Find(g + "(Clone)")));
	}

	static string Controls () {
		return "joystick " + (GameObject.Find("Joystick").GetComponent<Joystick>().enabled ? "on" : "off") + ", screen: " + Scenes.Screen();
	}

	static void Main () {
		// Register fills Host.scenes, the list that scene indices refer to, so it has to run
		// before the first load.
		Scenes.Register();
		Application.LoadLevel(0);
		// 0.1 s at the 0.02 s step is 5 frames, which lets the level-select scripts run before the
		// buttons are read.
		Play.Frames(0.1f);
		Say("Level select: " + string.Join(", ", Enumerable.Range(1, 3).Select(i => "Level" + i + " shows " + GameObject.Find("Level" + i).renderer.material)));
		FakeLoading.LoadLevel(2);
		Say("Scene " + Application.loadedLevel);
		// Printing loadedLevel before and after this single 0.02 s frame shows which scene is live
		// on each side of it.
		Play.Frames(0.02f);
		Say("Scene " + Application.loadedLevel);
		Play.Frames(0.1f);
		Say("Title: " + Scenes.Screen());
		// 9 s is Math.Round(9 / 0.02) = 450 frames.
		Play.Frames(9);
		Say("Title gone: " + Scenes.Screen());

		GameObject hero = GameObject.FindGameObjectWithTag("Player");
		Play.Enter(hero, GameObject.Find("Dialogue"));
		Play.Frames(0.2f);
		Say("Dialogue, typing: " + Controls());
		// The loop taps at most six times and stops as soon as Find no longer returns the Dialogue
		// object.
		for (int i = 0; i < 6 && GameObject.Find("Dialogue"); i++) {
			Play.Tap();
			Play.Frames(0.1f);
			Say("Tap: " + Controls());
		}

		Play.Enter(hero, GameObject.Find("CutScene"));
		GameObject video = GameObject.Find("Video");
		// Six samples taken 0.06 s (3 frames) apart follow the video over 0.36 s.
		for (int i = 0; i < 6; i++) {
			Play.Frames(0.06f);
			Say("Cut-scene shows " + video.renderer.material.mainTexture + " at " + video.transform.position + ", " + Controls());
		}
		Play.Tap();
		Play.Frames(0.1f);
		Play.Tap();
		Play.Frames(0.1f);
		Say("Memory ended: " + Controls());

		// Pechera2 shares its tag and the player.item.pechera key with Pechera (see Scenes), so
		// touching it tests a second pickup of gear that is already held.
		foreach (string item in new[] { "Sword1", "Shield1", "Sword3", "Shield2", "Pechera", "Pechera2" }) {
			Play.Enter(hero, GameObject.Find(item));
			Play.Frames(0.04f);
			Say("Touched " + item + ": holds " + Held() + "; " + Saved("player.item.attack", "player.item.attack3", "player.item.shield", "player.item.shield2", "player.stats.def", "player.increase.def"));
		}

		// This relies on the Sword3 pickup above having left a Sword3 copy in the scene.
		GameObject sword = GameObject.Find("Sword3(Clone)");
		GameObject guard = GameObject.Find("Guard1");
		Play.Hit(sword, guard);
		Say("Sword hits Guard1 without attacking: health " + guard.GetComponent<Health>().currentHealth);
		// Enemy in Scenes gives each guard 2 health, and each guard is hit twice. Health destroys
		// an object whose health is 0 or less.
		foreach (string name in new[] { "Guard1", "Guard1", "Guard2", "Guard2" }) {
			Play.PressAttack();
			Play.Hit(sword, GameObject.Find(name));
			Play.Frames(0.04f);
			Say("Attack hits " + name + ": " + (GameObject.Find(name) ? "health " + GameObject.Find(name).GetComponent<Health>().currentHealth : "dead") + ", blood " + (GameObject.Find("Blood(Clone)") ? "spilt" : "none") + ", guard door " + (GameObject.Find("GuardDoor") ? "shut" : "open"));
			// 0.5 s matches Throwing's default attackDuration, so one attack ends before the next
			// press.
			Play.Frames(0.5f);
		}
		// Multienemigos spawns a wave once every enemy of the one before is gone, and it stops
		// after oleadas (2) waves. The outer loop runs again only if the last 0.6 s wait left a
		// new zombie.
		for (int wave = 1; GameObject.Find("Zombie(Clone)"); wave++) {
			Say("Wave " + wave + " comes, wave door " + (GameObject.Find("WaveDoor") ? "shut" : "open"));
			while (GameObject.Find("Zombie(Clone)")) {
				Play.PressAttack();
				Play.Hit(sword, GameObject.Find("Zombie(Clone)"));
				Play.Frames(0.6f);
			}
		}
		Say("Waves over, wave door " + (GameObject.Find("WaveDoor") ? "shut" : "open"));

		GameObject archer = GameObject.Find("Archer");
		EnemyAIArcher ai = archer.GetComponent<EnemyAIArcher>();
		Animator animator = archer.GetComponent<Animator>();
		Func<string> archerState = () => "archer at " + archer.transform.position + ", Moving " + animator.GetBool("Moving") + ", Attacking " + animator.GetBool("Attacking") + ", patrol " + (archer.GetComponent<MoveToPoints>().enabled ? "on" : "off") + ", arrows shot " + GameObject.FindGameObjectsWithTag("Arrow").Length;
		Say("Archer patrols: " + archerState());
		Play.Frames(3);
		Say("Archer patrols: " + archerState());
		// This puts the hero 6 units from the archer, which stands at x 20, before the sight
		// trigger is told that it entered.
		hero.transform.position = new Vector3(26, 0, 0);
		// The sight child's TriggerParent records colliding and the hero as hitObject. Exit later
		// clears both.
		Play.Enter(hero, ai.sightBounds);
		Play.Frames(3);
		Say("Hero in sight: " + archerState() + ", hero at " + hero.transform.position);
		Play.Enter(hero, ai.attackBounds);
		Play.Frames(2.5f);
		Say("Hero in range: " + archerState());
		Play.Exit(hero, ai.attackBounds);
		Play.Exit(hero, ai.sightBounds);
		Play.Frames(1);
		Say("Hero gone: " + archerState());
		// Hit sends OnCollisionEnter both ways. The archer keeps the Untagged tag it got in
		// Scenes, so the hero's PlayerMove sends no BouncedOn.
		hero.transform.position = archer.transform.position + new Vector3(0, 1, 0);
		Play.Hit(hero, archer);
		Say("Hero lands on the archer: hero velocity " + hero.GetComponent<Rigidbody>().velocity);
		// Zeroing the velocity keeps the frames that follow from carrying the hero along.
		hero.GetComponent<Rigidbody>().velocity = Vector3.zero;

		Play.Enter(hero, GameObject.Find("Relic"));
		Play.Frames(0.1f);
		Say("Relic taken: goal at " + GameObject.Find("Goal").transform.position + ", magic level " + hero.GetComponent<MagicAttack>().level);

		Play.PressTransform();
		Say("Transform pressed while locked: " + hero.GetComponent<TransformarPlayer>().isTransformado());
		// The key is saved before level 2 is rebuilt, so the new hero's scripts start with it
		// already set.
		PlayerPrefs.SetString("transform.enabled", "yes");
		FakeLoading.LoadLevel(2);
		Play.Frames(0.1f);
		// The earlier hero belonged to the ended scene, so the hero is found again.
		hero = GameObject.FindGameObjectWithTag("Player");
		Say("Level again: holds " + Held() + "; pickups left: " + string.Join(", ", new[] { "Sword1", "Sword3", "Shield1", "Shield2", "Pechera", "Pechera2" }.Where(p => GameObject.Find(p))));
		Play.Frames(6);
		Func<string> looks = () => "body " + GameObject.Find("HeroBody").renderer.material + ", hair " + (GameObject.Find("HeroHair").renderer.enabled ? "shown" : "hidden") + ", sky " + GameObject.Find("MainCamera").GetComponent<Skybox>().material.GetColor("_Tint") + ", light " + GameObject.Find("Sun").light.color + ", smoke " + (GameObject.Find("Smoke(Clone)") ? "yes" : "no");
		Play.PressTransform();
		Say("Transformed: " + looks());
		Play.Frames(5);
		Say("Energy ran out: " + looks());

		Say("Playing on; " + Saved("Time.oldTimeEnlapsed"));
		// 90 s at a 0.5 s step is 180 frames. Together with the 210 s below, that makes 300 s.
		Play.Frames(90, 0.5f);
		Say("Saved time: " + Saved("Time.oldTimeEnlapsed"));
		Play.Frames(210, 0.5f);
		Say("After 5 minutes: " + Saved("Time.oldTimeEnlapsed"));
	}
}
