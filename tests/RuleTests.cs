using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the jobs rest on.
/// </summary>
public class RuleTests : Game {

	[Fact]
	public void I8GetGivesEnglishForAnyOtherLanguageAndThrowsOutsideTheTable () {
		// Language code 7 has no table of its own here, so getMensaje falls back to the English
		// text; LAN_ESP picks the Spanish text.
		Assert.Equal("Ingles", I8Get.getMensaje(0, 7));
		Assert.Equal("Español", I8Get.getMensaje(0, I8Get.LAN_ESP));
		// getMsg takes its index as a string; both -1 and the table length fall outside the
		// English table and throw rather than returning a default.
		Assert.Throws<IndexOutOfRangeException>(() => I8Get.getMsg("-1"));
		Assert.Throws<IndexOutOfRangeException>(() => I8Get.getMsg(I8Get.ING.Length.ToString()));
	}

	[Fact]
	public void AnEmptyTitleDrawsNothing () {
		// The title is cleared in the setup callback, and GUI.labels must stay empty, so an empty
		// title draws no label.
		Level(() => C<BaseGM>("GM").title = "");
		Assert.Empty(GUI.labels);
	}

	[Fact]
	public void PickupTiersClearEachOtherShieldsRankAndArmourIsTakenOnce () {
		GameObject hero = Level();
		// One short frame follows each pickup so that its effect is applied before the next item
		// is entered.
		foreach (string item in new[] { "Sword1", "Sword3", "Shield1", "Shield2", "Pechera", "Pechera2" }) {
			Play.Enter(hero, G(item));
			Play.Frames(0.02f);
		}
		Assert.Null(G("Sword1(Clone)"));
		Assert.NotNull(G("Sword3(Clone)"));
		// Taking Sword3 clears the Sword1 key and removes the Sword1 clone, so the sword tiers
		// replace each other.
		Assert.Equal("", PlayerPrefs.GetString("player.item.attack"));
		Assert.Equal("sword3", PlayerPrefs.GetString("player.item.attack3"));
		Assert.Null(G("Shield1(Clone)"));
		// Shield2 still replaces Shield1 on the left hand, even though it adds no defence.
		Assert.Equal(G("HandL").transform, G("Shield2(Clone)").transform.parent);
		Assert.Equal("", PlayerPrefs.GetString("player.item.shield"));
		Assert.Equal("shield2", PlayerPrefs.GetString("player.item.shield2"));
		// Shield1 (+2, rank 2), Shield2 ranks lower and adds nothing, the breastplate +2 once.
		Assert.Equal(2, PlayerPrefs.GetInt("player.increase.def"));
		Assert.Equal(4, PlayerPrefs.GetInt("player.stats.def"));
		// The second breastplate is left in the scene because armour is taken only once.
		Assert.NotNull(G("Pechera2"));
		// Shield1 again, after a reload: it ranks no higher than the best stored.
		hero = Level();
		Play.Enter(hero, G("Shield1"));
		Play.Frames(0.02f);
		Assert.Equal(4, PlayerPrefs.GetInt("player.stats.def"));
	}

	[Fact]
	public void OtherSequenceValuesUseAStepAndKeptDialoguesPlayAgain () {
		GameObject hero = Level(() => {
			// With removeOnFirstView off, the trigger stays after the dialogue, so it can be
			// entered a second time below.
			C<DialogoDetection>("Dialogue").secuencia = new[] { 1, 3, 2 };
			C<DialogoDetection>("Dialogue").removeOnFirstView = false;
		});
		Play.Enter(hero, G("Dialogue"));
		Play.Frames(0.02f);
		Play.Tap();
		Play.Tap();
		Assert.Contains("Hero says:  What? |", Scenes.Screen());
		Play.Tap();
		Assert.Contains("Sorcerer says:  o [", Scenes.Screen());
		Play.Tap();
		Play.Tap();
		Play.Frames(0.04f);
		// After the last tap and two short frames, the joystick must be enabled again, which marks
		// the end of the dialogue.
		Assert.True(C<Joystick>("Joystick").enabled);
		Play.Enter(hero, G("Dialogue"));
		Play.Frames(0.02f);
		Assert.Contains("Hero says:  W [", Scenes.Screen());
	}

	[Fact]
	public void ALockedTransformationIgnoresTouches () {
		GameObject hero = Level();
		Play.PressTransform();
		// Without the transform.enabled preference, the press does nothing and the button is not
		// drawn.
		Assert.False(hero.GetComponent<TransformarPlayer>().isTransformado());
		Assert.DoesNotContain("TransformButton", Scenes.Screen());
	}

	[Fact]
	public void TheTransformationTurnsBackWhenEnergyRunsOut () {
		PlayerPrefs.SetString("transform.enabled", "yes");
		GameObject hero = Level();
		Play.PressTransform();
		// After 1.5 seconds the hero is still transformed. Two more seconds run the energy out,
		// which turns him back and puts the "Hero" material back.
		Play.Frames(1.5f);
		Assert.True(hero.GetComponent<TransformarPlayer>().isTransformado());
		Play.Frames(2);
		Assert.False(hero.GetComponent<TransformarPlayer>().isTransformado());
		Assert.Equal("Hero", G("HeroBody").renderer.material.name);
	}

