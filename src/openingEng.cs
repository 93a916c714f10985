/*
 * Plays a captioned opening in one UI Text: it types lines out over time while it builds red and
 * blue unit sets, waits for input releases, side presses and named energy clones, then hides the
 * units and spawns a closing object below the player. Every stage reads one shared Timer that
 * Update advances each frame, and most hand-overs into a timed stage zero it, so thresholds read
 * as time since that stage began. Stages that type text add frame time a second time, so their
 * thresholds pass at twice real speed. The closing fade runs only after Giji_fade raises flg18.
 */
using UnityEngine; 
using UnityEngine.UI; 

/// <summary>
/// Runs the opening as a chain of stage flags, each checked in turn every frame. A stage clears its
/// own flag and raises the next one. Blocks later in the same Update see the new flag at once, so a
/// stage can begin in the frame the previous one ends; the "connected!" waits (flg5, flg11) alone
/// begin in the next frame.
/// </summary>
public class openingEng : MonoBehaviour {
	/// <summary>
	/// Shared by all stages and never paused; with the second increment in typing stages, 1.0 on it
	/// is about 0.5 s of real time there.
	/// </summary>
	float Timer ;
	bool flg1 ;
	bool flg2 ;
	bool flg3 ;
	bool flg4 ;
	bool flg5 ;
	bool flg6 ;
	bool flg7 ;
	bool flg8 ;
	bool flg9 ;
	bool flg10 ;
	bool flg11 ;
	bool flg11_2 ;
	bool flg11_3 ;
	bool flg12 ;
	bool flg13 ;
	bool flg14 ;
	bool flg15 ;
	bool flg16;
	bool flg17 ;
	bool flg18 ;
	/// <summary>
	/// Only flag set from the start, so the tap hint runs first; it stays set after flg1 is raised
	/// and is cleared only by the release in the flg1 block.
	/// </summary>
	bool flg = true ;
	GameObject explanation ;
	Text explanationtext ;
	/// <summary>
	/// Timer units per typed character. Each stage that uses it also adds deltaTime a second time
	/// per frame, so at a steady frame rate a character appears about every 0.05 s.
	/// </summary>
	float typeInterval = 0.1f ; // タイプライタのような文字送りを調整

    // 翻訳テキスト用
    string ExplanationTextTapToContinue = string.Empty;
    /// <summary>
    /// Captions are read from Localization in Start. TapToContinue above and RedSystemOn here are
    /// sliced with fixed lengths up to 16 and 19, so those translations need at least that many
    /// characters or Substring throws ArgumentOutOfRangeException; the others are typed by their
    /// own Length.
    /// </summary>
    string ExplanationTextRedSystemOn = string.Empty;
    string ExplanationTextBuildRedEnergy = string.Empty;
    string ExplanationTextUseRedEnergy = string.Empty;
    string ExplanationTextBlueSystemOn = string.Empty;
    string ExplanationTextBuildBlueEnergy = string.Empty;
    string ExplanationTextUseBlueEnergy = string.Empty;
    string ExplanationTextEnjoy = string.Empty;
    string ExplanationTextSetupComplete = string.Empty;

	GameObject Main_Camera ;
	GameObject U_00_Point ;
	/// <summary>
	/// sikaku_00, U_00, U_01, Eff_kasuri_1 and opening_Lust_CUBE start as prefabs from Resources
	/// and are overwritten with the clones made from them, so later spawns either reload the prefab
	/// or clone whatever the field holds.
	/// </summary>
	GameObject sikaku_00 ;
	GameObject U_00 ;
	GameObject redpower ; 
	GameObject U_01_Point ;
	GameObject U_01 ;
	GameObject Eff_kasuri_1 ;
	GameObject opening_Lust_CUBE ;
	GameObject player ;
	/// <summary>
	/// Children of Main Camera that receive the Akawaku and Aowaku messages during the red and blue
	/// stages.
	/// </summary>
	GameObject aka_waku ;
	GameObject ao_waku ;

	/// <summary>
	/// Keeps the BGM call to a single frame, as the first 0.4 window spans many frames.
	/// </summary>
	bool playBGM;

