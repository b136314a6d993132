using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each of the game's jobs, played through the example's scenes.
/// </summary>
public class JobTests : Game {

	/// <summary>
	/// Where the video object rests when no cut-scene plays; the cut-scene test loops until it
	/// returns here.
	/// </summary>
	static readonly Vector3 parked = new Vector3(-1000, -1000, 0);

	[Fact]
	public void TitleShowsThenShrinksAway () {
		Level();
		Assert.Contains("<size=50> <color=orange><b>Level 1- The Hero Awake</b></color></size>", GUI.labels);
		Play.Frames(4.5f);
		Assert.Contains("Level 1- The Hero Awake", Scenes.Screen());
		// After 4.5 s the title is still drawn but no longer at size 50; by 9.5 s nothing is
		// drawn.
		Assert.DoesNotContain(GUI.labels, l => l.StartsWith("<size=50>"));
		Play.Frames(5);
		Assert.Empty(GUI.labels);
	}

	[Fact]
	public void NumbersReadTheTableOfTheLanguage () {
		Assert.Equal("Level 1- The Hero Awake", I8Get.getMsg("72"));
		I8Get.LAN = I8Get.LAN_ESP;
		Assert.Equal("Nivel 1- El Heroe Despierta", I8Get.getMsg("72"));
		Assert.Equal("Who are you?", I8Get.getMsg("Who are you?"));
		// Each message number needs a line in both tables.
		Assert.Equal(I8Get.ESP.Length, I8Get.ING.Length);
	}

	[Fact]
	public void DialogueTypesItsLinesInTurnWithTheControlsOff () {
		GameObject hero = Level();
		Play.Enter(hero, G("Dialogue"));
		Play.Frames(0.1f);
		Assert.False(C<Joystick>("Joystick").enabled);
		Assert.Single(GUI.windows);
		// After 0.1 s only "W" is typed; the " [" that follows opens Screen's texture list.
		Assert.Contains("Hero says:  W [", Scenes.Screen());
		Assert.Contains("HeroFace", Scenes.Screen());
		Assert.DoesNotContain("AttackButton", Scenes.Screen());
		// Each tap either finishes the line being typed or starts the next one.
		string[] lines = { "Hero says:  What?", "Sorcerer says:  o [", "Sorcerer says:  oh but if it's you!", "Hero says:  W [", "Hero says:  Who are you?" };
		foreach (string line in lines) {
			Play.Tap();
			Assert.Contains(line, Scenes.Screen());
		}
		// The sixth tap closes the dialogue; the controls return within 0.04 s, and the trigger,
		// seen once, is removed.
		Play.Tap();
		Play.Frames(0.04f);
		Assert.True(C<Joystick>("Joystick").enabled);
		Assert.Contains("AttackButton", Scenes.Screen());
		Assert.Null(G("Dialogue"));
	}

	[Fact]
	public void CutScenePlaysItsFramesThenStartsTheDialogue () {
		GameObject hero = Level();
		GameObject video = G("Video");
		Assert.Equal(parked, video.transform.position);
		Play.Enter(hero, G("CutScene"));
		List<string> shown = new List<string>();
		float start = Time.time;
		do {
			Play.Frames(Play.Step);
			Assert.False(C<Joystick>("Joystick").enabled);
			if (!shown.Contains(video.renderer.material.mainTexture.name)) {
				shown.Add(video.renderer.material.mainTexture.name);
			}
		} while (video.transform.position != parked);
		Assert.Equal(new[] { "frame0", "frame1", "frame2", "frame3", "frame4" }, shown);
		// Five frames mean at least four changes of 0.04 s each.
		Assert.True(Time.time - start >= 4 * 0.04f);
		Assert.Null(G("CutScene"));
		Play.Frames(0.1f);
		Assert.Contains("Sorcerer says:", Scenes.Screen());
		Play.Tap();
		Play.Tap();
		Play.Frames(0.04f);
		Assert.True(C<Joystick>("Joystick").enabled);
	}

	[Fact]
	public void LevelsPastTheSavedProgressShowLocked () {
		PlayerPrefs.SetInt("current.level", 2);
		Application.LoadLevel(0);
		Play.Frames(0.02f);
		Assert.Equal("Level1", G("Level1").renderer.material.name);
		Assert.Equal("Level2", G("Level2").renderer.material.name);
		Assert.Equal("Locked", G("Level3").renderer.material.name);
	}

