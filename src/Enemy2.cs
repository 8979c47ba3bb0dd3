/*
 * Drives an enemy that follows Target and damages the player on a timer. Each frame it snaps to
 * "scene" ground below it, then either chases Target at 3 units per second or, within farDist,
 * plays the attack animation, sound and spark. The shared FPSInputController.check flag forces a
 * chase until the enemy gets close. Coming within farDist starts Decrease, which calls
 * HealthReduce after 3 seconds and then rearms isHit.
 */
using UnityEngine;
using System.Collections;



public class Enemy2 : MonoBehaviour {
		public float Speed=2;
		public float farDist=4;
	
		private string animationPlay="walk";
	
	     public Transform Myself;
		
		public AudioClip[] footstepSound;
	
	bool isHit;
	
	public Vector3 targetPosition;
	
	public int timethink;
	
	public Transform Target;

	public float distanceLimit;

	private RaycastHit hit;
	
	PlayerHealthScript PHS;

	private int timeSpark;

	public bool isPlayerStationary;
	
	
	
		void Start () 
		{
		isHit=false;
		PHS=FindObjectOfType(typeof(PlayerHealthScript)) as PlayerHealthScript;
		 
		
		Myself.animation.CrossFade(animationPlay,0.3f);
	}
	
	public Transform fireSpark;
	
	public bool fireSparkCheck;
	
	public AudioClip enemyshootingSound;

	public AudioClip playerHitSound;
	
		void Update () 
	    {

		Debug.Log("value checking"+FPSInputController.check);

		Vector3 lookPoint=new Vector3(Target.position.x,transform.position.y,Target.position.z);
		
		Myself.animation.CrossFade(animationPlay,0.3f);

	
		
		if(timethink<=0)
		{
			targetPosition = new Vector3(Random.Range(-200,200), 0, Random.Range(-200,200));
			// Int Random.Range excludes its upper bound, so a new point is picked every 100 to 499
			// frames, a span that depends on frame rate.
			timethink = Random.Range(100,500);
		}
		
		else 
		{
			timethink --;
		}
		
		

		if(Physics.Raycast(transform.position,-Vector3.up,out hit,10))
		{
		
			if(hit.collider.tag=="scene")
			{
				// Snaps onto "scene" ground up to 10 units below, 0.1 above it.
				transform.position=(hit.point + (Vector3.up * 0.1f));
			}
			
		}

		
		if (FPSInputController.check == 1)
		{	
			if(CalculateDistance(transform.position, Target.position)<farDist)
			{
				// Clears the shared flag for all readers once this enemy is near, so later frames
				// take the branch below.
				FPSInputController.check=0;
			}
			
			transform.position=Vector3.MoveTowards(transform.position,Target.position,3*Time.deltaTime);

			transform.LookAt(lookPoint);
		}
			else
			{	
				if( CalculateDistance(transform.position, Target.position) >farDist)
				{
				transform.animation.Play(animationPlay);

				transform.position=Vector3.MoveTowards(transform.position,Target.position,3*Time.deltaTime);

				transform.LookAt(lookPoint);
				
		}
		else
		{	
			transform.animation.Play("4LegsClawsAttackL");
			Debug.Log("Far");
			
			// Starts the clip and spark only when the AudioSource is idle, not on every frame.
			if(!audio.isPlaying&&animation.isPlaying)
			{
				audio.clip=enemyshootingSound;
				audio.Play();
					Debug.Log("Out Side");
				
				if(fireSpark)
				{

					fireSpark.gameObject.SetActive(true);					

				}
				
				
			}
				transform.LookAt(lookPoint);
		}
		}
		
		if(CalculateDistance(transform.position,Target.position)<farDist &&!isHit)
		{
			Debug.Log("Enter in the Area");
			StartCoroutine("Decrease");
			
			// isHit blocks new Decrease runs until the current one ends; e.g. staying close for 7
			// seconds gives 2 health reductions, at 3 and 6 seconds.
			isHit=true;
		}
		
} 

			public float CalculateDistance(Vector3 position, Vector3 target)
		{
			return Vector3.Distance(position,target);
				}
		
		
				IEnumerator Decrease()
		{
		
			yield return new WaitForSeconds(3);
			PHS.HealthReduce();
					isHit=false;
		}
		
}
