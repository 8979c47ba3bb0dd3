/*
 * Fires a copy of bullet from the spawner's pose when Return is pressed, at most once per half
 * second.
 */
using UnityEngine;

public class EnemybulletShooter : MonoBehaviour 
{
	
		public Transform spawner;

		public Transform bullet;

	private float timetofire;

	// Use this for initialization
	void Start () 
	{
	timetofire=Time.time;
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown("return")&& timetofire+.5f<Time.time)
		
		{

			GameObject bulletClone=(GameObject) Instantiate(bullet.gameObject,spawner.position,spawner.rotation);
		
			  // Velocity follows this object's forward, not the spawner's, at 100 units per
			  // second; the clone needs a Rigidbody.
			  bulletClone.rigidbody.velocity=  transform.forward*100;
			timetofire=Time.time;	
			
		}
	
	}
}
