/*
 * Runs a timed opening tutorial in a Unity scene. It types prompts into one UI Text, spawns
 * prefabs under points that are children of the main camera, and waits for touch input or for
 * named objects to appear. Start looks up scene objects, loads prefabs and localized strings, and
 * plays a sound. After that, all work happens in Update, which advances Timer each frame and then
 * runs every phase whose flag is set. After the last prompt it hides U_00 and U_01 behind
 * Eff_kasuri_1 effects, spawns opening_Lust_CUBE below the Player, and waits for Giji_fade to
 * start the closing erase.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial driven by one shared Timer and a chain of flags. Each flag gates one phase, and each
/// phase clears its own flag and sets the next one. All phases are tested in source order within
/// one Update, so a phase that sets the next flag lets that next phase run in the same frame; the
/// "connected!" waits (flg5, flg11) alone start in the next frame.
/// </summary>
public class opening : MonoBehaviour {

	/// <summary>
	/// Shared clock for every phase. Most phases set it to 0 when they hand over, so each phase's
	/// bands are measured from its own start. The exceptions are the flg4 hand-over and Giji_fade.
	/// </summary>
	private float Timer;
	/// <summary>
	/// One flag per phase. Many flags can be false at once, and normally only one phase flag is
	/// true. A waiting flag such as flg1 or flg13 is set alongside the typing phase that blinks its
	/// prompt.
	/// </summary>
	private bool flg1;
	private bool flg2;
	private bool flg3;
	private bool flg4;
	private bool flg5;
	private bool flg6;
	private bool flg7;
	private bool flg8;
	private bool flg9;
	private bool flg10;
	private bool flg11;
	/// <summary>
	/// flg11_2 and flg11_3 are the blue counterparts of flg6 and flg7. They are checked in that
	/// order between flg11 and flg12.
	/// </summary>
	private bool flg11_2;
	private bool flg11_3;
	private bool flg12;
	private bool flg13;
	private bool flg14;
	private bool flg15;
	private bool flg16;
	private bool flg17;
	private bool flg18;

	/// <summary>
	/// Looked up by hierarchy path in Start. Its Text component is the only place any prompt is
	/// written.
	/// </summary>
	private GameObject explanation;
	private Text explanationtext;
	private GameObject Main_Camera;
	/// <summary>
	/// Anchor for the red-side spawns. The five sikaku_00 copies and the U_00 instance are parented
	/// to it, so they follow the camera.
	/// </summary>
	private GameObject U_00_Point;
	private GameObject sikaku_00;
	/// <summary>
	/// Holds the prefab from Start until flg2 spawns it. From then on it refers to the scene
	/// instance, which flg15 hides.
	/// </summary>
	private GameObject U_00;
	private GameObject redpower;
	private GameObject U_01_Point;
	private GameObject U_01;
	private GameObject Eff_kasuri_1;
	private GameObject opening_Lust_CUBE;
	/// <summary>
	/// Assigned only in flg17, from the object tagged Player.
	/// </summary>
	private GameObject player;
	private GameObject aka_waku;
	private GameObject ao_waku;

	/// <summary>
	/// Starts true, so the intro prompt phase runs from the first frame until the first accepted
	/// release clears it.
	/// </summary>
	private bool flg = true;
	
	/// <summary>
	/// Makes sure PlayBGM is called only once, on the first Update frame with Timer below 0.4.
	/// </summary>
	private bool playBGM;

	/// <summary>
	/// Filled from Localization in Start. Each of these is shown as the steady text of a phase:
	/// RedSystemOn in flg3, BuildRedEnergy in flg4, UseRedEnergy in flg7, BlueSystemOn in flg9,
	/// BuildBlueEnergy in flg10, UseBlueEnergy in flg11_3, and Enjoy in flg15 and flg16. Only
	/// RedSystemOn is also sliced for typing.
	/// </summary>
	private string ExplanationTextRedSystemOn = string.Empty;
	private string ExplanationTextBuildRedEnergy = string.Empty;
	private string ExplanationTextUseRedEnergy = string.Empty;
	private string ExplanationTextBlueSystemOn = string.Empty;
	private string ExplanationTextBuildBlueEnergy = string.Empty;
	private string ExplanationTextUseBlueEnergy = string.Empty;
	private string ExplanationTextEnjoy = string.Empty;

	// Use this for initialization
	void Start () {
		// A slash in the Find argument selects a child by hierarchy path. If Canvas 1 or its
		// explanation child is missing, Find returns null and the next line throws.
		explanation = GameObject.Find ("Canvas 1/explanation");
		explanationtext = explanation.GetComponent < Text > ();
		
		// The strings are read once here, so a language change after Start is not picked up by
		// this component.
		ExplanationTextRedSystemOn = Localization.LocalizeLanguage.Get("Opening:RedSystemOn");
		ExplanationTextBuildRedEnergy = Localization.LocalizeLanguage.Get("Opening:BuildRedEnergy");
		ExplanationTextUseRedEnergy = Localization.LocalizeLanguage.Get("Opening:UseRedEnergy");
		ExplanationTextBlueSystemOn = Localization.LocalizeLanguage.Get("Opening:BlueSystemOn");
		ExplanationTextBuildBlueEnergy = Localization.LocalizeLanguage.Get("Opening:BuildBlueEnergy");
		ExplanationTextUseBlueEnergy = Localization.LocalizeLanguage.Get("Opening:UseBlueEnergy");
		ExplanationTextEnjoy = Localization.LocalizeLanguage.Get("Opening:Enjoy");

		Main_Camera =  GameObject.Find ("Main Camera");
		U_00_Point =  GameObject.Find ("Main Camera/U_00_Point");
		
		// Loaded here and reloaded again right before each spawn band, because the spawn code
		// reuses this field for the clones it creates.
		sikaku_00 =  (GameObject)Resources.Load ("Prefab/effect/sikaku_00");	
		
		U_00 =  (GameObject)Resources.Load ("Prefab/opening/U_00");
			
		U_01_Point =  GameObject.Find ("Main Camera/U_01_Point");

		U_01 =  (GameObject)Resources.Load ("Prefab/opening/U_01");
		
		Eff_kasuri_1 =  (GameObject)Resources.Load ("Prefab/effect/Eff_kasuri_1");	
		
		// The prefab is kept until flg17 replaces the field with the spawned instance.
		opening_Lust_CUBE =  (GameObject)Resources.Load ("Prefab/opening/opening_Lust_CUBE");

		// The start sound plays in Start. The BGM waits for the first Update.
		SoundManager.Instance.PlaySE( 0);
		
		// aka_waku and ao_waku receive the Akawaku and Aowaku messages that flg3, flg6, flg9 and
		// flg11_2 send by name.
		aka_waku =  GameObject.Find ("Main Camera/aka_waku");
		ao_waku =  GameObject.Find ("Main Camera/ao_waku");
	}
	
	// Update is called once per frame
	void Update () {	
		// Every frame adds deltaTime here once. Phases flg2, flg3, flg6, flg8, flg9, flg11_2,
		// flg12 and flg14 to flg18 add it a second time, so inside those phases Timer runs at
		// about twice real time. For example, a band ending at 5.0 is reached about 2.5 s after
		// that phase starts. The intro and the input waits add nothing more.
		Timer+=Time.deltaTime;

		if (flg) {
			// The intro has no second add, so these bands are real seconds. After 0.4 s of blank
			// text the prompt grows by one step each 0.1 s, until it is complete at 2.3.
			if (Timer < 0.4f) {
				if (!playBGM) {
					SoundManager.Instance.PlayBGM( 4);
					playBGM = true;
				}
				explanationtext.text =  string.Empty ;	
			} else if (Timer < 0.9f) {
				explanationtext.text = "■";
			} else if (Timer < 1.0f) {
				explanationtext.text = "■が";
			} else if (Timer < 1.1f) {
				explanationtext.text = "■がめ";
			} else if (Timer < 1.2f) {
				explanationtext.text = "■がめん";
			} else if (Timer < 1.3f) {
				explanationtext.text = "■画面";
			} else if (Timer < 1.4f) {
				explanationtext.text = "■画面を";
			} else if (Timer < 1.5f) {
				explanationtext.text = "■画面をた";
			} else if (Timer < 1.6f) {
				explanationtext.text = "■画面をたっ";
			} else if (Timer < 1.7f) {
				explanationtext.text = "■画面をたっち";
			} else if (Timer < 1.8f) {
				explanationtext.text = "■画面をタッチ";
			} else if (Timer < 1.9f) {
				explanationtext.text = "■画面をタッチし";
			} else if (Timer < 2.0f) {
				explanationtext.text = "■画面をタッチして";
			} else if (Timer < 2.1f) {
				explanationtext.text = "■画面をタッチしてく";
			} else if (Timer < 2.2f) {
				explanationtext.text = "■画面をタッチしてくだ";
			} else if (Timer < 2.3f) {
				explanationtext.text = "■画面をタッチしてくださ";
			} else if (Timer < 2.4f) {
				explanationtext.text = "■画面をタッチしてください";
				// Touch input is accepted only once the full prompt has been shown. flg1 stays
				// true afterward; the blink below arms it too, as a long frame can jump this band.
				flg1=true;
			} else if (Timer < 3.5f) {
				explanationtext.text = "";
			} else if (Timer < 4.5f) {
				explanationtext.text = "■画面をタッチしてください";
				flg1=true;
			} else if (Timer < 5.5f) {
				// Rewinding to 2.5 lands in the blank band. The prompt then blinks, blank until
				// 3.5 and shown until 4.5, and repeats until a release is accepted.
				Timer = 2.5f;
			}
		}
		
		// A release only counts once flg1 is set. Clearing flg stops the intro blink, and Timer
		// restarts at 0 so that flg2, which is checked next, begins from its own zero in this same
		// frame.
		if( flg1 && InputManager.Release()){
			SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
			flg=false;
			flg1=false;
			flg2=true;	
			Timer=0;
		}
		
		if (flg2 ) {
			// Second add, so flg2 reaches its 5.0 spawn band about 2.5 s after the release.
			Timer += Time.deltaTime;
			// This blank is overwritten by whichever band below matches. It only remains if Timer
			// is 7.0 or more.
			explanationtext.text =  string.Empty ;	
			if (Timer < 1.0f) {
				explanationtext.text =  string.Empty;	
			} else if (Timer < 2.0f) {
				explanationtext.text = "■";
			} else if (Timer < 2.5f) {
				// The slices go up to Substring(0,19), so the localized RedSystemOn text must be
				// at least 19 characters long, or Substring throws an ArgumentOutOfRangeException.
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,1);
			} else if (Timer < 2.7f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,2);
			} else if (Timer < 2.9f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,3);
			} else if (Timer < 3.0f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,4);
			} else if (Timer < 3.2f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,5);
			} else if (Timer < 3.3f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,6);
			} else if (Timer < 3.5f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,7);
			} else if (Timer < 3.6f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,8);
			} else if (Timer < 3.7f) {
				// The prefix length jumps from 8 to 11, then to 13 and 15. Some bands therefore
				// add two or three characters at once. At Timer 3.65 the text is the marker plus
				// the first 11 characters.
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,11);
			} else if (Timer < 3.8f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,13);
			} else if (Timer < 3.9f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,15);
			} else if (Timer < 4.0f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,16);
			} else if (Timer < 4.1f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,17);
			} else if (Timer < 5.0f) {
				explanationtext.text = "■"+ExplanationTextRedSystemOn.Substring(0,19);
			} else if (Timer < 7.0f) {
				sikaku_00 =  (GameObject)Resources.Load ("Prefab/effect/sikaku_00");	
				// Each copy is created at the point's world position, then parented, and then its
				// localPosition is overwritten. The five offsets (0,1), (1,1), (-1,1), (0,2) and
				// (0,0) form a plus shape centred one unit above the point.
				sikaku_00 = (GameObject)Instantiate(sikaku_00, U_00_Point.transform.position, Quaternion.identity);
				sikaku_00.transform.parent = U_00_Point.transform;
				sikaku_00.transform.localPosition =new Vector3(0,1,0);
				// From here on, sikaku_00 holds the clone made just before, so each later
				// Instantiate copies that clone instead of the prefab. The reload at the top of
				// the band restores the prefab for the next spawn.
				sikaku_00 = (GameObject)Instantiate(sikaku_00, U_00_Point.transform.position, Quaternion.identity);
				sikaku_00.transform.parent = U_00_Point.transform;
				sikaku_00.transform.localPosition =new Vector3(1,1,0);		
				sikaku_00 = (GameObject)Instantiate(sikaku_00, U_00_Point.transform.position, Quaternion.identity);
				sikaku_00.transform.parent = U_00_Point.transform;
				sikaku_00.transform.localPosition =new Vector3(-1,1,0);			
				sikaku_00 = (GameObject)Instantiate(sikaku_00, U_00_Point.transform.position, Quaternion.identity);
				sikaku_00.transform.parent = U_00_Point.transform;
				sikaku_00.transform.localPosition =new Vector3(0,2,0);			
				sikaku_00 = (GameObject)Instantiate(sikaku_00, U_00_Point.transform.position, Quaternion.identity);
				sikaku_00.transform.parent = U_00_Point.transform;
				sikaku_00.transform.localPosition =new Vector3(0,0,0);			
				
				// From now on, the U_00 field refers to the scene instance rather than the prefab.
				U_00 = (GameObject)Instantiate(U_00, U_00_Point.transform.position, Quaternion.identity);
				U_00.transform.parent = U_00_Point.transform;
				flg2=false;
				flg3=true;
				Timer=0;
			}
		}
	
		if (flg3) {
			explanationtext.text = "■"+ ExplanationTextRedSystemOn;
			Timer += Time.deltaTime;
			// The bands type the right-side prompt with doubled Timer. The text first grows in
			// kana, is replaced by its kanji form, briefly shrinks and regrows, and then adds
			// red_ENERGY.
			if (Timer < 1.0f) {
				explanationtext.text =  string.Empty;	
			} else if (Timer < 2.0f) {
				explanationtext.text = "■";	
			 } else if(Timer < 2.3f){
				explanationtext.text="■み";
			} else if(Timer < 2.5f){
				explanationtext.text="■みぎ";
			} else if(Timer < 2.7f){
				explanationtext.text="■右";
			} else if(Timer < 3.0f){
				explanationtext.text="■右が";	
			} else if(Timer < 3.2f){
				explanationtext.text="■右がめ";
			} else if(Timer < 3.3f){
				explanationtext.text="■右がめん";
			} else if(Timer < 3.5f){
				explanationtext.text="■右がめんを";
			} else if(Timer < 3.6f){
				explanationtext.text="■右がめんをた";
			} else if(Timer < 3.7f){
				explanationtext.text="■右がめんをたっ";	
			} else if(Timer < 3.8f){
				explanationtext.text="■右がめんをたっち";
			} else if(Timer < 3.9f){
				explanationtext.text="■右画面をタッチ";
			} else if(Timer < 4.0f){
				explanationtext.text="■右画面をタッチし";
			} else if(Timer < 4.1f){
				explanationtext.text="■右画面をタッチしく";	
			} else if(Timer < 4.2f){
				explanationtext.text="■右画面をタッチしくだ";
			} else if(Timer < 4.3f){
				explanationtext.text="■右画面をタッチしくださ";	
			} else if(Timer < 4.4f){
				explanationtext.text="■右画面をタッチしください";
			} else if(Timer < 4.6f){
				explanationtext.text="■右画面をタッチしください.";	
			} else if(Timer < 6.2f){
				explanationtext.text="■右画面をタッチしください";	
			} else if(Timer < 6.3f){
				explanationtext.text="■右画面をタッチしくださ";		
			} else if(Timer < 6.4f){
				explanationtext.text="■右画面をタッチしくだ";				
			} else if(Timer < 6.5f){
				explanationtext.text="■右画面をタッチしく";				
			} else if(Timer < 6.6f){
				explanationtext.text="■右画面をタッチし";			
			} else if(Timer < 7.0f){
				explanationtext.text="■右画面をタッチして";			
			} else if(Timer < 8.0f){
				explanationtext.text="■右画面をタッチしてr";			
			} else if(Timer < 8.1f){
				explanationtext.text="■右画面をタッチしてre";			
			} else if(Timer < 8.2f){
				explanationtext.text="■右画面をタッチしてred";		
			} else if(Timer < 8.3f){
				explanationtext.text="■右画面をタッチしてred_";		
			} else if(Timer < 8.4f){
				explanationtext.text="■右画面をタッチしてred_E";	
			} else if(Timer < 8.5f){
				explanationtext.text="■右画面をタッチしてred_EN";				
			} else if(Timer < 8.6f){
				explanationtext.text="■右画面をタッチしてred_ENE";			
			} else if(Timer < 8.7f){
				explanationtext.text="■右画面をタッチしてred_ENER";		
			} else if(Timer < 8.8f){
				explanationtext.text="■右画面をタッチしてred_ENERG";			
			} else if(Timer < 8.9f){
				explanationtext.text="■右画面をタッチしてred_ENERGY";		
			} else if(Timer < 9.0f){
				explanationtext.text="■右画面をタッチしてred_ENERGYをた";
			} else if(Timer < 9.2f){
				explanationtext.text="■右画面をタッチしてred_ENERGYをため";		
			} else if(Timer < 9.3f){
				explanationtext.text="■右画面をタッチしてred_ENERGYをためてく";	
			} else if(Timer < 9.5f){
				explanationtext.text="■右画面をタッチしてred_ENERGYをためてくださ";		
			} else if(Timer < 9.7f){
				explanationtext.text="■右画面をタッチしてred_ENERGYをためてください";	
			} else if(Timer < 11.0f){
				// Akawaku is sent on every frame while Timer is between 9.7 and 11.0, which is
				// about 0.65 s of real time, not just once.
				explanationtext.text="■右画面をタッチしてred_ENERGYを溜めてください";	
				aka_waku.SendMessage("Akawaku");
			} else if(Timer < 12.0f){
				// The 11.0 to 12.0 band hands over in a single frame. flg4 is checked next in this
				// same frame and replaces the text.
				flg3=false;
				flg4=true;		
				// The unit is looked up again by its clone name. If no active object named
				// U_00(Clone) exists, Find returns null and the GetComponent call throws. Enabling
				// U_rotate_2 starts that component only from this point.
				U_00 = GameObject.Find ("U_00(Clone)");	
				U_00.GetComponent < U_rotate_2 > ().enabled =true;
				Timer=0;
			}
		}
		
		if (flg4) {
			explanationtext.text = "■"+ ExplanationTextBuildRedEnergy;

						// Polls with Find on every frame until an object named
						// opening_red_power(Clone) exists. The implicit GameObject-to-bool test is
						// false for null or destroyed objects.
						GameObject opening_red_power = GameObject.Find ("opening_red_power(Clone)");
						if (opening_red_power) {
							SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
							explanationtext.text = "connected!";
							// Timer is not reset here. flg5 does not read it, and flg5 sets it to
							// 0 itself when it hands over.
							flg4=false;
							flg5=true;		
						}
		}
				
		else if(flg5 )	{
			explanationtext.text = "connected!";
			// A right-side push advances the phase. The else keeps the push that put the power out
			// from passing this wait in the same frame.
			if(InputManager.PushRightSide()){
				flg5=false;
				flg6=true;		
				Timer=0;
			}	
		}
		if (flg6) {
			explanationtext.text = "connected!";
			Timer += Time.deltaTime;
			// With the doubled Timer, the first 2.5 units are about 1.25 s of blank text after the
			// push. The typed sentence then completes after 10.4.
			if (Timer < 2.5f) {
				explanationtext.text = "";	
			}else if(Timer < 3.0f){
				explanationtext.text="■";	
			}else if(Timer < 4.0f){
				explanationtext.text="■み";		
			}else if(Timer < 4.1f){
				explanationtext.text="■みぎ";			
			}else if(Timer < 4.2f){
				explanationtext.text="■右";			
			}else if(Timer < 4.4f){
				explanationtext.text="■右が";			
			}else if(Timer < 4.5f){
				explanationtext.text="■右がめ";			
			}else if(Timer < 4.7f){
				explanationtext.text="■右がめん";			
			}else if(Timer < 4.9f){
				explanationtext.text="■右がめんを";			
			}else if(Timer < 5.1f){
				explanationtext.text="■右がめんをた";			
			}else if(Timer < 5.3f){
				explanationtext.text="■右がめんをたっち";						
			}else if(Timer < 5.5f){
				explanationtext.text="■右画面をタッチ";						
			}else if(Timer < 5.7f){
				explanationtext.text="■右画面をタッチす";						
			}else if(Timer < 6f){
				explanationtext.text="■右画面をタッチする";						
			}else if(Timer < 6.2f){
				explanationtext.text="■右画面をタッチするこ";						
			}else if(Timer < 6.4f){
				explanationtext.text="■右画面をタッチすること";						
			}else if(Timer < 6.6f){
				explanationtext.text="■右画面をタッチすることで";						
			}else if(Timer < 6.8f){
				explanationtext.text="■右画面をタッチすることでr";						
			}else if(Timer < 7f ){
				explanationtext.text="■右画面をタッチすることでre";						
			}else if(Timer < 7.1f){
				explanationtext.text="■右画面をタッチすることでred";						
			}else if(Timer < 7.2f){
				explanationtext.text="■右画面をタッチすることでred_";						
			}else if(Timer < 7.3f){
				explanationtext.text="■右画面をタッチすることでred_P";						
			}else if(Timer < 7.4f){
				explanationtext.text="■右画面をタッチすることでred_POW";						
			}else if(Timer < 7.5f){
				explanationtext.text="■右画面をタッチすることでred_POWE";						
			}else if(Timer < 7.6f){
				explanationtext.text="■右画面をタッチすることでred_POWER";						
			}else if(Timer < 7.7f){
				explanationtext.text="■右画面をタッチすることでred_POWERを";						
			}else if(Timer < 7.9f){
				explanationtext.text="■右画面をタッチすることでred_POWERをし";						
			}else if(Timer < 8.1f){
				explanationtext.text="■右画面をタッチすることでred_POWERをしよ";						
			}else if(Timer < 8.3f){
				explanationtext.text="■右画面をタッチすることでred_POWERをしよう";						
			}else if(Timer < 8.5f){
				explanationtext.text="■右画面をタッチすることでred_POWERを使用";						
			}else if(Timer < 10.0f){
				explanationtext.text="■右画面をタッチすることでred_POWERを使用で";						
			}else if(Timer < 10.3f){
				explanationtext.text="■右画面をタッチすることでred_POWERを使用でき";						
			}else if(Timer < 10.4f){
				explanationtext.text="■右画面をタッチすることでred_POWERを使用できま";						
			}else{
				explanationtext.text="■右画面をタッチすることでred_POWERを使用できます";						
				aka_waku.SendMessage("Akawaku");
				flg6=false;
				flg7=true;
				}
		}
		// flg7 is checked right after flg6, so the localized UseRedEnergy text replaces flg6's
		// final sentence in the same frame. flg7 then waits for a right-side push.
		if (flg7) {
			explanationtext.text="■"+ ExplanationTextUseRedEnergy;
			if(InputManager.PushRightSide()){
				// The push sound plays only on this wait, not on the flg5 wait.
				SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
				flg7=false;
				flg8=true;	
				Timer=0;
			}
		}
		if (flg8) {
			Timer += Time.deltaTime  ;	
			explanationtext.text = string.Empty;	
		// Mirrors flg2 for the blue side. The typed title is hard-coded rather than sliced from a
		// localized string, and the spawn band starts at 9.05, about 4.5 s after the push.
		if (Timer < 2.0f) {
			explanationtext.text = "";	
		} else if (Timer < 3.0f) {
			explanationtext.text ="■";
		} else if (Timer < 4.5f) {
			explanationtext.text ="■b";
		} else if (Timer < 4.6f) {
			explanationtext.text ="■bl";
		} else if (Timer < 4.7f) {
			explanationtext.text ="■blu";
		} else if (Timer < 4.8f) {
			explanationtext.text ="■blue";
		} else if (Timer < 5.2f) {
			explanationtext.text ="■blue_";
		} else if (Timer < 5.3f) {
			explanationtext.text ="■blue_P";
		} else if (Timer < 5.4f) {
			explanationtext.text ="■blue_PO";
		} else if (Timer < 5.5f) {
			explanationtext.text ="■blue_POW";
		} else if (Timer < 5.6f) {
			explanationtext.text ="■blue_POWE";
		} else if (Timer < 5.7f) {
			explanationtext.text ="■blue_POWER";
		} else if (Timer < 5.8f) {
			explanationtext.text ="■blue_POWER_";
		} else if (Timer < 5.9f) {
			explanationtext.text ="■blue_POWER_s";
		} else if (Timer < 6.0f) {
			explanationtext.text ="■blue_POWER_sy";
		} else if (Timer < 6.1f) {
			explanationtext.text ="■blue_POWER_sys";
		}else if (Timer < 6.2f) {
			explanationtext.text ="■blue_POWER_syst";
		}else if (Timer < 6.3f) {
			explanationtext.text ="■blue_POWER_syste";
		}else if (Timer < 6.4f) {
			explanationtext.text ="■blue_POWER_system";
		}else if (Timer < 6.5f) {
			explanationtext.text ="■blue_POWER_system_";
		} else if (Timer < 7.0f) {
			explanationtext.text ="■blue_POWER_system_o";
		} else if (Timer < 9.05f) {
			explanationtext.text ="■blue_POWER_system_on";
		} else if (Timer < 10.1f) {
				// Same spawn pattern as flg2, with U_01_Point as the anchor. The reload is needed
				// because the previous flg2 spawn left a clone in sikaku_00.
				sikaku_00 =  (GameObject)Resources.Load ("Prefab/effect/sikaku_00");	
				sikaku_00 = (GameObject)Instantiate(sikaku_00, U_01_Point.transform.position, Quaternion.identity);
				sikaku_00.transform.parent = U_01_Point.transform;
				sikaku_00.transform.localPosition =new Vector3(0,1,0);
				sikaku_00 = (GameObject)Instantiate(sikaku_00, U_01_Point.transform.position, Quaternion.identity);
				sikaku_00.transform.parent = U_01_Point.transform;
				sikaku_00.transform.localPosition =new Vector3(1,1,0);		
				sikaku_00 = (GameObject)Instantiate(sikaku_00, U_01_Point.transform.position, Quaternion.identity);
				sikaku_00.transform.parent = U_01_Point.transform;
				sikaku_00.transform.localPosition =new Vector3(-1,1,0);			
				sikaku_00 = (GameObject)Instantiate(sikaku_00, U_01_Point.transform.position, Quaternion.identity);
				sikaku_00.transform.parent = U_01_Point.transform;
				sikaku_00.transform.localPosition =new Vector3(0,2,0);			
				sikaku_00 = (GameObject)Instantiate(sikaku_00, U_01_Point.transform.position, Quaternion.identity);
				sikaku_00.transform.parent = U_01_Point.transform;
				sikaku_00.transform.localPosition =new Vector3(0,0,0);			
				
				// U_01 still holds the prefab from Start at this point, so the reload gives the
				// same object. After the next line the field refers to the scene instance.
				U_01 =  (GameObject)Resources.Load ("Prefab/opening/U_01");				
				U_01 = (GameObject)Instantiate(U_01, U_01_Point.transform.position, Quaternion.identity);
				U_01.transform.parent = U_01_Point.transform;			
			flg8=false;
			flg9=true;	
			Timer=0;
			}
		}
		
		if (flg9) {
			// Each band below overwrites this localized text. The hand-over band does not, but
			// flg10 replaces it in that same frame.
			explanationtext.text = "■"+ ExplanationTextBlueSystemOn;
		   Timer += Time.deltaTime  ;	
			if (Timer < 1.0f) {
				explanationtext.text = "";	
			} else if (Timer < 2.0f) {
				explanationtext.text = "■";	
			}else if (Timer < 2.2f) {
				explanationtext.text = "■ど";
			}else if (Timer < 2.4f) {
				explanationtext.text = "■どう";
			}else if (Timer < 2.6f) {
				explanationtext.text = "■どうよ";
			}else if (Timer < 2.8f) {
				explanationtext.text = "■どうよう";
			}else if (Timer < 3.0f) {
				explanationtext.text = "■どうように";
			}else if (Timer < 3.1f) {
				explanationtext.text = "■同様に";
			}else if (Timer < 3.7f) {
				explanationtext.text = "■同様にひ";
			}else if (Timer < 3.8f) {
				explanationtext.text = "■同様にひだ";
			}else if (Timer < 4f) {
				explanationtext.text = "■同様にひだり";
			}else if (Timer < 4.2f) {
				explanationtext.text = "■同様にひだりが";
			}else if (Timer < 4.4f) {
				explanationtext.text = "■同様にひだりがめ";
			}else if (Timer < 4.6f) {
				explanationtext.text = "■同様にひだりがめん";
			}else if (Timer < 4.7f) {
				explanationtext.text = "■同様に左画面";
			}else if (Timer < 5f) {
				explanationtext.text = "■同様に左画面を";
			}else if (Timer < 5.1f) {
				explanationtext.text = "■同様に左画面をた";
			}else if (Timer < 5.2f) {
				explanationtext.text = "■同様に左画面をたっ";
			}else if (Timer < 5.3f) {
				explanationtext.text = "■同様に左画面をたっち";
			}else if (Timer < 5.6f) {
				explanationtext.text = "■同様に左画面をタッチ";
			}else if (Timer < 5.7f) {
				explanationtext.text = "■同様に左画面をタッチし";
			}else if (Timer < 5.9f) {
				explanationtext.text = "■同様に左画面をタッチして";
			}else if (Timer < 6f) {
				explanationtext.text = "■同様に左画面をタッチしてb";
			}else if (Timer < 6.1f) {
				explanationtext.text = "■同様に左画面をタッチしてbl";
			}else if (Timer < 6.2f) {
				explanationtext.text = "■同様に左画面をタッチしてblu";
			}else if (Timer < 6.3f) {
				explanationtext.text = "■同様に左画面をタッチしてblue";
			}else if (Timer < 6.4f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_";
			}else if (Timer < 6.5f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_E";
			}else if (Timer < 6.6f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENE";
			}else if (Timer < 6.7f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENER";
			}else if (Timer < 6.8f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERG";
			}else if (Timer < 6.9f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERGY";
			}else if (Timer < 7.0f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERGYを";
			}else if (Timer < 7.2f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERGYをた";
			}else if (Timer < 7.5f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERGYをため";
			}else if (Timer < 7.8f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERGYをためて";
			}else if (Timer < 8.0f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERGYをためてく";
			}else if (Timer < 8.1f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERGYをためてくだ";
			}else if (Timer < 8.2f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERGYをためてくださ";
			}else if (Timer < 8.3f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERGYをためてください";
			}else if (Timer < 9.2f) {
				explanationtext.text = "■同様に左画面をタッチしてblue_ENERGYを溜めてください";
				// Aowaku is repeated on every frame while Timer is between 8.3 and 9.2, the blue
				// counterpart of the Akawaku sends in flg3.
				ao_waku.SendMessage("Aowaku");
			}else if (Timer < 10.0f) {
				// Setting flg10 before clearing flg9 is harmless, because flg10 is only tested
				// after this block. It starts in this same frame either way.
				flg10=true;		
				// As at U_00, the instance is found again by name and its U_rotate_blue_2 is
				// enabled. If the name is missing, the next line throws.
				U_01 = GameObject.Find ("U_01(Clone)");	
				U_01.GetComponent < U_rotate_blue_2 > ().enabled =true;
				flg9=false;
				Timer=0;
			}
		}
		if (flg10) {
			explanationtext.text = "■"+ ExplanationTextBuildBlueEnergy;

							// Polls each frame for opening_blue_power(Clone), as flg4 does for the
							// red object. Unlike flg4, this hand-over also resets Timer.
							GameObject opening_blue_power = GameObject.Find ("opening_blue_power(Clone)");
							if (opening_blue_power) {
								SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
								explanationtext.text = "connected!";
								flg10=false;
								flg11=true;		
								Timer=0;
							}
		}
		
		
		else if(flg11 )	{
			explanationtext.text = "connected!";	
			// Waits for a left-side push. Because of the else, the frame that set flg11 cannot
			// also pass this test.
			if(InputManager.PushLeftSide()){
				flg11=false;
				flg11_2=true;	
				Timer=0;
			}	
		}
		
		if (flg11_2) {
			explanationtext.text = "connected!";
			Timer += Time.deltaTime;
			// Mirrors flg6 for the left side with doubled Timer. The catch-all else below hands
			// over at 10.4 or later and sends Aowaku once.
			if (Timer < 2.5f) {
				explanationtext.text = "";	
			}else if(Timer < 3.0f){
				explanationtext.text="■";	
			}else if(Timer < 3.5f){
				explanationtext.text="■ひ";		
			}else if(Timer < 3.8f){
				explanationtext.text="■ひだ";			
			}else if(Timer < 4.1f){
				explanationtext.text="■ひだり";			
			}else if(Timer < 4.2f){
				explanationtext.text="■左";			
			}else if(Timer < 4.4f){
				explanationtext.text="■左が";			
			}else if(Timer < 4.5f){
				explanationtext.text="■左がめ";			
			}else if(Timer < 4.7f){
				explanationtext.text="■左がめん";			
			}else if(Timer < 4.9f){
				explanationtext.text="■左がめんを";			
			}else if(Timer < 5.1f){
				explanationtext.text="■左がめんをた";			
			}else if(Timer < 5.3f){
				explanationtext.text="■左がめんをたっち";						
			}else if(Timer < 5.5f){
				explanationtext.text="■左画面をタッチ";						
			}else if(Timer < 5.7f){
				explanationtext.text="■左画面をタッチす";						
			}else if(Timer < 6f){
				explanationtext.text="■左画面をタッチする";						
			}else if(Timer < 6.2f){
				explanationtext.text="■左画面をタッチするこ";						
			}else if(Timer < 6.4f){
				explanationtext.text="■左画面をタッチすること";						
			}else if(Timer < 6.5f){
				explanationtext.text="■左画面をタッチすることで";						
			}else if(Timer < 6.6f){
				explanationtext.text="■左画面をタッチすることでb";						
			}else if(Timer < 6.7f ){
				explanationtext.text="■左画面をタッチすることでbl";						
			}else if(Timer < 6.8f){
				explanationtext.text="■左画面をタッチすることでblu";						
			}else if(Timer < 6.9f){
				explanationtext.text="■左画面をタッチすることでblue";						
			}else if(Timer < 7f){
				explanationtext.text="■左画面をタッチすることでblue_";						
			}else if(Timer < 7.1f){
				explanationtext.text="■左画面をタッチすることでblue_P";						
			}else if(Timer < 7.2f){
				explanationtext.text="■左画面をタッチすることでblue_PO";						
			}else if(Timer < 7.4f){
				explanationtext.text="■左画面をタッチすることでblue_POW";						
			}else if(Timer < 7.5f){
				explanationtext.text="■左画面をタッチすることでblue_POWE";						
			}else if(Timer < 7.6f){
				explanationtext.text="■左画面をタッチすることでblue_POWER";						
			}else if(Timer < 7.7f){
				explanationtext.text="■左画面をタッチすることでblue_POWERを";						
			}else if(Timer < 7.9f){
				explanationtext.text="■左画面をタッチすることでblue_POWERをし";						
			}else if(Timer < 8.1f){
				explanationtext.text="■左画面をタッチすることでblue_POWERをしよ";						
			}else if(Timer < 8.3f){
				explanationtext.text="■左画面をタッチすることでblue_POWERをしよう";						
			}else if(Timer < 8.5f){
				explanationtext.text="■左画面をタッチすることでblue_POWERを使用";						
			}else if(Timer < 10.0f){
				explanationtext.text="■左画面をタッチすることでblue_POWERを使用で";						
			}else if(Timer < 10.3f){
				explanationtext.text="■左画面をタッチすることでblue_POWERを使用でき";						
			}else if(Timer < 10.4f){
				explanationtext.text="■左画面をタッチすることでblue_POWERを使用できま";						
			}else{
				explanationtext.text="■左画面をタッチすることでblue_POWERを使用できます";	
				ao_waku.SendMessage("Aowaku");
				flg11_2=false;
				flg11_3=true;	
			}
		}
		
		if (flg11_3) {
			// flg11_3 runs in the same frame that flg11_2 ends. Its localized text replaces
			// flg11_2's final sentence at once, and a left-side push then starts the closing
			// prompts.
			explanationtext.text = "■"+ ExplanationTextUseBlueEnergy;
			if(InputManager.PushLeftSide()){
				SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
				flg11_3=false;
				flg12=true;	
				Timer=0;
			}	
		}


		if (flg12) {
			// This phase is never cleared inside its own block. Only the accepted release in flg13
			// clears flg12, so the blink below keeps running while flg13 waits.
			flg10=false;
		   Timer += Time.deltaTime  ;	
			// Timer is set to 0 on entry and then only grows, so the first band never matches. The
			// 0.1 band supplies the initial blank.
			if (Timer < 0) {
				explanationtext.text = "";	
			}else if (Timer < 0.1f) {
				explanationtext.text = "";	
				} else if (Timer < 3.0f) {
				explanationtext.text = "■";	
				} else if (Timer < 3.3f) {
				explanationtext.text = "■じ";	
			} else if (Timer < 3.5f) {
				explanationtext.text = "■じゅ";	
			} else if (Timer < 3.7f) {
				explanationtext.text = "■じゅん";	
			} else if (Timer < 3.9f) {
				explanationtext.text = "■じゅんび";	
			} else if (Timer < 4.0f) {
				explanationtext.text = "■準備";	
			} else if (Timer < 4.2f) {
				explanationtext.text = "■準備は";	
			} else if (Timer < 4.4f) {
				explanationtext.text = "■準備はか";	
			} else if (Timer < 4.6f) {
				explanationtext.text = "■準備はか";	
			} else if (Timer < 4.8f) {
				explanationtext.text = "■準備はかん";	
			} else if (Timer < 5.2f) {
				explanationtext.text = "■準備はかんり";	
			} else if (Timer < 5.4f) {
				explanationtext.text = "■準備はかんりょ";	
			} else if (Timer < 5.6f) {
				explanationtext.text = "■準備はかんりょう";	
			} else if (Timer < 6.8f) {
				// This band and the next show the sentence with a different kanji, then back it
				// out to the particle and retype it. The correct form appears from 9.0 on.
				explanationtext.text = "■準備は官僚";	
			} else if (Timer < 7.9f) {
				explanationtext.text = "■準備は官";	
			} else if (Timer < 8.0f) {
				explanationtext.text = "■準備は";	
			} else if (Timer < 8.2f) {
				explanationtext.text = "■準備はか";	
			} else if (Timer < 8.4f) {
				explanationtext.text = "■準備はか";	
			} else if (Timer < 8.6f) {
				explanationtext.text = "■準備はかん";	
			} else if (Timer < 8.8f) {
				explanationtext.text = "■準備はかんり";	
			} else if (Timer < 8.9f) {
				explanationtext.text = "■準備はかんりょ";	
			} else if (Timer < 9.0f) {
				explanationtext.text = "■準備はかんりょう";	
			} else if (Timer < 10.0f) {
				explanationtext.text = "■準備は完了し";	
			} else if (Timer < 10.1f) {
				explanationtext.text = "■準備は完了しま";	
			} else if (Timer < 10.2f) {
				explanationtext.text = "■準備は完了しまし";	
			} else if (Timer < 10.3f) {
				explanationtext.text = "■準備は完了しました";	
				// The final release becomes accepted once the sentence is complete. Until a
				// release arrives, the loop below blinks the line by rewinding to 10.2, and arms
				// it too, as a long frame can jump this band.
				flg13=true;
			} else if (Timer < 11.0f) {
				explanationtext.text = "";	
			} else if (Timer < 12.0f) {
				explanationtext.text = "■準備は完了しました";	
				flg13=true;
			} else if (Timer < 13.0f) {
				// Rewinding to 10.2 re-enters the full-sentence band, which arms flg13 again, then
				// blank from 10.3 to 11.0 and shown from 11.0 to 12.0. Each cycle lasts about 1.4
				// s at the doubled rate.
				Timer = 10.2f;
			}
		}
		
		if (flg13) {
			// A release while flg13 is set ends both the blink and the wait in one step. flg14
			// then starts in this frame from Timer 0.
			if(InputManager.Release()){
				SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
				flg12=false;
				flg13=false;
				flg14=true;	
				Timer=0;
			}		
		}
		
		if (flg14) {
				
		Timer += Time.deltaTime  ;	
			// The empty first band leaves whatever flg12 wrote in this frame on screen for about
			// half a second of real time.
			if (Timer < 1.0f) {
				
			}else if (Timer < 2.0f) {
				explanationtext.text =  "■";	
			} else if (Timer < 3.0f) {
				explanationtext.text = "■ひ";	
			} else if (Timer < 3.1f) {
				explanationtext.text = "■ひき";	
			} else if (Timer < 3.2f) {
				explanationtext.text = "■ひきつ";	
			} else if (Timer < 3.4f) {
				explanationtext.text = "■ひきつづ";	
			}else if (Timer < 3.5f) {
				explanationtext.text = "■ひきつづき";	
			}else if (Timer < 3.7f) {
				explanationtext.text = "■引続き";	
			} else if (Timer < 5.0f) {
				explanationtext.text = "■引き続き";	
			} else if (Timer < 5.2f) {
				explanationtext.text = "■引き続きm";	
			} else if (Timer < 5.3f) {
				explanationtext.text = "■引き続きmg";	
			} else if (Timer < 5.4f) {
				explanationtext.text = "■引き続きmg_";	
			} else if (Timer < 5.5f) {
				explanationtext.text = "■引き続きmg_C";	
			} else if (Timer < 5.6f) {
				explanationtext.text = "■引き続きmg_CU";	
			} else if (Timer < 5.7f) {
				explanationtext.text = "■引き続きmg_CUB";	
			} else if (Timer < 5.8f) {
				explanationtext.text = "■引き続きmg_CUBE";	
			} else if (Timer < 5.9f) {
				// The text briefly overshoots to the romanized form and is backed off before the
				// kana particle is added.
				explanationtext.text = "■引き続きmg_CUBEno";	
			} else if (Timer < 6.2f) {
				explanationtext.text = "■引き続きmg_CUBEn";	
			} else if (Timer < 6.3f) {
				explanationtext.text = "■引き続きmg_CUBE";	
			} else if (Timer < 6.4f) {
				explanationtext.text = "■引き続きmg_CUBEの";	
			} else if (Timer < 6.7f) {
				explanationtext.text = "■引き続きmg_CUBEのせ";	
			} else if (Timer < 7.0f) {
				explanationtext.text = "■引き続きmg_CUBEのせか";	
			} else if (Timer < 7.1f) {
				explanationtext.text = "■引き続きmg_CUBEの世界を";	
			} else if (Timer < 7.5f) {
				explanationtext.text = "■引き続きmg_CUBEの世界をおた";	
			} else if (Timer < 8.0f) {
				explanationtext.text = "■引き続きmg_CUBEの世界をお楽しみ";	
			} else if (Timer < 8.3f) {
				explanationtext.text = "■引き続きmg_CUBEの世界をお楽しみく";	
			} else if (Timer < 8.6f) {
				explanationtext.text = "■引き続きmg_CUBEの世界をお楽しみくだ";	
			} else if (Timer < 8.9f) {
				explanationtext.text = "■引き続きmg_CUBEの世界をお楽しみくださ";	
			} else {
				// Every Timer from 8.9 on lands here, so a long frame cannot jump the hand-over.
				explanationtext.text = "■引き続きmg_CUBEの世界をお楽しみください";
				flg14=false;
				flg15=true;	
				Timer=0;
				} 
		}
		
		if (flg15) {
			// Logs on every frame while flg15 is set. That is only until Timer reaches 0.1, often
			// just one or two frames.
			Debug.Log("flg15");
			explanationtext.text= "■" + ExplanationTextEnjoy;
			Timer += Time.deltaTime  ;		
			// The first frame from 0.1 on spawns one Eff_kasuri_1 under U_00 and hands over to
			// flg16.
			if (Timer >= 0.1f) {
				// U_00 here is the scene instance found at the flg3 hand-over. Disabling the
				// Renderer on its root object hides the unit, while the effect is parented to it
				// at its origin.
				Eff_kasuri_1 =  (GameObject)Resources.Load ("Prefab/effect/Eff_kasuri_1");	
				Eff_kasuri_1 = (GameObject)Instantiate(Eff_kasuri_1, U_00.transform.position, Quaternion.identity);
				Eff_kasuri_1.transform.parent = U_00.transform;
				Eff_kasuri_1.transform.localPosition =new Vector3(0,0,0);			
				U_00.renderer.enabled = false;
				flg15=false;
				flg16=true;	
				Timer=0;
			}
		}
		
		if (flg16) {
			explanationtext.text= "■" + ExplanationTextEnjoy;
			Timer += Time.deltaTime  ;		
			// Once Timer reaches 2.1, which is about 1 s with the doubled rate, the same
			// hide-and-effect step runs for U_01.
			if (Timer >= 2.1f) {
			Eff_kasuri_1 =  (GameObject)Resources.Load ("Prefab/effect/Eff_kasuri_1");	
			Eff_kasuri_1 = (GameObject)Instantiate(Eff_kasuri_1, U_01.transform.position, Quaternion.identity);
			Eff_kasuri_1.transform.parent = U_01.transform;
			Eff_kasuri_1.transform.localPosition =new Vector3(0,0,0);			
			U_01.renderer.enabled = false;
				// Timer is reset only when it has already reached 2.2. The flag writes in this if
				// are overridden by the two lines after it, so the block always hands over to
				// flg17 exactly once. A frame ending at 2.15 keeps Timer at 2.15, and flg17,
				// checked next in the same frame, passes 1.5 at once. A frame ending at 2.25
				// resets Timer, so flg17 waits about 0.75 s.
				if (Timer >= 2.2f) {
					flg15=false;
					flg16=true;	
					Timer=0;
				}
			flg16=false;
			flg17=true;	
			}
		}
		
		if (flg17) {
			Debug.Log("flg17");
			Timer += Time.deltaTime  ;		
			// Runs once, because flg17 is cleared first. If no object is tagged Player, the find
			// returns null and the position read throws.
			if (Timer >= 1.5f) {
				flg17=false;
				player = GameObject.FindGameObjectWithTag ("Player");
				this.opening_Lust_CUBE = (GameObject)Instantiate (this.opening_Lust_CUBE, player.transform.position, Quaternion.identity);
				// The instance is moved to x = -1 and z = 0, 80 units below the Player's y. For a
				// Player at y = 10, the cube goes to (-1, -70, 0).
				this.opening_Lust_CUBE.transform.position = new Vector3(-1,player.transform.position.y-80,0);
				Timer=0;
			}
		}
		
		// Erases the closing sentence one step at a time in reverse. This runs only after
		// Giji_fade sets flg18. The text ends empty from 9.1 on.
		if (flg18) {
			// Timer counts from flg17's reset at a single rate until Giji_fade sets flg18, so the
			// bands are measured from the cube spawn. If Giji_fade arrives when Timer is already
			// 3.0, the full sentence shows only until 4.0, about 0.5 s later. If it arrives at 9.1
			// or later, the first frame falls into the final else and clears the text without the
			// erase.
			Timer += Time.deltaTime  ;	
			if (Timer < 1.0f) {
				
			}else if (Timer < 4.0f) {
				explanationtext.text =  "■引き続きmg_CUBEの世界をお楽しみください";	
			}else if (Timer < 5.0f) {
				explanationtext.text =  "■引き続きmg_CUBEの世界をお楽しみくださ";	
			}else if (Timer < 6.0f) {
				explanationtext.text =  "■引き続きmg_CUBEの世界をお楽しみく";	
			}else if (Timer < 6.2f) {
				explanationtext.text =  "■引き続きmg_CUBEの世界をお楽しみ";	
			}else if (Timer < 6.4f) {
				explanationtext.text =  "■引き続きmg_CUBEの世界をお楽し";	
			}else if (Timer < 6.6f) {
				explanationtext.text =  "■引き続きmg_CUBEの世界をお楽";	
			}else if (Timer < 6.8f) {
				explanationtext.text =  "■引き続きmg_CUBEの世界をお";	
			}else if (Timer < 7.0f) {
				explanationtext.text =  "■引き続きmg_CUBEの世界を";	
			}else if (Timer < 7.2f) {
				explanationtext.text =  "■引き続きmg_CUBEの世界";	
			}else if (Timer < 7.4f) {
				explanationtext.text =  "■引き続きmg_CUBEの世";	
			}else if (Timer < 7.6f) {
				explanationtext.text =  "■引き続きmg_CUBEの";	
			}else if (Timer < 7.8f) {
				explanationtext.text =  "■引き続きmg_CUBE";	
			}else if (Timer < 8f) {
				explanationtext.text =  "■引き続きmg_CUB";	
			}else if (Timer < 8.2f) {
				explanationtext.text =  "■引き続きmg_CU";	
			}else if (Timer < 8.3f) {
				explanationtext.text =  "■引き続きmg_C";	
			}else if (Timer < 8.4f) {
				explanationtext.text =  "■引き続きmg_";	
			}else if (Timer < 8.5f) {
				explanationtext.text =  "■引き続きmg";	
			}else if (Timer < 8.6f) {
				explanationtext.text =  "■引き続きm";	
			}else if (Timer < 8.7f) {
				explanationtext.text =  "■引き続き";	
			}else if (Timer < 8.8f) {
				explanationtext.text =  "■引き続";	
			}else if (Timer < 8.9f) {
				explanationtext.text =  "■引き";	
			}else if (Timer < 9f) {
				explanationtext.text =  "■引";	
			}else if (Timer < 9.1f) {
				explanationtext.text =  "■";	
			}else{
				explanationtext.text =  "";	
				}
			
		}
	}
	
	/// <summary>
	/// Reached by name through SendMessage from the Player's opening_power_output when the Player
	/// reaches the spawned cube. It only starts the reverse-erase phase and does not reset Timer.
	/// </summary>
	private void Giji_fade(){
		flg18=true;
	}
}
