/*
 * Shows the level menu. PlayerPrefs "LevelOpen" decides how many level buttons get their colliders
 * enabled and their lock sprites hidden. A click is routed by collider name to a scene offset from
 * the current build index. Awake normalises LevelOpen before Start calls MoPubAds.showAd.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelection : MonoBehaviour 
{

	public bool check = false;
	RaycastHit hit;
	
	public GameObject[] levels;
	
	int levelOpen;
	
	public GameObject[]  locks; 
	 
	 public AudioClip bsound;
	
	
	static Dictionary<string,int> bb;
	void Awake()
	{
		
	    Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	    
		// A missing key reads as 0, so first run opens one level. A value of 6 is clamped to 5,
		// the number of level cases below.
		if(PlayerPrefs.GetInt("LevelOpen") == 0 ) 
			PlayerPrefs.SetInt("LevelOpen", 1);
		if(PlayerPrefs.GetInt("LevelOpen") == 6 ) 
			PlayerPrefs.SetInt("LevelOpen", 5);
		 levelOpen = PlayerPrefs.GetInt("LevelOpen");
		 
		 
	}
	 void Start()
	 {
	     MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
	 }
	
	// Update is called once per frame
	void Update () 
	{
		
		//for android	
	  if(Input.GetKeyUp(KeyCode.Escape))
        {
            
            if(Application.platform == RuntimePlatform.Android)
                Application.LoadLevel(Application.loadedLevel-1);
        }
		
		
		
		// levels and locks need at least levelOpen entries. Example: with levelOpen 3, entries 0
		// to 2 become clickable and unlocked, and this is reapplied every frame.
		for (int i = 0; i < levelOpen; i++) 
		{
			levels[i].GetComponent<BoxCollider>().enabled= true;
			locks[i].GetComponent<SpriteRenderer>().enabled = false;
			
		}
		
		
		
		
		// The raycast runs every frame but acts only on a click.
		check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit);
		
		if(check && Input.GetMouseButtonDown(0))
		{
			
			// Level n loads build index loadedLevel+n, so the levels must follow this scene in
			// build order, and "Back" loads the one before. Any other name does nothing.
			switch(hit.collider.name)
			{
				case "1":
				   audio.PlayOneShot(bsound);
					Application.LoadLevel(Application.loadedLevel+1);
					break;
				case "2":
				    audio.PlayOneShot(bsound);
					Application.LoadLevel(Application.loadedLevel+2);
					break;
				case "3":
				    audio.PlayOneShot(bsound);
					Application.LoadLevel(Application.loadedLevel+3);
					break;
				case "4":
				    audio.PlayOneShot(bsound);
					Application.LoadLevel(Application.loadedLevel+4);
					break;
				case "5":
				    audio.PlayOneShot(bsound);
					Application.LoadLevel(Application.loadedLevel+5);
					break;
				case "Back":
				    audio.PlayOneShot(bsound);
					Application.LoadLevel(Application.loadedLevel-1);
					break;
			}
		}
		
		
		
		

		
	}
	
	
}
