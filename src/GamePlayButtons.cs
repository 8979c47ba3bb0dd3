/*
 * Handles clicks during gameplay. Each frame, while PlayerHealthScript reports neither completion
 * nor game over, a left click is raycast from Cam and the hit object is compared with the pause,
 * resume, restart and main-menu buttons. Pausing sets Time.timeScale to 0, mutes AudioListener and
 * disables the player's FPSInputController, and resuming undoes each of these. The public static
 * isGamePaused is set here on every pause and resume.
 */
using UnityEngine;

public class GamePlayButtons : MonoBehaviour 
{
	private RaycastHit hit;

	public GameObject pauseButton;
	public AudioClip buttonClick;
	public Camera Cam;

	public GameObject dia_pause;
	public GameObject dia_missionfailed;
	public GameObject dia_missioncomp;
	public GameObject button_res;
	public GameObject button_rest;
	public GameObject button_main;
	GameObject myplayer;
	public static bool isGamePaused;
	public static bool ads = false;
	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.hideBanner();

	}
	void Start () 
	{
	
		Time.timeScale = 1;
		// FindWithTag only finds active objects, so the pause handling below relies on the player
		// being active again by the time it runs.
		GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled=false;
		GameObject.FindWithTag("Player").SetActive(false);
		isGamePaused = false;
	}

	void onApplicationResume(bool isPaused)
	{
	
		if(isPaused)
		{
		}
	}

	
	// Update is called once per frame
	void Update () 
	{

		Ray ray = Cam.ScreenPointToRay(Input.mousePosition);

			// Once PlayerHealthScript flags completion or game over, no button here reacts, and
			// its own failure buttons take the clicks instead.
			if(!PlayerHealthScript.isGamecomplete && !PlayerHealthScript.isGameOver && Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
			{
				// The click sound plays for any collider the ray hits, not only for buttons.
				audio.PlayOneShot(buttonClick);
				
				if(hit.collider.gameObject == pauseButton)
				{
					
					GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
					// The pause button toggles. A visible dialog means this click closes it and
					// restores time scale 1, full volume and player input.
					if(dia_pause.activeInHierarchy)
					{
						dia_pause.SetActive(false);
						button_main.SetActive(false);
						button_res.SetActive(false);
						button_rest.SetActive(false);
						Time.timeScale = 1f ;
						isGamePaused = false;
						TimeController.isGamePaused = false;
						AudioListener.volume = 1f;
						MoPubAds.hideBanner();
						print("paused not started");
						GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled=true;
						
					}
					
					else if(dia_pause.activeSelf == false)
					{
						//Instatiating The Pause menu
						dia_pause.SetActive(true);
						// A time scale of 0 stops physics and deltaTime-driven movement while the
						// dialog is up, but Update still runs, so these buttons keep working.
						button_main.SetActive(true);
						button_res.SetActive(true);
						button_rest.SetActive(true);
						MoPubAds.showBanner();
						GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled=false;
						Time.timeScale = 0;
						isGamePaused = true;
						AudioListener.volume = 0f;
						print("paused started");
						
					}
					
				}
				if(hit.collider.gameObject == button_res)
				{
					Time.timeScale = 1f;
					TimeController.isGamePaused = false;
					AudioListener.volume = 1f;
					GameObject.FindWithTag("Player").GetComponent<FPSInputController>().enabled=true;
					isGamePaused = false;
					MoPubAds.hideBanner();
					dia_pause.SetActive(false);
					button_main.SetActive(false);
					button_res.SetActive(false);
					button_rest.SetActive(false);
					print("paused not started");
				}
				if(hit.collider.gameObject == button_rest)
				{
					// Time.timeScale and AudioListener.volume are global and survive a scene
					// reload, so restart resets both before reloading the current build index.
					Time.timeScale = 1;
					AudioListener.volume = 1f;
					// Each restart flips ads between false and true.
					if (ads==false)
					{
						ads = true;
					}
					else if(ads==true)
					{
						ads = false;
					}
					
				
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

					Application.LoadLevel(Application.loadedLevel);}
				
				if(hit.collider.gameObject == button_main)
				{
					
					// Main menu is build index 0, loaded after the same global resets.
					Time.timeScale = 1;
					AudioListener.volume = 1f;
					Application.LoadLevel(0);
				}
			}
	}
}
