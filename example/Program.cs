using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

// Plays the engine's part for the scripts.
public static class Program {

	public static string[] sides = { "forward", "left" };
	public static string scene;
	public static Collision floor;
	static List<CollisionEnter> falling = new ();
	static ButtonPress again;
	static ButtonClosePress close;

	// Arguments: the down side of each die (forward and left when not given), then the result
	// scene's buttons to press.
	static void Main (string[] args) {
		if (args.Length > 1) {
			sides = args;
		}
		Boot ();
		AdMob.Instance.newRequest ();
		AdMob.Instance.showAd ();
		Run (() => scene == "2");
		for (int i = 2; i < args.Length; i++) {
			Press (args[i]);
		}
		Console.WriteLine ("ads shown: " + string.Join (", ", Ad.shown));
		Console.WriteLine ("quit: " + Application.hasQuit);
	}

	// The boot scene: AdMob, with isAdActive on as in the inspector.
	public static GameObject Boot () {
		SceneManager.sceneLoaded = Load;
		GameObject boot = new GameObject ("AdMob");
		boot.AddComponent<AdMob> ().isAdActive = true;
		Frame ();
		return boot;
	}

	static void Load (string name) {
		if (name == "1") {
			floor = new Collision { gameObject = new GameObject ("Plane") { tag = "Plane" } };
			floor.gameObject.AddComponent<Collider> ();
			GameObject camera = new GameObject ("Camera");
			Die ("Cubeneww1", sides[0], camera);
			camera.AddComponent<cubeStart> ().cube2 = Die ("Cubeneww2", sides[1], camera);
		}
		if (name == "2") {
			GameObject canvas = new GameObject ("Canvas");
			again = canvas.AddComponent<ButtonPress> ();
			close = canvas.AddComponent<ButtonClosePress> ();
			Console.WriteLine ("PATH_CUBE_1 = " + PlayerPrefs.GetString ("PATH_CUBE_1") + "\nPATH_CUBE_2 = " + PlayerPrefs.GetString ("PATH_CUBE_2"));
		}
		scene = name;
		Console.WriteLine ("scene " + name);
	}

	// A die at rest on the floor with the named side down; the second waits for cubeStart.
	static GameObject Die (string name, string side, GameObject camera) {
		GameObject die = new GameObject (name);
		die.AddComponent<Renderer> ();
		die.AddComponent<AudioSource> ();
		die.AddComponent<Rigidbody> ();
		CollisionEnter script = die.AddComponent<CollisionEnter> ();
		script._camera = camera;
		script.timeEmission = 2;
		script.maxEmission = 1;
		falling.Add (script);
		Transform t = die.transform;
		t.position = new Vector3 (0, 0.5f, 0);
		Vector3 down = -t.up, x = t.right, z = t.forward;
		if (side == "forward") { t.forward = down; t.up = z; }
		if (side == "back") { t.forward = -down; t.up = -z; }
		if (side == "up") { t.up = down; t.forward = -z; }
		if (side == "right") { t.right = down; t.up = x; }
		if (side == "left") { t.right = -down; t.up = -x; }
		die.SetActive (name == "Cubeneww1");
		return die;
	}

	// A frame; then each die that has started lands on the floor.
	public static void Frame () {
		Engine.Frame ();
		foreach (CollisionEnter die in falling.FindAll (d => d.started == true)) {
			falling.Remove (die);
			Engine.Call (die, "OnCollisionEnter", floor);
		}
	}

	// Frames until done, for at most 20 seconds.
	public static void Run (Func<bool> done) {
		for (int frame = 0; frame < 1000 && done () == false; frame++) {
			Frame ();
		}
	}

	public static void Press (string button) {
		if (button == "again") again.OnPress ();
		if (button == "settings") close.OnSettingsButton ();
		if (button == "share") close.ShareTwitter ();
		if (button == "close") close.OnPress ();
	}
}
