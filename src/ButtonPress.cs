using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonPress : MonoBehaviour {
    

		// Use this for initialization
		void Start () {
		
		}

		// Update is called once per frame
		void Update () {
		
		}

		public void OnPress()
		{

        // Same build index 1 that AdMob loads at startup.
        SceneManager.LoadScene(1);
    }


}
