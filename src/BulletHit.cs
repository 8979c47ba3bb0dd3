/*
 * Tracks hits toward a per-level target score and ends the level once it is reached.
 * ScoreIncrease, called from CollisionDetection when a "Bullet" collider hits an object, raises
 * scoreUp and the stored "Score". Update then picks the target for levelSelect and, while scoreUp
 * meets it, runs the completion steps every frame: it shows the dialog and buttons, stops input,
 * the spawner and time, destroys "Enemy" objects and raises the "LevelOpen" unlock. The same
 * Update shows "score/target" on scoreCal. On each click it casts a ray from Cam through the mouse
 * to catch button_level, button_rest and button_main, which restore time and then load scenes.
 */
using UnityEngine;

public class BulletHit : MonoBehaviour
{
    /// <summary>
    /// Each level has its own flag, so the Android interstitial is shown only on the first frame
    /// that level's completion block runs, even though the block repeats every frame afterwards.
    /// </summary>
    public bool level1, level2,level3,level4,level5;
    public int scoreUp;
    /// <summary>
    /// Update sets this from levelSelect (3 to 7 for Level1 to Level5) and the score text reads it;
    /// it stays 0 until the first Update.
    /// </summary>
    private int targetscore;
    public TextMesh scoreCal;
    /// <summary>
    /// Set per scene in the Inspector; it selects both the target score and the "LevelOpen" value
    /// written on completion (Level1 writes 2, Level5 writes 6).
    /// </summary>
    public LevelSelect levelSelect;
    public enum LevelSelect
    {
        Level1,Level2,Level3,Level4,Level5
    }

    public GameObject dia_missionComplete;

    public GameObject spwnr;
    /// <summary>
    /// Refilled each frame in Update, so the completion loop destroys whatever "Enemy" objects
    /// exist at that moment.
    /// </summary>
    private GameObject[] Enemies; 

    /// <summary>
    /// When true, enemies are left alive at completion; nothing in this class changes it.
    /// </summary>
    public bool isDestroy;

    public AudioClip audio_CompleteMission;

    public Camera Cam;
    RaycastHit hit;
    public AudioClip buttonClick;

    public GameObject button_level;
    public GameObject button_rest;
    public GameObject button_main;