	[Fact]
	public void LoadingPassesThroughToTheLevel () {
		Application.LoadLevel(0);
		FakeLoading.LoadLevel(2);
		// The loading scene stays until a frame runs.
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(G("Loading"));
		Play.Frames(0.02f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
	}

	[Fact]
	public void PickedGearGoesOnItsBoneAndComesBack () {
		GameObject hero = Level();
		Play.Enter(hero, G("Sword1"));
		Play.Enter(hero, G("Pechera"));
		Play.Frames(0.02f);
		Assert.Null(G("Sword1"));
		Assert.Equal(G("HandR").transform, G("Sword1(Clone)").transform.parent);
		Assert.Equal(9, G("Sword1(Clone)").layer);
		Assert.Equal("sword", PlayerPrefs.GetString("player.item.attack"));
		// The breastplate adds 2 to defence.
		Assert.Equal(2, PlayerPrefs.GetInt("player.stats.def"));
		// Loading again restores worn gear from the saved keys, and worn gear has its collider
		// off.
		Level();
		Assert.Equal(G("HandR").transform, G("Sword1(Clone)").transform.parent);
		Assert.Equal(G("Chest").transform, G("Pechera(Clone)").transform.parent);
		Assert.False(G("Pechera(Clone)").collider.enabled);
	}

	[Fact]
	public void CollectedItemsStayGone () {
		PlayerPrefs.SetString("player.item.attack", "sword");
		Level();
		Assert.Null(G("Sword1"));
		// Only "player.item.attack" was stored, so Sword3, with its own key, stays.
		Assert.NotNull(G("Sword3"));
		Assert.NotNull(G("Sword1(Clone)"));
	}

	[Fact]
	public void SwordHurtsEnemiesOnlyWhileAttacking () {
		GameObject hero = Level();
		Play.Enter(hero, G("Sword1"));
		Play.Frames(0.02f);
		GameObject sword = G("Sword1(Clone)");
		Play.Hit(sword, G("Guard1"));
		// Not attacking, so the hit does no damage.
		Assert.Equal(2, C<Health>("Guard1").currentHealth);
		Play.PressAttack();
		Assert.True(hero.GetComponent<Throwing>().isAttacking());
		Play.Hit(sword, G("Guard1"));
		Assert.Equal(1, C<Health>("Guard1").currentHealth);
		Assert.NotNull(G("Blood(Clone)"));
		Play.Hit(sword, G("Guard1"));
		Play.Frames(0.04f);
		// The second hit brings health to 0, and the guard is removed within two frames.
		Assert.Null(G("Guard1"));
		Play.Frames(0.5f);
		Assert.False(hero.GetComponent<Throwing>().isAttacking());
	}

	[Fact]
	public void ArcherChasesShootsAndPatrols () {
		GameObject hero = Level();
		GameObject archer = G("Archer");
		EnemyAIArcher ai = archer.GetComponent<EnemyAIArcher>();
		Animator animator = archer.GetComponent<Animator>();
		Assert.Equal("Enemy", archer.tag);
		Play.Frames(1);
		// The patrol heads for +6 first.
		Assert.True(archer.transform.position.z > 0.5f);
		hero.transform.position = new Vector3(26, 0, 0);
		Play.Enter(hero, ai.sightBounds);
		Play.Frames(4);
		// Chasing stops within chaseStopDistance; Moving stays true while the archer stands.
		Assert.True((archer.transform.position - hero.transform.position).magnitude <= ai.chaseStopDistance);
		Assert.True(archer.GetComponent<Rigidbody>().velocity.magnitude < 0.1f);
		Assert.True(animator.GetBool("Moving"));
		Assert.False(ai.moveToPointsScript.enabled);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Arrow"));
		Play.Enter(hero, ai.attackBounds);
		Play.Frames(2.5f);
		Assert.True(animator.GetBool("Attacking"));
		// Three arrows in 2.5 s in range.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Arrow").Length);
		Play.Exit(hero, ai.attackBounds);
		Play.Exit(hero, ai.sightBounds);
		Play.Frames(0.1f);
		Assert.False(animator.GetBool("Moving"));
		Assert.False(animator.GetBool("Attacking"));
		Assert.True(ai.moveToPointsScript.enabled);
	}

	[Fact]
	public void GuardDoorOpensOnceTheGuardsAreDead () {
		Level();
		// Health 0 alone is enough; the door stays while Guard2 lives.
		C<Health>("Guard1").currentHealth = 0;
		Play.Frames(0.04f);
		Assert.NotNull(G("GuardDoor"));
		C<Health>("Guard2").currentHealth = 0;
		Play.Frames(0.04f);
		Assert.Null(G("GuardDoor"));
	}

	[Fact]
	public void WaveDoorOpensOnceTheWavesAreOver () {
		Level();
		for (int wave = 0; wave < 2; wave++) {
			Assert.NotNull(G("WaveDoor"));
			GameObject[] zombies = GameObject.FindGameObjectsWithTag("Enemy");
			// Each wave brings two zombies, tagged Enemy.
			Assert.Equal(2, System.Array.FindAll(zombies, z => z.name == "Zombie(Clone)").Length);
			foreach (GameObject zombie in zombies) {
				zombie.GetComponent<Health>().currentHealth = 0;
			}
			Play.Frames(0.06f);
		}
		Assert.Null(G("Zombie(Clone)"));
		Assert.Null(G("WaveDoor"));
	}

	[Fact]
	public void RelicMovesTheGoal () {
		GameObject hero = Level();
		Play.Enter(hero, G("Relic"));
		Play.Frames(0.04f);
		Assert.Equal(new Vector3(10, 3, 20), G("Goal").transform.position);
		Assert.Null(G("Relic"));
	}

	[Fact]
	public void RelicRaisesTheMagicOnce () {
		GameObject hero = Level();
		Play.Frames(0.1f);
		Assert.Equal(1, hero.GetComponent<MagicAttack>().level);
		Play.Enter(hero, G("Relic"));
		Play.Frames(0.1f);
		Assert.Equal(2, hero.GetComponent<MagicAttack>().level);
		hero.GetComponent<MagicAttack>().setLevel(1);
		Play.Frames(0.1f);
		// The relic raises the level only once; setting it back is not undone.
		Assert.Equal(1, hero.GetComponent<MagicAttack>().level);
	}

	[Fact]
	public void TransformationTogglesTheHerosLook () {
		PlayerPrefs.SetString("transform.enabled", "yes");
		Level();
		Play.Frames(0.04f);
		Assert.Contains("TransformButton", Scenes.Screen());
		Play.PressTransform();
		Assert.Equal("Skull", G("HeroBody").renderer.material.name);
		Assert.False(G("HeroHair").renderer.enabled);
		Assert.Equal(Color.red.ToString(), C<Skybox>("MainCamera").material.GetColor("_Tint").ToString());
		Assert.Equal(new Color(1, 0.5529412f, 0.2509804f, 0.3921569f).ToString(), G("Sun").light.color.ToString());
		Assert.NotNull(G("Smoke(Clone)"));
		Play.PressTransform();
		Assert.Equal("Hero", G("HeroBody").renderer.material.name);
		Assert.True(G("HeroHair").renderer.enabled);
		Assert.Equal(new Color(0.4745098f, 0.4745098f, 0.4745098f, 1).ToString(), C<Skybox>("MainCamera").material.GetColor("_Tint").ToString());
		Assert.Equal(new Color(1, 0.9803922f, 0.8039216f, 0.3921569f).ToString(), G("Sun").light.color.ToString());
	}

	[Fact]
	public void InterstitialShowsAfterFiveMinutesOfPlay () {
		Level();
		string output = Output(() => Play.Frames(250, 0.5f));
		Assert.DoesNotContain("Interstitial", output);
		// Saved in 30 s steps: 250 s of play saves 240, and the ad waits for 300.
		Assert.Equal(240f, PlayerPrefs.GetFloat("Time.oldTimeEnlapsed"));
		output = Output(() => Play.Frames(60, 0.5f));
		Assert.Contains("Interstitial ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX shows", output);
		// Reset when the ad came, then the 30 s step of the same frame.
		Assert.Equal(30f, PlayerPrefs.GetFloat("Time.oldTimeEnlapsed"));
		// The level loads again in the same run: the next ad still comes 300 s after the last.
		Play.Frames(60, 0.5f);
		Level();
		// 60 s before the reload plus 200 after is 260, so no ad; 40 more make 300.
		Assert.DoesNotContain("Interstitial", Output(() => Play.Frames(200, 0.5f)));
		Assert.Contains("Interstitial", Output(() => Play.Frames(40, 0.5f)));
	}
}
