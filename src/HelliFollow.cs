/*
 * Moves this object toward target at speed units per second while isFollow is set; HelliTarget
 * switches it on through IsFollow. A collision starts fading hellisound until its volume is 0.1 or
 * below.
 */
using UnityEngine;
using System.Collections;

public class HelliFollow : MonoBehaviour 
{
	public Transform target;
	public Transform enemy;
	public Transform mySelf;
	public float speed;
	public bool isFollow = false;
	float distance;
	public bool checkCol= false;
	public bool fadeOutMusicCheck;
	public AudioSource hellisound;
	bool colCheck;
	float audio1Volume=1.0f;
	public bool IsFollow
	{
		get 
		{ 
			return isFollow; 
		}
		set 
		{ 
			isFollow = value; 
		}
	}
	void Start () 
	{
	
	
	}
	

	void Update () 
	{
		// A new coroutine starts every frame, and each one re-enables target's FPSInputController
		// after one second. From one second in, this happens every frame.
		StartCoroutine("HelliFanOff",1f);
		if(isFollow)
		{
			transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
		}
		if(fadeOutMusicCheck)
		{
			FadeOut();
		}
		
	}
	
	void OnCollisionEnter(Collision col)
	{
		if(colCheck == false)
		{
			fadeOutMusicCheck = true;
		}
	}
	
	IEnumerator HelliFanOff(float t)
	{
		yield return new WaitForSeconds(t);
		target.gameObject.GetComponent<FPSInputController>().enabled=true;
	}
	
	void FadeOut ()
	{
  		// Example: starting at 1.0 and dropping 0.2 per second, the volume reaches 0.1 after about
  		// 4.5 seconds.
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
