/*
 * Each test boots the game through Program, steps frames with Program.Run, Program.Frame or
 * Engine.Frame, then checks what the scripts left behind: PlayerPrefs keys, Ad.shown,
 * Program.scene and the components of objects found by name. Engine.objects, PlayerPrefs,
 * Time.time, Ad.shown and Program's fields are static and outlive each test, so a test resets the
 * values it asserts on before acting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;
using Xunit;

// The stand-in's state is shared: the tests stay in one class.
public class Tests {

	static GameObject Find (string name) { return Engine.objects.Find (o => o.name == name); }

	static string Saved (string key) { return PlayerPrefs.GetString (key); }

	[Fact]
	public void StartKeepsAdMobAndLoadsTheDice () {
		// Cleared first so the assertion below proves that Boot itself loaded scene 1, not an
		// earlier test.
		Program.scene = null;
		GameObject boot = Program.Boot ();
		Assert.Same (boot.GetComponent<AdMob> (), AdMob.Instance);
		Assert.Contains (boot, Engine.objects);
		Assert.Equal ("1", Program.scene);
	}

	[Fact]
	public void AdsShowOnlyWhenActive () {
		AdMob ads = Program.Boot ().GetComponent<AdMob> ();
		ads.isAdActive = false;
		Ad.shown.Clear ();
		ads.newRequest ();
		Assert.False (ads.interstitial.IsLoaded ());
		ads.interstitial.LoadAd (new AdRequest.Builder ().Build ());
		ads.isAdActive = true;
		ads.showAd ();
		ads.newRequest ();
		// Ad.shown records class names in show order, so this fixes both how many ads the three
		// calls show and their order.
		Assert.Equal (new[] { "InterstitialAd", "BannerView", "BannerView", "InterstitialAd", "BannerView" }, Ad.shown);
	}

	[Fact]
	public void EachDieSavesItsSideDownAndTheResultOpensTwoSecondsLater () {
		// "down" matches none of the side names in Program.Die, so the first die keeps its
		// starting orientation.
		Program.sides = new[] { "down", "left" };
		PlayerPrefs.SetString ("PATH_CUBE_1", "");
		PlayerPrefs.SetString ("PATH_CUBE_2", "");
		Program.Boot ();
		Program.Run (() => Saved ("PATH_CUBE_1") != "");
		Assert.Equal ("2.", Saved ("PATH_CUBE_1"));
		Assert.True (Find ("Cubeneww1").GetComponent<Renderer> ().material.colors["_EmissionColor"].r > 0);
		Program.Run (() => Saved ("PATH_CUBE_2") != "");
		Assert.Equal ("3.", Saved ("PATH_CUBE_2"));
		float saved = Time.time;
		Program.Run (() => Program.scene == "2");
		// Each frame adds 0.02 seconds, so the two-second wait is about 100 frames; the range
		// allows for drift in the summed float steps and a frame of lag.
		Assert.InRange (Time.time - saved, 1.99f, 2.05f);
	}

	[Fact]
	public void ResultButtonsOpenTheirScenesOrQuit () {
		Program.Boot ();
		SceneManager.LoadScene (2);
		Program.Press ("again");
		Assert.Equal ("1", Program.scene);
		Program.Press ("settings");
		Assert.Equal ("3", Program.scene);
		Program.Press ("share");
		Assert.Equal ("share", Program.scene);
		Program.Press ("close");
		Assert.True (Application.hasQuit);
	}

	[Fact]
	public void AHitPlaysTheSoundOnlyWithAudioOn () {
		foreach (int audio in new[] { 0, 1 }) {
			PlayerPrefs.SetInt ("audio", audio);
			Program.Boot ();
			// Boot's frame leaves the first die unstarted; this frame starts it and sends it the
			// floor collision, so a played sound is still inside its half second.
			Program.Frame ();
			Assert.Equal (audio == 1, Find ("Cubeneww1").GetComponent<AudioSource> ().isPlaying);
		}
	}

	[Fact]
	public void ADieReadsOnlyOnThePlaneAndKeepsOneWhenNoRayMeetsIt () {
		PlayerPrefs.SetString ("PATH_CUBE_1", "");
		Program.Boot ();
		CollisionEnter die = Find ("Cubeneww1").GetComponent<CollisionEnter> ();
		// Engine.Frame sends no collisions, so these four seconds pass with the first die started
		// but never landed.
		for (int frame = 0; frame < 200; frame++) {
			Engine.Frame ();
		}
		Program.Frame ();
		// Leaving the plane right after landing must stop the read, so nothing is saved on the
		// next frame.
		Engine.Call (die, "OnCollisionExit", Program.floor);
		Program.Frame ();
		Assert.Equal ("", Saved ("PATH_CUBE_1"));
		Engine.Call (die, "OnCollisionEnter", Program.floor);
		die.transform.position = new Vector3 (0, 2, 0);
		Program.Frame ();
		Assert.Equal ("1.", Saved ("PATH_CUBE_1"));
	}
}