	// Use this for initialization
	void Start () {

		// The slash path finds explanation under the root object Canvas 1; if it is absent, Find
		// returns null and GetComponent throws, stopping Start.
		explanation = GameObject.Find ("Canvas 1/explanation"); 
		explanationtext = explanation.GetComponent<Text> (); 

        // Unity runs Start before the first Update, so every caption is loaded before any stage
        // slices or types it.
        ExplanationTextTapToContinue = Localization.LocalizeLanguage.Get("Opening:TapToContinue");
        ExplanationTextRedSystemOn = Localization.LocalizeLanguage.Get("Opening:RedSystemOn");
        ExplanationTextBuildRedEnergy = Localization.LocalizeLanguage.Get("Opening:BuildRedEnergy");
        ExplanationTextUseRedEnergy = Localization.LocalizeLanguage.Get("Opening:UseRedEnergy");
        ExplanationTextBlueSystemOn = Localization.LocalizeLanguage.Get("Opening:BlueSystemOn");
        ExplanationTextBuildBlueEnergy = Localization.LocalizeLanguage.Get("Opening:BuildBlueEnergy");
        ExplanationTextUseBlueEnergy = Localization.LocalizeLanguage.Get("Opening:UseBlueEnergy");
        ExplanationTextSetupComplete = Localization.LocalizeLanguage.Get("Opening:SetupComplete");
        ExplanationTextEnjoy = Localization.LocalizeLanguage.Get("Opening:Enjoy");

		Main_Camera = GameObject.Find ("Main Camera"); 
		// Spawn anchors under Main Camera: the red set is built at U_00_Point and the blue set at
		// U_01_Point, so both move with the camera.
		U_00_Point = GameObject.Find ("Main Camera/U_00_Point"); 
		sikaku_00 = (GameObject)Resources.Load ("Prefab/effect/sikaku_00"); 
		U_00 = (GameObject)Resources.Load ("Prefab/opening/U_00"); 
		U_01_Point = GameObject.Find ("Main Camera/U_01_Point"); 
		U_01 = (GameObject)Resources.Load ("Prefab/opening/U_01"); 
		Eff_kasuri_1 = (GameObject)Resources.Load ("Prefab/effect/Eff_kasuri_1"); 
		opening_Lust_CUBE = (GameObject)Resources.Load ("Prefab/opening/opening_Lust_CUBE"); 

		SoundManager.Instance.PlaySE(Const.SE.opening_start);

		aka_waku = GameObject.Find ("Main Camera/aka_waku"); 
		ao_waku = GameObject.Find ("Main Camera/ao_waku"); 

	}
	
