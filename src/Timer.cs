using UnityEngine;

/// <summary>
/// Counts its duration down in game time once started, and logs once when it runs out.
/// </summary>
public class Timer : MonoBehaviour 
{
	float timeDuration;
	float timeLeft;
	bool isRunning;

	public void SetTimeDuration(int t)
	{
		timeDuration = t;
	}

	public void Start () 
	{
		timeLeft = timeDuration;
		isRunning = true;
	}

	void Update () 
	{
		if(isRunning)
		{
			timeLeft -= Time.deltaTime;
			if(timeLeft <= 0)
			{
				isRunning = false;
				Debug.Log(name + " ran out");
			}
		}
	}
}
