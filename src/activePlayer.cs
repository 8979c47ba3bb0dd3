/*
 * Runs a timed intro: seven seconds after start the jeep is frozen and the camera follows the
 * newly active hunter, five seconds later a message sprite shows, and clicking a dismiss-tagged
 * object hands control to the player with both guns.
 */
using UnityEngine;

public class activePlayer : MonoBehaviour {
	public GameObject player; 
	public GameObject hunter; 
	public GameObject msgsprite; 
	public GameObject Gun1; 
	public GameObject Gun2; 
	public GameObject pause; 
	public GameObject dismiss;

	RaycastHit hit;
	public Camera uicamera;


	// Use this for initialization
	void Start () {
		// Pause cannot be clicked until playerActive turns its collider back on at the end of the
		// sequence.
		pause.collider.enabled = false; 

		Invoke ("hunterActive", 7f); 

	}
	// Update is called once per frame
	void Update () {

		Ray inputray = uicamera.ScreenPointToRay (Input.mousePosition); 
		if (Input.GetMouseButtonDown (0)) {
			// Only a left click whose ray from the UI camera hits a collider tagged dismiss
			// counts.
			if(Physics.Raycast(inputray, out hit)&& hit.collider.gameObject.tag=="dismiss"){
				Invoke ("playerActive", 0.1f); 
			}
			
		} 
	}
	void hunterActive(){
		GameObject.FindWithTag ("jeep").GetComponent<movemwnt> ().enabled=false; 
		// Kinematic keeps physics from moving the jeep once its movement script is off.
		GameObject.FindWithTag ("jeep").rigidbody.isKinematic=true; 

		transform.GetComponent<SmoothFollow> ().target = hunter.transform; 
	
		hunter.SetActive (true);
		hunter.GetComponent<movemwnt1> ().enabled = true; 
		Invoke ("messageActive", 5f); 
	}
	void messageActive(){
		msgsprite.SetActive (true); 

	}
	void playerActive(){
		pause.collider.enabled = true; 
		
		msgsprite.SetActive(false); 
		player.SetActive (true); 
		Gun1.SetActive(true); 
		Gun2.SetActive(true); 
		player.GetComponent<FPSInputController> ().enabled = true; 
		
		
		
	}
}
