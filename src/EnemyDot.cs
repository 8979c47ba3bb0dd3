using UnityEngine;

public class EnemyDot : MonoBehaviour 
{
	
		public Transform enemyDot;
		
		public Vector3 vec;
	
	void Start () 
	{
		
	}
		
		// Update is called once per frame
	void Update () 
	{
			// Follows enemyDot along X only and keeps its own Y and Z.
			vec.x=enemyDot.position.x;
			
			transform.position=new Vector3(vec.x,transform.position.y,transform.position.z);

	}

}
