using UnityEngine;

public class CollisionDetection : MonoBehaviour {
		
	// Use this for initialization
	void Start () {

}
	
	
	
	void OnCollisionEnter(Collision collision){



		if (collision.collider.tag=="Bullet"){
			
			// Removes this object 0.8 seconds after a collider tagged "Bullet" hits it, and scores
			// the hit for the player.
			Destroy (gameObject,0.8f);
			GameObject.FindWithTag("Player").GetComponent<BulletHit>().ScoreIncrease(1);
		}
	}
}
