using UnityEngine;

public class movemwnt : MonoBehaviour {
	public Transform Target; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is 30 units per second; MoveTowards never overshoots, so the jeep stops exactly on
		// Target.
		transform.position= Vector3.MoveTowards (transform.position, Target.position,30f*Time.deltaTime); 
		transform.LookAt (Target);
	}
}
