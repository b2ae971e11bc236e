/*
 * Tracks this physics cube's contact with objects tagged Plane and plays its sound on collisions.
 * While the cube rests on a Plane, it brightens the red emission of its material. Once the timer
 * passes three seconds, six short raycasts choose a face label, which is saved to PlayerPrefs
 * under a key picked by the object's name. The first cube's save enables the second through
 * cubeStart, and the second's save loads scene 2 after two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class CollisionEnter : MonoBehaviour {

	private Vector3 stop;
	private bool onPlane;
	private float timer;
	public GameObject _camera;
	public GameObject fp;

	private Renderer rend;
	private Material mat;
	public float timeEmission;
	public float lerpEmission = 0.0001f;
	public float maxEmission;
	private int _audio = 1;

	void Awake()
	{
		
		rend = GetComponent<Renderer> ();

		// Reading Renderer.material gives this object its own material instance, so emission
		// changes do not affect other objects.
		mat = rend.material;
	}

	void Start()
	{
		stop = new Vector3 (0f,0f,0f);	

		// The collision sound plays only when this returns 1.
		_audio = LanguageSettings.Instance.getAudio ();
		
	}

	void OnCollisionEnter(Collision collisionInfo)
	{
		
		// onPlane stays true only while touching an object tagged Plane.
		if (collisionInfo.gameObject.tag == "Plane") {
			onPlane = true;
		}
		if (GetComponent<AudioSource>().isPlaying == false && _audio == 1) {
			
			
			GetComponent<AudioSource> ().Play ();
		}
	}
	void OnCollisionExit(Collision collisionInfo)
	{
		
		if (collisionInfo.gameObject.tag == "Plane") {
			onPlane = false;
		}
	}


	void Update () {

		// Reset only after a reading, so the first reading needs more than three seconds since the
		// first frame.
		timer += Time.deltaTime;
		Ray DirectionForward = new Ray (this.transform.position, this.transform.forward);
		Ray DirectionBack =  new Ray (this.transform.position, -this.transform.forward);
		Ray DirectionUp = new Ray (this.transform.position, this.transform.up);
		Ray DirectionDown = new Ray (this.transform.position, -this.transform.up);
		Ray DirectionLeft = new Ray (this.transform.position, -this.transform.right);
		Ray DirectionRight = new Ray (this.transform.position, this.transform.right);

		// Velocity must equal zero exactly, so a new emission coroutine starts on every frame the
		// cube stays at rest.
		if (onPlane == true && GetComponent<Rigidbody>().velocity == stop) 
		{	
		StartCoroutine (EmissionCoroutine ());

		}
			if (onPlane == true && GetComponent<Rigidbody>().velocity == stop && timer > 3f) {
			timer = 0f;
				RaycastHit hitFace;	// CREATE THE VARIABLE TO USE
					string number = "1.";
				
				// Each ray reaches 0.8 units, and a later hit overwrites an earlier one. If both
				// the down and left rays hit a Plane, the result is "3.", and if no ray hits, it
				// stays "1.".
				if (Physics.Raycast (DirectionForward, out hitFace, 0.8f)) {
						if (hitFace.collider.gameObject.tag == "Plane") {
						number = "6.";
					}
				}
				if (Physics.Raycast (DirectionBack, out hitFace, 0.8f)) {
						if (hitFace.collider.gameObject.tag == "Plane") {
						number = "1.";
					}
				}
				if (Physics.Raycast (DirectionUp, out hitFace, 0.8f)) {
						if (hitFace.collider.gameObject.tag == "Plane") {
						number = "5.";
					}
				}

				if (Physics.Raycast (DirectionDown, out hitFace, 0.8f)) {
						if (hitFace.collider.gameObject.tag == "Plane") {
						number = "2.";
					}
				}
				if (Physics.Raycast (DirectionRight, out hitFace, 0.8f)) {
						if (hitFace.collider.gameObject.tag == "Plane") {
						number = "4.";
					}
				}
				if (Physics.Raycast (DirectionLeft, out hitFace, 0.8f)) {
						if (hitFace.collider.gameObject.tag == "Plane") {
						number = "3.";
					}
				}

				if (this.name == "Cubeneww1") {
					_camera.GetComponent<cubeStart> ().cube2Start = true;//TURN ON THE CUBE2

					PlayerPrefs.SetString ("PATH_CUBE_1", number);
				}

				if (this.name == "Cubeneww2") {

					PlayerPrefs.SetString ("PATH_CUBE_2", number);
					_camera.GetComponent<cubeStart> ().cube2Start = false;

					StartCoroutine (TimerCoroutine ());
				
				}
		}

	}
	IEnumerator TimerCoroutine()
	{
		yield return new WaitForSeconds (2);

		SceneManager.LoadScene (2);
		
	}
		IEnumerator EmissionCoroutine()
	{
			// Moves the value a fraction timeEmission*deltaTime toward maxEmission. For example,
			// 0.0001 moved toward 1 with a fraction of 0.02 gives about 0.0201.
			lerpEmission = Mathf.Lerp (lerpEmission, maxEmission, timeEmission * Time.deltaTime);

			Color baseColor = Color.red; //Replace this with whatever you want for your base color at emission level '1'
			Color finalColor = baseColor * Mathf.LinearToGammaSpace(lerpEmission); 
			mat.SetColor("_EmissionColor", finalColor);

		yield return new WaitForSeconds(0.03f);
		
	}	
}
