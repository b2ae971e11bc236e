using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonClosePress : MonoBehaviour {


	public AudioClip clickClip;

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	public void OnPress()
	{

		// Ignored when running in the Unity editor.
		Application.Quit ();
	}

	public void OnSettingsButton()
	{
		// Opens whichever scene is at build index 3.
		SceneManager.LoadScene (3);
	}

	public void ShareTwitter()
	{
		SceneManager.LoadScene ("share");
	}
}
