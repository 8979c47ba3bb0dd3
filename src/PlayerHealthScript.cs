/*
 * Owns the static isGameOver and isGamecomplete flags that GamePlayButtons checks, and Start
 * clears both in each scene. HealthReduce shows the mission-failed dialog and buttons, disables
 * player input and spnr, destroys the enemies found last frame, sets timeScale to 0 and turns on
 * isFailedGame. After that, Update routes clicks to level selection (build index 2), restart or
 * the main menu.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour 
{
	
	public Transform[] playerhealth;
	
	int i = 8;
	
	float playerHealthCounter;
	
	GameObject [] Enemies;
	
	public GameObject dia_missionFailed ;
	
	public GameObject spnr;

	
	public Camera Cam ;
	
	private RaycastHit hit;
	
	public AudioClip buttonClick ;
	
    public static bool isGameOver;
	public static bool isGamecomplete;
	bool isFailedGame ;
	bool isDestroy;

	public GameObject button_level;
	public GameObject button_rest;
	public GameObject button_main;
	
	void Start () 
	{
		isGamecomplete = false;
		isGameOver = false;
	}


	void Update () 
	{
		// Enemies is refreshed every frame, so HealthReduce destroys the set found in the latest
		// Update.
		Enemies = GameObject.FindGameObjectsWithTag("Enemy");
	 
		if(isFailedGame)
		{
			     Ray rayFail = Cam.ScreenPointToRay(Input.mousePosition);
				 
				 // Update and Physics.Raycast do not depend on time scale, so these buttons work
				 // while the game is frozen.
				 if(Input.GetMouseButtonDown(0) && Physics.Raycast(rayFail,out hit))
		         {
			          audio.PlayOneShot(buttonClick);
						  
					      if(hit.collider.gameObject == button_level)
			               {
				               // Each button resets the global timeScale before loading, or the
				               // next scene would start frozen.
				               Time.timeScale = 1;
				               Application.LoadLevel(2);
			               }
				
				           if(hit.collider.gameObject == button_rest)
			               {
				               Time.timeScale = 1;
				               Application.LoadLevel(Application.loadedLevel);
				
			               }
			    
			               if(hit.collider.gameObject == button_main)
			               {
				
				               Time.timeScale = 1;
				               Application.LoadLevel(0);
			               }
		         }
		}
	}
	
	
	
	public void HealthReduce ()
	{
	    
	    dia_missionFailed.SetActive(true);
		
		button_level.SetActive(true);
		button_rest.SetActive(true);
		button_main.SetActive(true);
		
		isGameOver = true;
		gameObject.GetComponent<FPSInputController>().enabled =false;
		spnr.SetActive(false);
		if(isDestroy==false)
		foreach( GameObject enemy in Enemies)
		 {
	       Destroy(enemy);
         }
		isFailedGame = true;
		// Setting the time scale to 0 last freezes deltaTime-based motion, and Update keeps
		// running to serve the failure buttons.
		Time.timeScale = 0;
	}
}
