using UnityEngine;

public class LanguageSettings {

	public static LanguageSettings Instance = new LanguageSettings ();

	// The saved audio setting: 1 means sound on, and sound is on until a setting is saved.
	public int getAudio () {
		return PlayerPrefs.GetInt ("audio", 1);
	}
}
