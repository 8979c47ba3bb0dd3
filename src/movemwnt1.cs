using UnityEngine;

public class movemwnt1: MonoBehaviour {
	public Transform Target; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Slower than the jeep, 5 units per second, so the hunter walks up instead of driving.
		transform.position= Vector3.MoveTowards (transform.position, Target.position, 5f*Time.deltaTime); 
		transform.LookAt (Target);
	}
}
