using UnityEngine;

public class GamePlayScript : MonoBehaviour 
{
	GameObject timer;
	Timer t;

	// Use this for initialization
	void Start () 
	{
	
		// The timer object is kept inactive; gametime clones it, activates the clone and gives it
		// a duration of 12.
		timer = new GameObject("timerForgame");
		t = timer.AddComponent<Timer>();
		timer.SetActive(false);
		gametime(12);

		t.Start();
	}
	

	void Update () 
	{ 
	}

	// This is the main Timer function =) 
	    Timer gametime(int duration) 
        {
		// We instantiate our timer 
            GameObject go = (GameObject)Instantiate(timer, Vector3.zero, Quaternion.identity);
            go.SetActive(true);
            Timer newTimer = go.GetComponent<Timer>();
            newTimer.SetTimeDuration(duration);
            return newTimer;


        }


}
