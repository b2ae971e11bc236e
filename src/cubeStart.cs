using UnityEngine;

public class cubeStart : MonoBehaviour {

	public bool cube2Start;
	public GameObject cube2;

	void Update () {

		// Set by the first die once it has read. The second die is not turned off again: it clears
		// cube2Start while its own coroutine still has to open the result scene.
		if (cube2Start == true) {
			cube2.SetActive (true);
		}
	}
}
