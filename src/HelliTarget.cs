/*
 * Moves toward target each frame. On the first collision it reveals the hidden enemies, starts
 * fading hellisound and sets IsFollow on hellicopter's HelliFollow.
 */
using UnityEngine;

public class HelliTarget : MonoBehaviour 
{
	public Transform target;
	public Transform enmeies;
	public float speed;
	public bool checkCol;
	
	float audio1Volume=1.0f;
	public AudioSource hellisound;
	public bool fadeOutMusicCheck;
	public Transform hellicopter;

	void Start () 
	{
		// Testing enmeies is Unity's null-or-destroyed check; enemies stay hidden until the first
		// collision.
		if(enmeies)
			enmeies.gameObject.SetActive(false);
	}
	
	void Update () 
	{	
		float step = speed * Time.deltaTime;
		// step is this frame's distance, and MoveTowards never overshoots target.
		transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		
		if(fadeOutMusicCheck)
		{
			FadeOut();
		}
		
		
	}
	
	void OnCollisionEnter(Collision col)
	{
		Debug.Log("hit");
		
			// checkCol latches, so later collisions only log.
			if(checkCol == false)
			{
				checkCol = true;
				fadeOutMusicCheck =  true;
				
				if(enmeies)
				{
				   enmeies.gameObject.SetActive(true);
				
				}
				
				if(hellicopter)
				{
				   
				   hellicopter.gameObject.GetComponent<HelliFollow>().IsFollow = true;
				   
				}
			}
		
	}
	
	void FadeOut ()
	{
  		// Volume drops by 0.2 per second from 1.0 and the fade stops once it is at or below 0.1.
  		if(audio1Volume > 0.1F)
		{  
    		audio1Volume -= 0.2F * Time.deltaTime; 
			hellisound.volume = audio1Volume;
		}
		else 
		{
		   
			fadeOutMusicCheck =  false;
			
		}
	}
	
}
