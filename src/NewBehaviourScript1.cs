/*
 * Creates a NewBehaviourScript in Start and logs the first entry of its list, the constructor's
 * string, whenever Return is pressed.
 */
using UnityEngine;
using System.Collections;

public class NewBehaviourScript1 : MonoBehaviour 
{
	
	public NewBehaviourScript newBeh ;
	int m;
	void Start () {
	
		
		newBeh = new NewBehaviourScript("Sample first entry");
		
	}
	
	void Update () 
	{
		
	    if (Input.GetKeyDown("return"))
		{

			Debug.Log(newBeh.arrayList[0]);
		
		}
	}
	
	void GetList(ArrayList arraylist)
	{
		for (int i = 0; i < m; i++) 
		{
			Debug.Log(arraylist[i].ToString());
			
		}
	}
}
