/*
 * Chooses which opening sequence runs: Awake caches the optional title-back and pause dialogs
 * found by tag and the explanation Text, and Start clears the caption, moves it and the return
 * button for gamepad play, then adds one of four opening components to this same object according
 * to system language and gamepad state. The dialogs are unlocked last.
 */
using UnityEngine;
using UnityEngine.UI;

public class openingStarter : MonoBehaviour {
    TitleBackDialog tbDialog;
    PauseDialog psDialog;

	bool langSetted = false;
	float timer = 0.0f;

	GameObject explanation ;
	Text explanationtext ;

	string[] txtList;

	float fadeInterval = 1.5f;
	float txtUpdateTime = 0.05f;

	/// <summary>
	/// Runs before any Start, so explanationtext is ready for Start to clear; either dialog may be
	/// missing, leaving its field null.
	/// </summary>
	void Awake(){
		GameObject tbObj = GameObject.FindGameObjectWithTag("TitleBackDialog");
		if(tbObj!=null){
			tbDialog = tbObj.GetComponent<TitleBackDialog>();
		}
		GameObject psObj = GameObject.FindGameObjectWithTag("PauseDialog");
		if(psObj!=null){
			psDialog = psObj.GetComponent<PauseDialog>();
		}

		explanation = GameObject.Find ("Canvas 1/explanation"); 
		explanationtext = explanation.GetComponent<Text> (); 
	}

	// Use this for initialization
	void Start () {
		explanationtext.text = string.Empty;

		//もしGamePadなら座標をかえる
		if (InputManager.IsEnableGamePad () == true) {

			GameObject returnButton = GameObject.Find("Return_Button");

			if (returnButton != null) {
				returnButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(281.0f, 77.0f);		
			}

		explanation.GetComponent<RectTransform>().anchoredPosition = new Vector2(700.0f, -135.0f );		
		
		}
		
        // AddComponent(string) adds a component by class name: Japanese system language picks
        // OpeningForGamePad or OpeningEx, any other language the Eng variants, by gamepad state.
        if ((SystemLanguagePlugin.GetCurrentLanguageId () ==SystemLanguagePlugin.LanguageId.Japanese)) {

			if (InputManager.IsEnableGamePad () == true) {

				this.gameObject.AddComponent ("OpeningForGamePad") ;

				Debug.Log ("Japanese Mode Opening GamePad") ;	

			} else {
				
				this.gameObject.AddComponent ("OpeningEx") ;
				
				Debug.Log ("Japanese Mode Opening") ;	

			}

		} else {

			if (InputManager.IsEnableGamePad () == true) {
				
				this.gameObject.AddComponent ("OpeningEngForGamePad") ;
				
				Debug.Log ("English Mode Opening GamePad") ;	
				
			} else {
				
				this.gameObject.AddComponent ("OpeningEngEx") ;
				
				Debug.Log ("English Mode Opening") ;	
				
			}

		}

        UnlockOtherDialogs();

	}

	// Update is called once per frame
	void Update () {

	}

    void LockOtherDialogs()
    {
        if (tbDialog != null)
        {
            tbDialog.SetLocked(true);
        }

        if (psDialog != null)
        {
            psDialog.SetLocked(true);
        }

    }

    void UnlockOtherDialogs()
    {
        if (tbDialog != null)
        {
            tbDialog.SetLocked(false);
        }

        if (psDialog != null)
        {
            psDialog.SetLocked(false);
        }
    }

}
