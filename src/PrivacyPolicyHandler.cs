using UnityEngine;
using System.Collections;

public class PrivacyPolicyHandler : MonoBehaviour {


    public GameObject _privacyPolicyButton;
    public GameObject _privacyPolicyLink;

    public GameObject _privacyPolicyPanel;
    public GameObject _privacyPolicyCloseButton;

    /// <summary>
    /// Set when the panel opens and cleared two seconds after it closes, unless it was opened again,
    /// so other scripts can tell the panel is, or was just, open.
    /// </summary>
    public static  bool  isPanelActive=false;

	void Start ()
    {
	
	}
	
	void Update () 
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
           
        }
	}

    public void PrivacyPolicyButtonHandler()
    {
        
            EnablePrivacyLink(true);
        
    }

    public void PrivacyPolicyLinkHandler()
    {
        EnablePrivacyLink(false);
        EnablePrivacyButton(false);

        MoPubAds.hideBanner();

        isPanelActive=true;
        EnablePrivacyPanel(true);
    }

    public void PrivacyPolicyCloseButtonHandler()
    {
        EnablePrivacyButton(true);
        MoPubAds.showBanner();
        // The flag is cleared two seconds later, not at once. WaitForSeconds runs on scaled time,
        // so it stays true while Time.timeScale is 0.
        StartCoroutine(PanelFlag(2));
        EnablePrivacyPanel(false);
    }
    IEnumerator PanelFlag(float time)
    {
        yield return new WaitForSeconds(time);
        if(!_privacyPolicyPanel.activeSelf)
            isPanelActive=false;
    }

    void EnablePrivacyLink(bool status)
    {
        _privacyPolicyLink.SetActive(status);
    }

    void EnablePrivacyButton(bool status)
    {
        _privacyPolicyButton.SetActive(status);
    }

    void EnablePrivacyPanel(bool status)
    {
        _privacyPolicyPanel.SetActive(status);
    }
}