    /// <summary>
    /// Clears the one-time ad flags whenever this component starts.
    /// </summary>
    void Start()
    {
        level1 = false;
        level2 = false;
        level3 = false;
        level4 = false;
        level5 = false;

    }
    void Awake()
    {
        
        // Loads the interstitial early, ahead of the showAd calls made on completion.
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);

    }

    void Update()
    {
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");

        switch (levelSelect)
        {
            case LevelSelect.Level1:
                {
                    // Example: with scoreUp 2 the text reads "2/3"; the third hit makes scoreUp 3,
                    // which meets the target and triggers completion on that frame.
                    targetscore = 3;

                    if (scoreUp >= targetscore)
                    {
                        if (level1 == false)
                        {if(Application.platform== RuntimePlatform.Android)
                            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

                            level1 = true;
                        }

                        // Throws if no object is tagged "Player" or if it has no GunHanddle,
                        // because the lookup result is not checked.
                        GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
                        dia_missionComplete.SetActive(true);

                        button_level.SetActive(true);
                        button_main.SetActive(true);
                       

                        // Static, so the value is shared with every script that reads
                        // PlayerHealthScript.isGamecomplete rather than tied to this instance.
                        PlayerHealthScript.isGamecomplete = true;
                        // A zero timeScale stops deltaTime-driven movement and physics, but Update
                        // still runs, so the click handling below keeps working on the completion
                        // buttons.
                        Time.timeScale = 0;

                        // Targets the FPSInputController on this same GameObject; an exception is
                        // thrown if none is attached.
                        gameObject.GetComponent<FPSInputController>().enabled = false;
                        // Deactivating spwnr stops Update calls on the scripts of that object.
                        spwnr.SetActive(false);

                        if (!isDestroy)
                        {
                            foreach (GameObject go in Enemies)
                                Destroy(go);
                        }

                    // The unlock only ever rises: PlayerPrefs.GetInt yields 0 for a missing key,
                    // so a first completion writes 2, while a stored 4 is left as it is.
                    if (PlayerPrefs.GetInt("LevelOpen") < 2)
                    {
                        PlayerPrefs.SetInt("LevelOpen", 2);
                    }

                        Time.timeScale = 0;
                    }
                    break;
                }

            case LevelSelect.Level2:
                {
                    targetscore = 4;
                    if (scoreUp >= targetscore)
                    {
                        if (level2 == false)
                        {
                            if(Application.platform== RuntimePlatform.Android)
                            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                            level2 = true;
                        }
                        GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
                        dia_missionComplete.SetActive(true);

                        button_level.SetActive(true);
                        button_main.SetActive(true);

                        PlayerHealthScript.isGamecomplete = true;
                        gameObject.GetComponent<FPSInputController>().enabled = false;
                        spwnr.SetActive(false);

                        if (!isDestroy)
                        {
                            foreach (GameObject go in Enemies)
                                Destroy(go);
                        }

                        // Level2 writes 3; each later case writes its own level number plus one.
                        if (PlayerPrefs.GetInt("LevelOpen") < 3)
                        {
                            PlayerPrefs.SetInt("LevelOpen", 3);
                        }


                        Time.timeScale = 0;

                    }
                    break;
                }

            case LevelSelect.Level3:
                {

                    targetscore = 5;
                    if (scoreUp >= targetscore)
                    {
                        if (level3 == false)
                        {
                            if(Application.platform== RuntimePlatform.Android)
                            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                            level3 = true;
                        }
                        GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
                        dia_missionComplete.SetActive(true);

                        button_level.SetActive(true);
                        button_main.SetActive(true);

                        PlayerHealthScript.isGamecomplete = true;
                        gameObject.GetComponent<FPSInputController>().enabled = false;
                        spwnr.SetActive(false);

                        if (!isDestroy)
                        {
                            foreach (GameObject go in Enemies)
                                Destroy(go);
                        }

                        if (PlayerPrefs.GetInt("LevelOpen") < 4)
                        {
                            PlayerPrefs.SetInt("LevelOpen", 4);
                        }

                        Time.timeScale = 0;

                    }
                    break;
                }

            case LevelSelect.Level4:
                {

                    targetscore = 6;
                    if (scoreUp >= targetscore)
                    {
                        if (level4 == false)
                        {
                            if(Application.platform== RuntimePlatform.Android)
                            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

                            level4 = true;
                        }
                        GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
                        dia_missionComplete.SetActive(true);

                        button_level.SetActive(true);
                        button_main.SetActive(true);

                        PlayerHealthScript.isGamecomplete = true;
                        gameObject.GetComponent<FPSInputController>().enabled = false;
                        spwnr.SetActive(false);

                        if (!isDestroy)
                        {
                            foreach (GameObject go in Enemies)
                                Destroy(go);
                        }

                        if (PlayerPrefs.GetInt("LevelOpen") < 5)
                        {
                            PlayerPrefs.SetInt("LevelOpen", 5);
                        }

                        Time.timeScale = 0;

                    }
                    break;
                }

            case LevelSelect.Level5:
                {

                    targetscore = 7;
                    if (scoreUp >= targetscore)
                    {
                        if (level5 == false)
                        {
                            if(Application.platform== RuntimePlatform.Android)
                            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);

                            level5 = true;
                        }
                        GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
                        dia_missionComplete.SetActive(true);

                        button_level.SetActive(true);
                        button_main.SetActive(true);

                        PlayerHealthScript.isGamecomplete = true;

                        gameObject.GetComponent<FPSInputController>().enabled = false;
                        spwnr.SetActive(false);

                        if (!isDestroy)
                        {
                            foreach (GameObject go in Enemies)
                                Destroy(go);
                        }

                        if (PlayerPrefs.GetInt("LevelOpen") < 6)
                        {
                            PlayerPrefs.SetInt("LevelOpen", 6);
                        }

                        Time.timeScale = 0;

                    }
                    break;
                }


              
        }

        // Runs every frame, even after completion, so the text keeps showing the final
        // "score/target".
        scoreCal.text = scoreUp + "/" + targetscore;

        Ray ray = Cam.ScreenPointToRay(Input.mousePosition);

        // Any collider under the cursor counts as a hit, so the click sound plays for every hit
        // and not only for the buttons.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {

            audio.PlayOneShot(buttonClick);

              
            if (hit.collider.gameObject == button_level)
            {
                
                // timeScale is global and carries over LoadLevel, so it is set back to 1 first;
                // otherwise the loaded scene would start frozen.
                Time.timeScale = 1;
                // Scene indices below 7 advance by one, and from 7 play loops back to scene 2:
                // index 6 loads 7, and index 7 loads 2.
                if (Application.loadedLevel < 7)
                {
                    Application.LoadLevel(Application.loadedLevel + 1);

                }
                else
                {
                    Application.LoadLevel(2);
                }

            }
            if (hit.collider.gameObject == button_rest)
            {
                Time.timeScale = 1;
                // Reloading the current scene resets its components, including scoreUp to its
                // Inspector value, while the PlayerPrefs "Score" keeps its total.
                Application.LoadLevel(Application.loadedLevel);
            }

            if (hit.collider.gameObject == button_main)
            {
                Time.timeScale = 1;
                Application.LoadLevel(0);
            }
            

        }


    }

    void OnGUI()
    {

    }

    /// <summary>
    /// Adds points to the level score and to the stored "Score".
    /// E.g. three calls with points=1 from 0 store 1, 2, then 3.
    /// </summary>
    public void ScoreIncrease(int points)
    {
        scoreUp = scoreUp + points;
        // Unlike scoreUp, "Score" is persisted in PlayerPrefs, so it keeps growing across reloads
        // and scenes.
        PlayerPrefs.SetInt("Score", points + PlayerPrefs.GetInt("Score"));
    }

}
