/*
 * Lets the player page through the Guns array with left and right arrows, one gun active at a
 * time, and buy or select the gun shown. Unlock state lives in PlayerPrefs keys "Gun"+index. Each
 * frame it is read to toggle the Locked marker and buy button and to set the static
 * IscurrentGunLocked, which gates Select. Select loads the next build index, Back loads index 0,
 * and Android Escape loads the previous index.
 */
using UnityEngine;

public class GunSelection : MonoBehaviour 
{
	
	
	public TextMesh txTotalSocre;
	
	public GameObject Locked;
	
	public GameObject[] Guns;
	
	private int Currentindex;
	public static bool IscurrentGunLocked;
	private int Totalscore;
	private int[] gunPoints;
	private int shownGun;
	
	public GameObject right;
	public GameObject left;
	private RaycastHit hit;
	public GameObject Select;
	public GameObject buyButton;
	public GameObject backButton;
	public AudioClip buttonClick ;
	void Start () 
	{
	
		Time.timeScale = 1;
		txTotalSocre.text = "Total Score = "+ PlayerPrefs.GetInt("Score").ToString();
		Totalscore = PlayerPrefs.GetInt("Score");
		gunPoints = new int[]{0, 50};
		
		// The loop starts at 1, so only Guns[0] stays visible, matching Currentindex 0.
		for (int i = 1; i < Guns.Length; i++) 
		{
			Guns[i].SetActive(false);
		
		}
		
		
		
		IscurrentGunLocked = false;
		Currentindex = 0;

		// shownGun is 0 here, so "Gun0" is always stored as unlocked.
		PlayerPrefs.SetInt("Gun"+shownGun,1);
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
		
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
		{
			audio.PlayOneShot(buttonClick);
			// Left moves only while Currentindex > 0 and right only while it is below
			// Guns.Length-1, which keeps the index inside the array. Each step hides the old gun
			// before showing the new one.
			if(hit.collider.gameObject == left && Currentindex > 0)
			{
				// "Gun Pass" records the last direction: 0 after left, 1 after right.
				PlayerPrefs.SetInt("Gun Pass",0);
				
				Guns[Currentindex].SetActive(false);
				Currentindex--;
				
				Guns[Currentindex].SetActive(true);
				shownGun = Currentindex;
				
			}
			
			if(hit.collider.gameObject == right && Currentindex < Guns.Length-1)
			{
				PlayerPrefs.SetInt("Gun Pass",1);
				Guns[Currentindex].SetActive(false);
				
				Currentindex++;
				Guns[Currentindex].SetActive(true);
				
				if(Currentindex>0)
				{
					
					shownGun = Currentindex;
				}
				
			}

			// Select is ignored while the shown gun is locked.
			if(hit.collider.gameObject == Select && IscurrentGunLocked ==  false)
			{
				
				Application.LoadLevel(Application.loadedLevel+1);
				
			}
			
			
			
			if(hit.collider.gameObject == buyButton) {CheckLocked(shownGun); Debug.Log(shownGun);}
			
			if(hit.collider.gameObject == backButton) Application.LoadLevel(0);
			
		}
		
			// Lock state is read from PlayerPrefs "Gun"+shownGun every frame, so a purchase shows on
			// the next frame.
			if(PlayerPrefs.GetInt("Gun"+shownGun) == 1)
			{
				Locked.SetActive(false);
				buyButton.SetActive(false);
				IscurrentGunLocked = false;
			}
			else
			{
				IscurrentGunLocked = true;
				buyButton.SetActive(true);
				Locked.SetActive(true);
			}
	}
	
	private void CheckLocked(int current)
	{
		// Example: with LevelOpen 4 and shownGun 1, "Gun1" is stored as 1 and unlocks on the next
		// frame. With LevelOpen 3 or less, the gun stays locked.
		if(PlayerPrefs.GetInt("LevelOpen") > 3)
		{
			Debug.Log("here");
			IscurrentGunLocked = false;
			PlayerPrefs.SetInt("Gun"+shownGun,1);
		}
		else IscurrentGunLocked = true;
		
	}
}
