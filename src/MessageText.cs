/*
 * Types a message into TM one prefix at a time, every 0.1 seconds with a typing sound, then hides
 * TM two seconds after the last prefix.
 */
using UnityEngine;
using System.Collections;

public class MessageText : MonoBehaviour 
{
	public TextMesh TM;
	
	string [] Message ;
	
	int counter;
	public AudioClip typeWriterSound;
	
	void Start () 
	{
		//Rescue the Area from Enemy
		Message = new string [] {"R","Re","Res","Resc","Rescu","Rescue","Rescue ","Rescue t","Rescue th","Rescue the","Rescue the ","Rescue the A","Rescue the Ar","Rescue the Are","Rescue the Area","Rescue the Area ","Rescue the Area f","Rescue the Area fr","Rescue the Area fro","Rescue the Area from","Rescue the Area from ","Rescue the Area from E","Rescue the Area from En","Rescue the Area from Ene","Rescue the Area from Enem","Rescue the Area from Enemy"};
		StartCoroutine("WriteText");
	}
	
	
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Each run waits, shows Message[counter], advances counter and starts a fresh copy of itself,
	/// so the runs chain one after another. Example: the 26 prefixes take about 2.6 seconds, then
	/// one more run waits 0.1 and 2 seconds and hides TM.
	/// </summary>
	IEnumerator WriteText()
	{
		yield return new WaitForSeconds(0.1f);
		if(counter < Message.Length)
		{
			TM.text = Message[counter];
			counter ++;
			audio.PlayOneShot(typeWriterSound);
			Debug.Log("writing text");
		    StartCoroutine("WriteText");
		}
		else 
		{
			yield return new WaitForSeconds(2f);
			StopCoroutine("WriteText");
		    TM.gameObject.SetActive(false);
		} 

	}
	
	
}
