/*
 * Shows either the sign-in button or the googlePlay button, depending on whether
 * GooglePlayGamesManager reports authentication, and maps whichever button is showing to a dialog
 * name. Awake finds the four buttons and the optional GPSText label by scene object name. Start,
 * which runs after Awake, hides this whole object when the manager is not active; otherwise it
 * hides the gameCenter pair and sets up the googlePlay pair. SwitchButton can be called again
 * later to refresh the pair after the sign-in state changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GooglePlayButton : MonoBehaviour
{
	private GameObject googlePlayButton;
	private GameObject googlePlayAuthButton;
	
	private GameObject gameCenterButton;
	private GameObject gameCenterAuthButton;
		
	private Text GPSText;
	
	private bool authenticated = false;
	
	
	void Awake()
	{
		googlePlayButton 	= GameObject.Find ("GooglePlayServiceButton");
		googlePlayAuthButton = GameObject.Find ("GooglePlayServiceAuthButton");
		
		gameCenterButton 	= GameObject.Find("GameCenterButton");
		gameCenterAuthButton = GameObject.Find("GameCenterAuthButton");
		
		GameObject g = GameObject.Find("GPSText");
		if(g != null)
		{
			GPSText = g.GetComponent<Text>();
		}
	}

	void Start()
	{
		if(GooglePlayGamesManager.Instance.IsActive() == false)
		{
			gameObject.SetActive(false);
			return;
		}
		gameCenterButton.SetActive(false);
		gameCenterAuthButton.SetActive(false);

		SwitchButton();
	}

	public void SwitchButton()
	{
		SwitchButtonAndroid();
	}
	
	private void SwitchButtonAndroid()
	{
		// Does nothing if either googlePlay button was not found in Awake; otherwise exactly one
		// of the pair is left active.
		if(googlePlayButton == null || googlePlayAuthButton == null)
		{
			return;
		}

		if(GooglePlayGamesManager.Instance.IsAuthenticated() == false)
		{
			googlePlayAuthButton.SetActive(true);
			googlePlayButton.SetActive(false);
			authenticated = false;
		}
		else
		{
			googlePlayButton.SetActive(true);
			googlePlayAuthButton.SetActive(false);
			authenticated = true;
		}
	}
	
	private void SwitchButtonIOS()
	{
		if(gameCenterButton == null || gameCenterAuthButton == null)
		{
			return;
		}

		if(GooglePlayGamesManager.Instance.IsAuthenticated() == false)
		{
			gameCenterAuthButton.SetActive(true);
			gameCenterButton.SetActive(false);
			authenticated = false;
		}
		else
		{
			gameCenterButton.SetActive(true);
			gameCenterAuthButton.SetActive(false);
			authenticated = true;
		}
	}
	
	private void DebugText(string str)
	{
	    Debug.Log(str);
		if(GPSText != null) GPSText.text = str;
	}
	
	/// <summary>
	/// Checks the four buttons in order and returns the name for the first active one, or an empty
	/// string when none is active.
	/// </summary>
	public string GetDialogName()
	{
		if(googlePlayAuthButton.activeSelf == true)return "GooglePlayAuthDialog";
		if(googlePlayButton.activeSelf == true)return "GooglePlayAchievementDialog";
		
		if(gameCenterAuthButton.activeSelf == true)return "GooglePlayAuthDialog";
		if(gameCenterButton.activeSelf == true)return "GooglePlayAchievementDialog";
		
		return string.Empty;
	}
}
