/*
 * A level picker with a lock dialog. Start writes 5 to PlayerPrefs "levels", reads it back as
 * unlockedLevels, and shows a lock on every Locks entry from that index on. Clicking a picture
 * loads its level if the index is below unlockedLevels and otherwise opens levelLockedDialogue.
 * While the dialog is up, pictures and Back are ignored until its first child is clicked.
 */
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour 
{
	public AudioClip sound_touch;
	private int totalLevels = 20;
	
	private RaycastHit hit;
	
	public GameObject[] LevelPictures;
	
	public GameObject levelLockedDialogue;
	
	public GameObject[] Locks;
	
	public GameObject Backbutton;
	
	public GameObject loading;
	
	private int unlockedLevels;
	
	private int selectedLevel;
	
	private bool IsShowLevelLockDialogue;
	
	void Start () 
	{
		// The value is written as 5 first, so unlockedLevels ends up 5 here.
		PlayerPrefs.SetInt("levels",5);
		if(PlayerPrefs.GetInt("levels",0) == 0)
		PlayerPrefs.SetInt("levels", 1);
		
		unlockedLevels = PlayerPrefs.GetInt("levels");
		LevelLockDisplay(unlockedLevels);
		
		
	}
	
	
	void Update () 
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	   
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
		{
			// Each picture is compared with the hit, and the dialog flag blocks picking while it
			// is shown.
			for (int i = 0; i < LevelPictures.Length; i++) 
			{
				if(hit.collider.gameObject == LevelPictures[i] && IsShowLevelLockDialogue == false)
				{		
					CheckLevelLocked(i);
			 	}
			}
			
			// levelLockedDialogue needs at least one child, and child 0 acts as its close control.
			if(hit.collider.gameObject == levelLockedDialogue.transform.GetChild(0).gameObject)
			{
				Debug.Log("dissappear");
				
				audio.PlayOneShot(sound_touch);
					
				IsShowLevelLockDialogue = false;
				levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(false);
				levelLockedDialogue.SetActive(false);
			}
			
			if(hit.collider.gameObject == Backbutton && IsShowLevelLockDialogue == false)
			{
				audio.PlayOneShot(sound_touch);
				Application.LoadLevel(Application.loadedLevel-1);
			
			}
		}

		
		
		
		
	}
	
	public void sound_click()
	{
		
		audio.PlayOneShot(sound_touch);
	
	}
	
	public void CheckLevelLocked(int levelIndex)
	{
		
	  audio.PlayOneShot(sound_touch);
	  
		// levelIndex is a zero-based index, so with 5 unlocked levels, indices 0 to 4 load.
		if(levelIndex < unlockedLevels)
		{
		   // PlayerPrefs.Save writes preferences to disk before the scene change.
		   PlayerPrefs.Save();
		   loading.SetActive(true);
	      // Level levelIndex+1 is at build index levelIndex+3: the first picture loads index 3.
	      Application.LoadLevel(levelIndex+3);
	   
		}
	    else 
	    {
	    	// The dialog, its flag and its close child are switched on together, and the close
	    	// handler above switches all three off.
	    	levelLockedDialogue.SetActive(true);
			IsShowLevelLockDialogue = true;
		    levelLockedDialogue.transform.GetChild(0).gameObject.SetActive(true);
	    }
	}
	
	public void LevelLockDisplay(int firstLocked)
	{
		
		// Example: with firstLocked 5 and eight Locks, entries 5 to 7 are shown, and earlier locks
		// keep their scene state.
		for (int i = firstLocked; i < Locks.Length; i++) 
		{
			Locks[i].SetActive(true);
			
		}
	
	}
}
