/*
 * Makes this object face the "Player" and step toward it while the distance lies between minRange
 * and maxRange, inclusive.
 */
using UnityEngine;

public class EnemyMovement2 : MonoBehaviour 
{
	
		Transform target;
	
		 public int maxRange;
		public int minRange;
				
		Transform myTransform;
				
		 
		void Awake()
	{
		myTransform=transform;

}
		// Use this for initialization
	void Start ()
	{
		target = GameObject.FindWithTag ("Player").transform;	
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		float distance=Vector3.Distance(myTransform.position,target.position);

		if(distance<=maxRange&&distance>=minRange)
		{
		Debug.Log("enemies close");

			
				
				transform.LookAt(target);

				// Moves 1 unit per second along the local forward that LookAt has just aligned.
				transform.Translate(Vector3.forward*Time.deltaTime);
		}




	
}

}