	[Fact]
	public void SavedPlayTimeBringsTheFirstAdSooner () {
		PlayerPrefs.SetFloat("Time.oldTimeEnlapsed", 120);
		Level();
		// The saved 120 counts toward the first ad, so it must come in the second run of frames
		// and not in the first.
		Assert.DoesNotContain("Interstitial", Output(() => Play.Frames(170, 0.5f)));
		Assert.Contains("Interstitial", Output(() => Play.Frames(20, 0.5f)));
	}

	[Fact]
	public void TheProBuildShowsNoAds () {
		// The pro flag is static, so this test sets it before the level loads.
		AdmobScript.PRO_VERSION = true;
		Level();
		Assert.DoesNotContain("Interstitial", Output(() => Play.Frames(400, 0.5f)));
	}

	[Fact]
	public void WithNothingToCheckTheDoorGoesAtOnce () {
		// With an empty checkObjects array there is nothing left to wait for, so the door is
		// destroyed as the level starts.
		Level(() => C<DestroyOnDestroy>("GuardLock").checkObjects = new GameObject[0]);
		Assert.Null(G("GuardDoor"));
	}

	[Fact]
	public void AFreshInstallUnlocksTheFirstLevelOnly () {
		// Scene 0 is loaded directly. With no saved progress, current.level is set to 1, and only
		// Level1 gets its own material.
		Application.LoadLevel(0);
		Play.Frames(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("current.level"));
		Assert.Equal("Level1", G("Level1").renderer.material.name);
		Assert.Equal("Locked", G("Level2").renderer.material.name);
	}

	[Fact]
	public void TheAttackButtonIgnoresTouchesWhileHiddenOrElsewhere () {
		GameObject hero = Level();
		// A press at (10, 10) falls outside the attack button and starts no attack.
		Play.Press(10, 10);
		Assert.False(hero.GetComponent<Throwing>().isAttacking());
		hero.GetComponent<Throwing>().setShowControls(false);
		Play.PressAttack();
		Assert.False(hero.GetComponent<Throwing>().isAttacking());
		Assert.DoesNotContain("AttackButton", Scenes.Screen());
	}

	[Fact]
	public void AnArcherThatDoesNotFollowTurnsToFaceAndBouncesThePlayer () {
		GameObject hero = Level(() => C<EnemyAIArcher>("Archer").dontFollow = true);
		GameObject archer = G("Archer");
		hero.transform.position = new Vector3(26, 0, 0);
		// The hero starts at x 26 and enters the archer's sight bounds. A non-following archer
		// must still turn toward +x and set Moving.
		Play.Enter(hero, archer.GetComponent<EnemyAIArcher>().sightBounds);
		Play.Frames(2);
		Assert.True(archer.transform.position.x < 20.5f);
		Assert.True((archer.transform.rotation * new Vector3(0, 0, 1)).x > 0.95f);
		Assert.True(archer.GetComponent<Animator>().GetBool("Moving"));
		// A side hit leaves the hero's velocity at zero. Only a hit from one unit above plays
		// Bounce and launches the hero upward at 16.
		Play.Hit(hero, archer);
		Assert.Equal(Vector3.zero, hero.GetComponent<Rigidbody>().velocity);
		hero.transform.position = archer.transform.position + new Vector3(0, 1, 0);
		Assert.Contains("Sound: Bounce plays at", Output(() => Play.Hit(hero, archer)));
		Assert.Equal(new Vector3(0, 16, 0), hero.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void TheLastWaveEndsTheWavesButNotItsEnemies () {
		Level();
		Multienemigos waves = C<Multienemigos>("Waves");
		Assert.False(waves.oleadaEnds());
		Assert.False(waves.allCurrentEnemysDied());
		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("Enemy")) {
			// Every object tagged Enemy is set to zero health. The last wave then reports that the
			// waves have ended, while allCurrentEnemysDied stays false.
			zombie.GetComponent<Health>().currentHealth = 0;
		}
		Play.Frames(0.04f);
		Assert.True(waves.oleadaEnds());
		Assert.False(waves.allCurrentEnemysDied());
	}

	[Fact]
	public void ASwordHitPushesAVictimThatHasARigidbody () {
		GameObject hero = Level();
		Play.Enter(hero, G("Sword1"));
		Play.Frames(0.02f);
		Play.PressAttack();
		// The sword clone's hit leaves the archer at 1 health and gives its Rigidbody an upward
		// velocity of 1.
		Play.Hit(G("Sword1(Clone)"), G("Archer"));
		Assert.Equal(1, C<Health>("Archer").currentHealth);
		Assert.Equal(new Vector3(0, 1, 0), C<Rigidbody>("Archer").velocity);
	}
}
