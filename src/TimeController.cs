/*
 * Runs the level countdown and the tow interaction. Start loads the time limit for the current
 * scene index from timeToCompleteLevels. Update counts it down unless paused and shows
 * "remaining/total"; on the first negative value it freezes time and shows the time-up dialog, the
 * buttons and the interstitial. Clicks raycast from cam: the pause object stops the clock, and the
 * tow object plays the tow animation slowly and two seconds later joins towtruck to the root
 * rigidbody of AnchorPoint. The untow object plays the animation backward before the success
 * dialog.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour
{
    public TextMesh timeTM;
    public float timeToCompleteLevel;

    public static bool isTimeOver;
    public static bool isGamePaused;

    public GameObject buttonPaused;
    public GameObject tow;
    public GameObject untow;

    public AnimationClip TowAnimation;

    public GameObject towtruck;
    public Transform AnchorPoint;

    public Camera cam;
    private RaycastHit hit;
    private Ray ray;
    bool checkIt;

    public GameObject dialogeTime;
    public GameObject ButonRestart;
    public GameObject ButonMain;

    /// <summary>
    /// Indexed by scene number, so the scene index must be below 22; e.g. scene 12 gives 90
    /// seconds, and the text starts at "90/90".
    /// </summary>
    private int[] timeToCompleteLevels = new int[22] { 0, 0, 100, 100, 100, 100, 100, 100, 100, 100, 120, 150, 90, 150, 140, 130, 120, 150, 150, 250, 250, 250 };

    void Awake()
    {
       
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
    }
    void Start()
    {
        timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];

        checkIt = false;
        // timeScale is global and may arrive at 0 from a previous scene, so it is reset here along
        // with the static flags.
        Time.timeScale = 1;
        isTimeOver = false;
        isGamePaused = false;
    }

    void Update()
    {
        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject == buttonPaused)
            {
                isGamePaused = true;
                // Both the flag and the zero timeScale stop the countdown, and nothing in this
                // class clears them.
                Time.timeScale = 0;
            }
            if (hit.collider.gameObject == tow)
            {

                tow.SetActive(false);
                towtruck.animation[TowAnimation. name].speed = 0.1f;
                towtruck.animation.Play();
                StartCoroutine("AddJoint", 2);
                             

            }

            if(hit.collider.gameObject ==untow)
            {
                untow.SetActive(false);
                towtruck.animation[TowAnimation.name].speed = -1;                
                towtruck.animation[TowAnimation.name].speed = -0.4f;
                // With negative speed and the time set to the clip's end, the clip plays in
                // reverse at 0.4 times normal speed.
                towtruck.animation[TowAnimation.name].time = towtruck.animation[TowAnimation.name].length;
                StartCoroutine("DialogSuccess", 2);
                towtruck.animation.Play();
            }

        }
        if (timeToCompleteLevel >= 0 && isGamePaused == false)
        {
            timeToCompleteLevel -= Time.deltaTime;
        }

        // isTimeOver makes this block run once; it stays true until the next Start.
        if (timeToCompleteLevel < 0 && isTimeOver == false)
        {
            isTimeOver = true;

            Time.timeScale = 0;
            dialogeTime.SetActive(true);
            ButonRestart.SetActive(true);
            ButonMain.SetActive(true);
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            

            GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
            buttonPaused.GetComponent<BoxCollider>().enabled = false;


        }

        // The cast truncates, so 89.7 seconds left shows as "89/90".
        timeTM.text = (int)timeToCompleteLevel + "/" + timeToCompleteLevels[Application.loadedLevel];


    }
    IEnumerator AddJoint(float t)
    {
        yield return new WaitForSeconds(t);

        StartCoroutine("ResetCordinates", 1);      

        GameObject.FindWithTag("CarParticles").SetActive(false);
        CharacterJoint joint = towtruck.AddComponent<CharacterJoint>();

        joint.anchor = new Vector3(0, -0.15f, -2.26f);
        joint.connectedBody = AnchorPoint.root.rigidbody;
        joint.autoConfigureConnectedAnchor = true;
       

        joint.axis = new Vector3(0, 1, 0);
        joint.swingAxis = new Vector3(0, 1, 0);


              
       

        // SoftJointLimit is a struct, so each limit is copied, edited and assigned back; twist is
        // held to −20..20 and swing1 to 10.
        SoftJointLimit jointLimit = joint.highTwistLimit;
        jointLimit.limit = 20;
        joint.highTwistLimit = jointLimit;

        jointLimit = joint.lowTwistLimit;
        jointLimit.limit = -20;
        joint.lowTwistLimit = jointLimit;

        jointLimit = joint.swing1Limit;
        jointLimit.limit = 10;
        joint.swing1Limit = jointLimit;
    }

    IEnumerator DialogSuccess(float t)
    {
        // WaitForSeconds counts scaled time, so these delays stall while timeScale is 0.
        yield return new WaitForSeconds(t);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
    }

    IEnumerator Delay(float t)
    {
        yield return new WaitForSeconds(t);
        gameObject.GetComponent<FPSInputController>().enabled = false;
        GameObject.FindWithTag("Player").GetComponent<GunHanddle>().Zoom(false);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
        Time.timeScale = 0;
    }
}
