using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh install, with the example's scenes listed by build index.
/// </summary>
public abstract class Game {

	protected Game () {
		Host.Reset();
		Scenes.Register();
		I8Get.LAN = I8Get.LAN_ING;
		AdmobScript.aTimeToShow = 0;
		AdmobScript.PRO_VERSION = false;
	}

	/// <summary>Opens the level, lets the scene's edits run, and plays its first frames.</summary>
	protected static GameObject Level (Action edit = null) {
		Application.LoadLevel(2);
		if (edit != null) {
			edit();
		}
		Play.Frames(0.04f);
		return GameObject.FindGameObjectWithTag("Player");
	}

	protected static GameObject G (string name) {
		return GameObject.Find(name);
	}

	protected static T C<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>What the game writes meanwhile.</summary>
	protected static string Output (Action play) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			play();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
