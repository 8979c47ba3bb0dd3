/*
 * Runs the main menu. Awake sets up the MoPubAds banner and loads three ad units. Start shows the
 * banner, and shows the game-end ad when the static isBackToMainMenu was set by an earlier Play.
 * Clicks are raycast from Camera.main and matched against play, feedback, more, exit and the exit
 * dialog's yes and no. Play loads the next build index half a second later through PlayDelay.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtonScript : MonoBehaviour 
{
	private RaycastHit hit;
	public AudioClip buttonClick ;
	public GameObject playButton , moreButton, exitButton , feedback;
	public GameObject exitdialog;
	public GameObject yes , no;
	public static bool isBackToMainMenu;
	void Awake()
	{
		 
	    MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);	
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		
	}
	public static bool ads = false;
	// Use this for initialization
	void Start () {
	    
		
		// Time.timeScale is global and survives scene loads, so it is reset here.
		Time.timeScale = 1;
		
		MoPubAds.showBanner();
		if(isBackToMainMenu)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		//for android	
	  if(Input.GetKeyUp(KeyCode.Escape))
        {
            
            if(Application.platform == RuntimePlatform.Android)
            {
				// Each Escape on Android flips ads between false and true.
				if (ads==false)
				{
					ads = true;
				}
				else if(ads==true)
				{
					ads = false;
				}
			}
			
			
			// The exit dialog opens on Escape on any platform.
			ShowExitDialog();
        }
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
		{
			audio.PlayOneShot(buttonClick);
			if(hit.collider.gameObject == playButton)
			{
				// The flag is static, so it persists through the level load and makes the next
				// visit to this scene show the ad in Start.
				isBackToMainMenu = true;
				StartCoroutine("PlayDelay");
				
			}
			
			if(hit.collider.gameObject == feedback)
			{
				
				    AGameUtils.SendFeedbackMail();
				
			}
			
			if(hit.collider.gameObject == moreButton)
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
			}
			
			if(hit.collider.gameObject == exitButton)
			{
				ShowExitDialog();
			}
			
				// Raycasts ignore inactive objects, so yes and no respond only while the exit
				// dialog is shown.
				if(hit.collider.gameObject == yes)
				{
					 Application.Quit();
				}
				
				if(hit.collider.gameObject == no)
				{
					 // ShowExitDialog leaves exitButton visible, so only these three are restored.
					 exitdialog.SetActive(false);
			         playButton.SetActive(true);
			         moreButton.SetActive(true);
			        
			        feedback.SetActive(true);
				}
		}
	}
	
	void ShowExitDialog()
	{
		// Escape and the exit button open the exit dialog on every platform and hide the menu
		// buttons; No restores them.
		exitdialog.SetActive(true);
		playButton.SetActive(false);
		moreButton.SetActive(false);
		
		feedback.SetActive(false);
		MoPubAds.showAd(MoPubAds._interstitialOnExit);
	}
	
		IEnumerator PlayDelay()
		{
			// WaitForSeconds uses scaled time, so the delay relies on the timeScale of 1 set in
			// Start.
			yield return new WaitForSeconds(0.5f);
			Application.LoadLevel(Application.loadedLevel+1);
			
		}
}