	// Update is called once per frame
	void Update () {

		Timer += Time.deltaTime ;


		// ■■■
		if (flg) {

			if (Timer < 0.4f) {
				
				if(playBGM == false){
					
					SoundManager.Instance.PlayBGM(Const.BGM.opening);
					
					playBGM = true;
					
				}
				
				explanationtext.text = string.Empty;
			
			
			} else if (Timer < 1.0f) {
			
				explanationtext.text = "■";
			
			} else if (Timer < 1.1f) {
				
				// From 1.0 to 2.5 the hint grows by hand-set lengths in 0.1 or 0.2 windows; Timer
				// 1.45 falls in the window below 1.5 and shows 5 characters, and lengths 4 and 7
				// are never shown.
				explanationtext.text =  "■" + ExplanationTextTapToContinue.Substring (0, 1);
			
			} else if ( Timer< 1.2f ) { 
				
				explanationtext.text =  "■" + ExplanationTextTapToContinue.Substring (0, 2);
				
			} else if ( Timer< 1.4f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 3);
				
			} else if ( Timer< 1.5f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 5);
				
			} else if ( Timer< 1.7f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 6);
				
			} else if ( Timer< 1.8f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 8);
				
			} else if ( Timer< 1.9f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 9);
				
			} else if ( Timer< 2.0f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 10);
				
			} else if ( Timer< 2.1f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 11);
				
			} else if ( Timer< 2.2f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 12);
				
			} else if ( Timer< 2.3f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 13);
				
			} else if ( Timer< 2.4f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 14);
				
			} else if ( Timer< 2.5f ) { 
				
				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring(0, 15);
				// Input is accepted only after typing has reached this window, or the full line
				// below, as a long frame can jump this window.
				flg1 = true ;
			
			} else if (Timer < 3.5f) {

				explanationtext.text = string.Empty ;
			
			} else if (Timer < 4.5f) {

				explanationtext.text = "■" + ExplanationTextTapToContinue.Substring (0, 16); 
				flg1 = true ;
			
			} else if (Timer < 5.5f) {

				// Sending Timer back to 2.5 repeats the blank (2.5 to 3.5) and 16-character (3.5
				// to 4.5) windows, so the hint blinks on a 2 s cycle until a release is read.
				Timer = 2.5f ;
						
			} 

		}


		// ■■■
		if (flg1) {

				// Polled only while flg1 is set; a release ends the hint stage and this wait
				// together and zeroes Timer for flg2.
				if (InputManager.Release()) {
					
					SoundManager.Instance.PlaySE(Const.SE.opening_start2);
					
					flg = false ;
					flg1 = false ;
					flg2 = true ;
					Timer = 0.0f ;
				}
		
		}

		
        // ■■■ + 「 赤システム稼働 」
		if (flg2) {

			// With both increments Timer runs at twice real speed here: ■ appears after about 0.5
			// s and the 6.0 spawn point is reached about 3 s after the release.
			Timer += Time.deltaTime;

			explanationtext.text = string.Empty ;
			
			if (Timer < 1.0f ) {
                explanationtext.text = string.Empty;
				
			} else if (Timer < 2.0f) {
			
				explanationtext.text = "■";
			
			} else if (Timer < 2.5f) {
			
				// From 2.0 the line grows by one hand-set character per window, 1 character at 2.0
				// to 2.5 up to 17 at 4.2 to 4.3; windows after the first are 0.1 wide except 2.7
				// to 2.9 and 3.4 to 3.6.
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring (0, 1);
			
			} else if (Timer < 2.6f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring (0, 2);
			
			} else if (Timer < 2.7f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 3);
			
			} else if (Timer < 2.9f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 4);
			
			} else if (Timer < 3.0f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 5);
			
			} else if (Timer < 3.1f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 6);
			
			} else if (Timer < 3.2f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 7);
			
			} else if (Timer < 3.3f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 8);
			
			} else if (Timer < 3.4f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 9);
			
			} else if (Timer < 3.6f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 10);
			
			} else if (Timer < 3.7f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 11);
			
			} else if (Timer < 3.8f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 12);
			
			} else if (Timer < 3.9f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 13);
			
			} else if (Timer < 4.0f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 14);
			
			} else if (Timer < 4.1f) {
			
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring(0, 15);
			
			} else if (Timer < 4.2f) {

				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring (0, 16);
			
			} else if (Timer < 4.3f) {

				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring (0, 17);
			
			} else if (Timer < 6.0f) {
			    
				explanationtext.text = "■" + ExplanationTextRedSystemOn.Substring (0, 19);  // 文末の句読点がはいってくる防止の為

			} else if (Timer < 8.0f) {
				
				// Runs on the first frame with Timer between 6.0 and 8.0, and flg2 is cleared in
				// that same frame, so the red set is built once.
				sikaku_00 = (GameObject)Resources.Load ("Prefab/effect/sikaku_00") ;
				// Instantiate puts the clone in the scene root; parenting and then setting
				// localPosition places it relative to the anchor. The five squares sit at local
				// (0,1), (1,1), (-1,1), (0,2) and (0,0), a plus shape centred one unit above
				// U_00_Point.
				sikaku_00 = (GameObject)Instantiate (sikaku_00, U_00_Point.transform.position, Quaternion.identity) ;
				sikaku_00.transform.parent = U_00_Point.transform ;
				sikaku_00.transform.localPosition = new Vector3 (0.0f, 1.0f, 0.0f) ;

				// From here each Instantiate copies what sikaku_00 holds, which is the previous
				// clone rather than the prefab.
				sikaku_00 = (GameObject)Instantiate (sikaku_00, U_00_Point.transform.position, Quaternion.identity) ;
				sikaku_00.transform.parent = U_00_Point.transform ;
				sikaku_00.transform.localPosition = new Vector3 (1.0f, 1.0f, 0.0f) ;

				sikaku_00 = (GameObject)Instantiate (sikaku_00, U_00_Point.transform.position, Quaternion.identity) ;
				sikaku_00.transform.parent = U_00_Point.transform ;
				sikaku_00.transform.localPosition = new Vector3 (-1.0f, 1.0f, 0.0f) ;
				
				sikaku_00 = (GameObject)Instantiate (sikaku_00, U_00_Point.transform.position, Quaternion.identity) ;
				sikaku_00.transform.parent = U_00_Point.transform ;
				sikaku_00.transform.localPosition = new Vector3 (0.0f, 2.0f, 0.0f) ;
				
				sikaku_00 = (GameObject)Instantiate (sikaku_00, U_00_Point.transform.position, Quaternion.identity) ;
				sikaku_00.transform.parent = U_00_Point.transform ;
				sikaku_00.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f) ;
				
				// U_00 now refers to the red unit's clone; flg3 looks it up again by Unity's clone
				// name U_00(Clone), and flg15 hides it through this field.
				U_00 = (GameObject)Instantiate (U_00, U_00_Point.transform.position, Quaternion.identity) ;
				U_00.transform.parent = U_00_Point.transform ;
				
				
				flg2 = false ;
                flg3 = true ; // 赤エネルギを作る時の... 文章に入る。
				
				Timer = 0 ;
		
			}



		}


        // ■■■ + 「 赤いエネルギーを作って… 」
        if (flg3) {

            explanationtext.text = "■" + ExplanationTextRedSystemOn;

            Timer += Time.deltaTime;

		if (Timer < 1.0f) {
                    explanationtext.text = string.Empty;
                } else if (Timer < 2.0f) {
                    explanationtext.text = "■";
                } 

                else if (Timer < ExplanationTextBuildRedEnergy.Length*typeInterval+2.0f) 
                {
                // The typing window runs from 2.0 to 2.0 + Length × 0.1. The loop keeps the prefix
                // for the last i with Timer > 2.0 + 0.1 × i, so at most Length − 1 characters are
                // typed; Timer 2.35 passes i = 0 to 3 and shows 3 characters.
                string plus = string.Empty;
                bool skipped = false;
                
                for (int i = 0; i < ExplanationTextBuildRedEnergy.Length; i++)
                    {
                    
                    if (Timer > 2.0f + typeInterval*i) {
                        plus = ExplanationTextBuildRedEnergy.Substring (0, i);
                    
                        if(plus.EndsWith(" ")){
                        
                            if(skipped == true){
                            
                                skipped = false;
                            
                            } else {
                                i--;
                                skipped = true;
                            }
                            
                        }
                    }
                    
                }

                    explanationtext.text = "■" + plus;

            } else if (Timer < ExplanationTextBuildRedEnergy.Length * typeInterval + 3.0f) {
			
                // For one Timer unit after typing, about 0.5 s, the full line shows and Akawaku is
                // sent to aka_waku on every frame of that window.
                explanationtext.text = "■" + ExplanationTextBuildRedEnergy;

                    // ------------------
                    aka_waku.SendMessage("Akawaku") ; 
                
                } else {

                    explanationtext.text = "■" + ExplanationTextBuildRedEnergy;

                    // GameObject.Find returns only active objects, and null when none match, so
                    // the U_00 clone built in flg2 must still be active here or the next line
                    // throws.
                    U_00 = GameObject.Find ("U_00(Clone)"); 
                    U_00.GetComponent<U_rotate_2>().enabled = true;

                    Timer = 0 ;
                    flg3 = false;
                    flg4 = true;
                } 
		} 

		// ■■■ + 「 赤いエネルギーを作って… 」
		if (flg4) {
		
			explanationtext.text = "■" + ExplanationTextBuildRedEnergy;
			
			// Polled by name every frame; this local hides the redpower field of the same name.
			GameObject redpower= GameObject.Find("opening_red_power(Clone)");
			
			
			// Unity's bool conversion is false for null or destroyed objects, so only a live clone
			// ends the wait.
			if(redpower)//コレくっついてるかどうか。
	        {
				SoundManager.Instance.PlaySE(Const.SE.opening_start2);
				
				explanationtext.text = "connected!";
				flg4 = false ;
				flg5 = true ;
			}
		}
		
		// ■■■
		else if (flg5) {

			explanationtext.text = "connected!";
			
			bool pushed;
			
			// A right-side press moves on to the red use line; unlike the press in flg7, this one
			// plays no sound.
			pushed = InputManager.PushRightSide();
			
			if (pushed==true) {

				flg5 = false;
				flg6 = true;
				Timer = 0 ;
			
			}
		}

		// ■■■ + 「 赤いエネルギーを使って… 」
		if(flg6){
			
			explanationtext.text = "connected!";
		
			// Second increment: blank to 2.5 (about 1.25 s), ■ to 3.5, then typing from 3.5.
			Timer += Time.deltaTime;

			if (Timer < 2.5f) {
                    explanationtext.text = string.Empty;
                } else if (Timer < 3.5f) {
                    explanationtext.text = "■";
                } else if (Timer < ExplanationTextUseRedEnergy.Length * typeInterval + 3.5f) {
				

                    // Same typing as flg3 from 3.5, but each prefix carries ■ itself. If
                    // UseRedEnergy is empty the window has no width, so the stage goes from ■
                    // straight to the else branch.
                    string plus = string.Empty;
                    bool skipped = false;


                    for (int i = 0; i < ExplanationTextUseRedEnergy.Length; i++) {

                    if (Timer > 3.5f + typeInterval*i) {
					        plus = "■" + ExplanationTextUseRedEnergy.Substring (0, i);
                    }

                           if(plus.EndsWith(" ") == true){
                        
                            if(skipped == true){
                            
                                skipped = false;
                            
                            } else {
                                i--;
                                    skipped = true;
                            }
                            
                            }

                    }

                explanationtext.text = plus;
			
			
			
                } else {
					// Sent once, since flg6 ends in this frame; Timer is left running because flg7
					// waits only on input.
					aka_waku.SendMessage("Akawaku") ;
				
					flg6 = false ;
					flg7 = true ;
				}

			}


			// ■■■ + 「 赤いエネルギーを使って… 」
			if (flg7) {

				// Holds the full red use line until a right-side press, which plays the sound and
				// starts the blue set with Timer at 0.
				explanationtext.text = "■" + ExplanationTextUseRedEnergy;
			    bool pushed ;
                
				    pushed = InputManager.PushRightSide();

				if (pushed==true) {
					
					SoundManager.Instance.PlaySE(Const.SE.opening_start2);
				
					flg7 = false ;
					flg8 = true ;
					Timer = 0 ;
				}

			}

		// ■■■ + 「 青システム稼働 」
		if (flg8) {

			Timer += Time.deltaTime;

			
			explanationtext.text = string.Empty;
			
			// ------------------
			if (Timer < 2.0f) {
				
				explanationtext.text = string.Empty;
			
		    } else if (Timer < 3.0f) {
				
				explanationtext.text = "■";

			} else if (Timer < ExplanationTextBlueSystemOn.Length * typeInterval + 5.0f) {

                // Typing starts at 3.0 but the window ends at Length × 0.1 + 5.0, so the longest
                // prefix, which appears at Length × 0.1 + 2.9, stays up for 2.1 Timer units before
                // the blue set spawns.
                string plus = string.Empty;
                bool skipped = false;


                for (int i = 0; i < ExplanationTextBlueSystemOn.Length; i++) {

                    if (Timer > 3.0f + typeInterval*i) {
					    plus = "■" + ExplanationTextBlueSystemOn.Substring (0, i);
                    }

                        if(plus.EndsWith(" ") == true){
                            
                            if(skipped == true){
                                
                                skipped = false;
                                
                            } else {
                                i--;
                                skipped = true;
                            }
                            
                        }
            
            }

                explanationtext.text = plus;
				
                // ------------------

            } else {
				// Builds the blue set as flg2 built the red one, five chained square clones in a
				// plus under U_01_Point and then the unit; flg8 ends in this frame, so it runs
				// once.
				sikaku_00 = (GameObject)Resources.Load ("Prefab/effect/sikaku_00") ;
				sikaku_00 = (GameObject)Instantiate (sikaku_00, U_01_Point.transform.position, Quaternion.identity) ;
				sikaku_00.transform.parent = U_01_Point.transform ;
				sikaku_00.transform.localPosition = new Vector3 (0.0f, 1.0f, 0.0f) ;
				
				sikaku_00 = (GameObject)Instantiate (sikaku_00, U_01_Point.transform.position, Quaternion.identity) ;
				sikaku_00.transform.parent = U_01_Point.transform ;
				sikaku_00.transform.localPosition = new Vector3 (1.0f, 1.0f, 0.0f) ;
				
				sikaku_00 = (GameObject)Instantiate (sikaku_00, U_01_Point.transform.position, Quaternion.identity) ;
				sikaku_00.transform.parent = U_01_Point.transform ;
				sikaku_00.transform.localPosition = new Vector3 (-1.0f, 1.0f, 0.0f) ;
				
				sikaku_00 = (GameObject)Instantiate (sikaku_00, U_01_Point.transform.position, Quaternion.identity) ;
				sikaku_00.transform.parent = U_01_Point.transform ;
				sikaku_00.transform.localPosition = new Vector3 (0.0f, 2.0f, 0.0f) ;
				
				sikaku_00 = (GameObject)Instantiate (sikaku_00, U_01_Point.transform.position, Quaternion.identity) ;
				sikaku_00.transform.parent = U_01_Point.transform ;
				sikaku_00.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f) ;
				
				// Reloaded as a prefab, then replaced by the clone that flg9 looks up again as
				// U_01(Clone) and flg16 hides.
				U_01 = (GameObject)Resources.Load ("Prefab/opening/U_01") ; 
				U_01 = (GameObject)Instantiate (U_01, U_01_Point.transform.position, Quaternion.identity) ;
				U_01.transform.parent = U_01_Point.transform ;
				
				flg8 = false ;
				flg9 = true ;
				
				Timer = 0 ;
				
			}
        }
        
        
        
        // ■■■ + 「 青いエネルギーを作って… 」
		if (flg9) {
            
            Timer += Time.deltaTime;
			
            if (Timer < 1.0f) {
                    explanationtext.text = string.Empty;
                } else if (Timer < 2.0f) {
                    explanationtext.text = "■";

				} else if (Timer < ExplanationTextBuildBlueEnergy.Length * typeInterval + 2.0f) {

                string plus = string.Empty;
                bool skipped = false;
				

                for (int i = 0; i < ExplanationTextBuildBlueEnergy.Length; i++) {
                    
                    if (Timer > 2.0f + typeInterval*i) {
					    plus = "■" + ExplanationTextBuildBlueEnergy.Substring (0, i);
                    }

                        if(plus.EndsWith(" ") == true){
                            
                            if(skipped == true){
                                
                                skipped = false;
                                
                            } else {
                                i--;
                                skipped = true;
                            }
                            
                        }

                }
                explanationtext.text = plus;

				
                } else if (Timer < ExplanationTextBuildBlueEnergy.Length * typeInterval + 3.0f) {
				
				// In the one-unit window after typing, Aowaku is sent every frame and the caption
				// keeps the last typed prefix, as this branch does not write it.
				ao_waku.SendMessage("Aowaku") ; 
                
            } else {
                // The active U_01 clone from flg8 must be found or the next line throws; enabling
                // U_rotate_blue_2 ends the build stage.
                U_01 = GameObject.Find("U_01(Clone)");
                
                U_01.GetComponent<U_rotate_blue_2>().enabled = true;
				
				flg9 = false ;
				flg10 = true ;
				Timer = 0 ;
			}
		} 

		// ■■■ + 「 青いエネルギーを作って… 」
		if (flg10) {
			
			explanationtext.text = "■" + ExplanationTextBuildBlueEnergy ;
			
			// Same wait as flg4, for opening_blue_power(Clone); here Timer is also zeroed on
			// success.
			GameObject bluepower= GameObject.Find("opening_blue_power(Clone)");
			
			
			if(bluepower)//青も同じやで。コレくっついてるかどうか。
	        {
				SoundManager.Instance.PlaySE(Const.SE.opening_start2);
				
				explanationtext.text = "connected!";
				flg10 = false ;
				flg11 = true ;
				Timer = 0 ;
			}
		}
		
		// ■■■
		else if (flg11) {
			
			explanationtext.text = "connected!";
			
			bool pushed;
			
			pushed = InputManager.PushLeftSide();
			
			if (pushed==true) {
				
				flg11 = false;
				flg11_2 = true;
				Timer = 0 ;

			}

		}
		
		// ■■■ + 「 青いエネルギーを使って… 」
		if (flg11_2) {
			
			explanationtext.text = "connected!";
			
			// Mirrors flg6 for the blue use line: blank to 2.5, ■ to 3.5, typing from 3.5, then
			// Aowaku once as the stage ends.
			Timer += Time.deltaTime;
			
			if (Timer < 2.5f) {
                    explanationtext.text = string.Empty;
                } else if (Timer < 3.5f) {
                    explanationtext.text = "■";
                } else if (Timer < ExplanationTextUseBlueEnergy.Length * typeInterval + 3.5f) {
				
                    string plus = string.Empty;
                    bool skipped = false;
			
			
                    for (int i = 0; i < ExplanationTextUseBlueEnergy.Length; i++) {

                        if (Timer > 3.5f + typeInterval*i) {
                            plus = "■" + ExplanationTextUseBlueEnergy.Substring (0, i);
                        }

                            if(plus.EndsWith(" ") == true){

                                if(skipped == true){
                                
                                    skipped = false;
                                
                                } else {
                                    i--;
                                    skipped = true;
                                }
                            
                            }
                    }

                    explanationtext.text = plus;

            } else {
                
                ao_waku.SendMessage("Aowaku") ; 
					
					flg11_2 = false ;
					
					flg11_3 = true ;
					
				}
				
			}


			// ■■■ + 「 青いエネルギーを使って… 」
			if (flg11_3) {
				
				explanationtext.text = "■" + ExplanationTextUseBlueEnergy ;
				bool pushed ;
				
				
				// Blue uses a left-side press where red used the right; it plays the sound and
				// starts the setup-complete stage with Timer at 0.
				pushed = InputManager.PushLeftSide();
				
				if (pushed==true) {
					
					SoundManager.Instance.PlaySE(Const.SE.opening_start2);
					
					flg11_3 = false ;
					flg12 = true ;
					Timer = 0 ;
				}
				
			}
			


		// ■■■  
		if (flg12) {

			flg10 = false ;
			
			// Second increment; the blank lasts only to 0.1, then ■ to 3.0 and typing from 3.0.
			Timer += Time.deltaTime;

			if (Timer < 0.1f) {
                explanationtext.text = string.Empty;
            } else if (Timer < 3.0f) {
                explanationtext.text = "■";
            } else if (Timer < ExplanationTextSetupComplete.Length * typeInterval + 3.0f) {
                string plus = string.Empty;
                bool skipped = false;


                for (int i = 0; i < ExplanationTextSetupComplete.Length; i++) {

                    if (Timer > 3.0f + typeInterval*i) {
					    plus = "■" + ExplanationTextSetupComplete.Substring (0, i);
                    }

                        if(plus.EndsWith(" ") == true){
                            
                            if(skipped == true){
                                
                                skipped = false;
                                
                            } else {
                                i--;
                                skipped = true;
                            }
                            
                        }
            
            }

                explanationtext.text = plus;
					
            } else if (Timer < ExplanationTextSetupComplete.Length * typeInterval + 4.0f) {

                // Once the full line shows, flg13 is raised and stays raised, so a release is
                // accepted from here on, including while the caption blinks.
                explanationtext.text = "■" + ExplanationTextSetupComplete;
					
					flg13 = true ;
					
            } else if (Timer < ExplanationTextSetupComplete.Length * typeInterval + 5.0f) {

                explanationtext.text = string.Empty;
					
            } else {
					
                Timer = ExplanationTextSetupComplete.Length * typeInterval + 3.0f;
					
				} 
				
			}
		
		
			// ■■■
			if (flg13) {
				
			bool pushed ;
				
				
				// Clearing flg12 along with flg13 stops the blinking loop, which has no other
				// exit.
				pushed = InputManager.Release();
				
				if (pushed==true) {
					
					SoundManager.Instance.PlaySE(Const.SE.opening_start2);
					
					flg12 = false ;
					flg13 = false ;
					flg14 = true ;
					Timer = 0 ;
				}
				
			}

		// ■■■
		if (flg14) {
			
			// Second increment; the Enjoy line types from 2.0 and, with no full-line window here,
			// hands straight to flg15 when the window closes.
			Timer += Time.deltaTime;
			
			// ------------------
			if (Timer < 1.0f) {
				
				explanationtext.text = string.Empty;
			
		    } else if (Timer < 2.0f) {
				
				explanationtext.text = "■";
				
			} else if (Timer < ExplanationTextEnjoy.Length * typeInterval + 2.0f) {

                string plus = string.Empty;
                bool skipped = false;


                for (int i = 0; i < ExplanationTextEnjoy.Length; i++) {
                    
                    if (Timer > 2.0f + typeInterval*i) {
					    plus = "■" + ExplanationTextEnjoy.Substring (0, i);
                    }

                        if(plus.EndsWith(" ") == true){
                            
                            if(skipped == true){
                                
                                skipped = false;
                                
                            } else {
                                i--;
                                skipped = true;
                            }
                            
                        }
            
            }

                explanationtext.text = plus;
				
                // ------------------

            } else {
                flg14 = false ;
                flg15 = true ;
                Timer = 0 ;

			} 

		} 	
	
		// ■■■
		if (flg15) {
				
			Debug.Log ("flg15") ;
				
			// flg15 and flg16 write the whole Enjoy line every frame, completing the prefix left
			// by flg14.
			explanationtext.text = "■" + ExplanationTextEnjoy ;
				
			Timer += Time.deltaTime ;
				
			// The first frame from 0.1 on attaches one effect to U_00 and moves the stage on.
			if(Timer >= 0.1f ) { 
					
				// Reloaded, as the field is overwritten with the clone below.
				Eff_kasuri_1 = (GameObject)Resources.Load ("Prefab/effect/Eff_kasuri_1"); 
					
				Eff_kasuri_1 = (GameObject)Instantiate (Eff_kasuri_1, U_00.transform.position, Quaternion.identity) ;
					
				Eff_kasuri_1.transform.parent = U_00.transform ;
					
				Eff_kasuri_1.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f) ;
					
				// U_00 is the clone found in flg3. Disabling its Renderer hides only that object,
				// so the effect just parented to it still renders.
				U_00.renderer.enabled = false ; 
					
				flg15 = false ; 
					
				flg16 = true ; 
					
				Timer = 0; 
					
			} 
				
		} 
		
		// ■■■
		if (flg16) {
			
			explanationtext.text = "■" + ExplanationTextEnjoy ;
			
			Timer += Time.deltaTime ;
			
			// At the doubled rate Timer reaches 2.1 about 1.05 s after flg16 begins; the blue unit
			// U_01, found in flg9, then gets the same effect and is hidden.
			if(Timer >= 2.1f ) { 
			
			Eff_kasuri_1 = (GameObject)Resources.Load ("Prefab/effect/Eff_kasuri_1"); 
			
			Eff_kasuri_1 = (GameObject)Instantiate (Eff_kasuri_1, U_01.transform.position, Quaternion.identity) ;
			
			Eff_kasuri_1.transform.parent = U_01.transform ;
			
			Eff_kasuri_1.transform.localPosition = new Vector3 (0.0f, 0.0f, 0.0f) ;
			
			U_01.renderer.enabled = false ; 
			
			
			if(Timer >= 2.2f ) { 
				
				flg15 = false ; 
				
				flg16 = true ; 
				
				Timer = 0; 
				
			} 	
				
				// flg16 is cleared and flg17 raised on every pass through this branch, so the U_01
				// effect is spawned once.
				flg16 = false ; 
				
				flg17 = true ; 
				
			} 
			
		} 
		
		// ■■■
		if (flg17) {
			
			Debug.Log ("flg17") ;
			
			Timer += Time.deltaTime ;
			
			if(Timer >= 1.5f ) { 
				
				// Cleared before spawning, so this runs once. No stage flag follows, and the
				// caption stays on the Enjoy line until Giji_fade raises flg18.
				flg17 = false ; 
				
				// Needs an object tagged Player; FindGameObjectWithTag returns null otherwise and
				// the next lines throw.
				player = GameObject.FindGameObjectWithTag("Player");
				
				// The prefab field becomes the clone. It is created at the player's position, then
				// moved to x −1, z 0 and 80 below the player's y; a player at y 10 puts it at (−1,
				// −70, 0).
				opening_Lust_CUBE = (GameObject)Instantiate( opening_Lust_CUBE, player.transform.position, Quaternion.identity);
				opening_Lust_CUBE.transform.position = new Vector3(-1.0f, player.transform.position.y-80.0f, 0.0f);
				
				Timer = 0 ; 
				
			} 
			
		} 
		
		// ■■■
		if (flg18) {
			
			// Second increment. Giji_fade leaves Timer as it is, so the hold and fade windows are
			// measured from the last reset rather than from the call.
			Timer += Time.deltaTime ;
			
			if (Timer < 4.0f) {
				
				explanationtext.text = "■" + ExplanationTextEnjoy;
				
			} else if (Timer < ExplanationTextEnjoy.Length * typeInterval + 4.0f) {
					
				// Erases from the end: the prefix length is Length − i for the last i with Timer >
				// 4.0 + 0.1 × i, one character per 0.1; Length 10 at Timer 4.25 leaves 8, and at
				// least one character remains until the window closes.
				string plus = string.Empty;
				
				for (int i = 0; i < ExplanationTextEnjoy.Length; i++) { 
				if (Timer > 4.0f + typeInterval*i) {
						plus = "■" + ExplanationTextEnjoy.Substring (0, ExplanationTextEnjoy.Length - i);
							
				    } 
				} 
				
				explanationtext.text = plus;
					
				} else {
					
					explanationtext.text = string.Empty ;
					
				}
				
			} 	

	}

	/// <summary>
	/// Private, so it is reached by name, for example through SendMessage; the fade begins at the
	/// next Update that runs.
	/// </summary>
	void Giji_fade() { 
	    
		flg18 = true ; 
	    
	}

};
