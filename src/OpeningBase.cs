/*
 * Drives a scripted opening sequence as a state machine over steps 0 to 16, with one ProcessN
 * method per step. Update adds the frame time to a shared timer and calls the method for the
 * current state. Each step shows timed caption text from one of the TextData arrays s0 to s9
 * through GetAnimText, spawns or triggers scene effects, and moves on when its time runs out, a
 * named scene object appears, or an input arrives. Setup must run before the first Update, and the
 * arrays must be filled before their steps run. Only Giji_fade moves the sequence out of step 15.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpeningBase : MonoBehaviour {

    /// <summary>
    /// Seconds since the current step began. Update adds to it every frame, and most transitions
    /// set it back to 0 so the next step's caption times start from zero.
    /// </summary>
    float timer = 0f;
    /// <summary>
    /// Current step of the sequence. Values with no matching case fall to the default branch, which
    /// does nothing.
    /// </summary>
    int state = 0;

    /// <summary>
    /// Caption label that every step writes its text into. Setup fills it, so a step that runs
    /// before Setup throws here.
    /// </summary>
    Text explanationtext;

    /// <summary>
    /// Resolves the scene objects by hierarchy path, where "a/b" finds child b under a, and loads
    /// the prefabs the steps spawn later. Any path that is missing leaves its field null, and the
    /// step that uses it throws.
    /// </summary>
    protected void Setup( ) {

        explanationtext = GameObject.Find( "Canvas 1/explanation" ).GetComponent<Text>( );

        mainCamera      = GameObject.Find( "Main Camera" );

        U_00_Point      = GameObject.Find( "Main Camera/U_00_Point" );
        // Loaded here, but Process1 and Process7 reload it, because the field is overwritten with
        // spawned instances.
        sikaku_00       = (GameObject)Resources.Load( "Prefab/effect/sikaku_00" );
        U_00            = (GameObject)Resources.Load( "Prefab/opening/U_00" );

        U_01_Point      = GameObject.Find( "Main Camera/U_01_Point" );
        U_01            = (GameObject)Resources.Load( "Prefab/opening/U_01" );

        Eff_kasuri_1    = (GameObject)Resources.Load( "Prefab/effect/Eff_kasuri_1" );
        opening_Lust_CUBE  = (GameObject)Resources.Load( "Prefab/opening/opening_Lust_CUBE" );


        aka_waku        = GameObject.Find( "Main Camera/aka_waku" );
        ao_waku         = GameObject.Find( "Main Camera/ao_waku" );


        // Only its position is read, in Process14, where it places the final cube.
        player          = GameObject.FindGameObjectWithTag( "Player" );


        SoundManager.Instance.PlaySE( (int)SoundManager.eSE.DATA_READ );
    }



    /*------------------------------------------------------------*/
    // Update is called once per frame
    void Update( ) {
        // Every step, including the ones that wait for input, sees this timer increase.
        timer += Time.deltaTime;

        switch ( state ) {
            case 0: Process0( ); break;

            case 1: Process1( ); break;
            case 2: Process2( ); break;

            case 3: Process3( ); break;

            case 4: Process4( ); break;

            case 5: Process5( ); break;
            case 6: Process6( ); break;

            case 7: Process7( ); break;

            case 8: Process8( ); break;
            case 9: Process9( ); break;
            case 10: Process10( ); break;

            case 11: Process11( ); break;
            case 12: Process12( ); break;

            case 13: Process13( ); break;

            case 14: Process14( ); break;

            case 15: Process15( ); break;
            case 16: Process16( ); break;

            default:
                break;
        }

    }



    /*------------------------------------------------------------*/
    string GetAnimText( TextData[ ] tdList, float _timer, bool blink ) {
        // Returns the text of the first entry whose time is still ahead of _timer, so each entry's
        // time is when it stops showing. Entries must be in ascending time order. When every time
        // has passed, the last entry's text stays on screen. An empty array yields an empty
        // string.
        string ret = string.Empty;

        if ( tdList.Length <= 0 ) {
            return ret;
        }

        bool is_resultLive = false;
        foreach ( TextData td in tdList ) {
            if ( _timer < td.time ) {
                ret = td.text;
                is_resultLive = true;
                break;
            }
        }

        if ( !is_resultLive ) {
            ret = tdList[tdList.Length-1].text;
        }

        // 点滅
        if ( blink && _timer >= tdList[tdList.Length-1].time && Mathf.FloorToInt( _timer ) % 2 == 1 ) {
                // Blinking only starts after the last entry's time. It hides the text during odd
                // whole seconds. For example, with the last time at 2, the text shows at 2.5, is
                // hidden at 3.2 and shows again at 4.1.
                ret = string.Empty;
        }

        return ret;
    }





    /*------------------------------------------------------------*/
    // タイトル画面
    protected TextData[ ] s0;
    /// <summary>
    /// Title step. It starts the WORLD BGM once, shows s0 with blinking, and waits for a release
    /// input.
    /// </summary>
    void Process0( ) {

        if ( playBGM == false ) {
            SoundManager.Instance.PlayBGM( (int)SoundManager.eBGM.WORLD );
            playBGM = true;
        }

        explanationtext.text = GetAnimText( s0, timer, true );

        TextData lastText = s0[s0.Length-1];
        // Input is ignored until the whole s0 script has been shown.
        if ( timer >= lastText.time && InputManager.Release( ) ) {
            SoundManager.Instance.PlaySE( (int)SoundManager.eSE.ERROR_TEXT_LOOP );
            state = 1;
            timer = 0f;
        }
    }


    /// <summary>
    /// One-shot guard shared by steps 1, 2, 7, 8 and 14. Each of those steps sets it when its
    /// effect fires, and every exit that leaves it set back clears it. Steps 5 and 11 neither read
    /// nor write it.
    /// </summary>
    bool effFlg1 = false;
    /*------------------------------------------------------------*/
    protected TextData[ ] s1;
    /// <summary>
    /// Once s1 has finished, this step spawns a plus-shaped group of five sikaku_00 squares and the
    /// U_00 model under U_00_Point. One second later it moves to step 2.
    /// </summary>
    void Process1( ) {
        timer += Time.deltaTime;
        explanationtext.text = GetAnimText( s1, timer, false );

        TextData lastText = s1[s1.Length - 1];
        if ( !effFlg1 && timer >= lastText.time ) {
            // The field may already hold a spawned instance, so the prefab is loaded again before
            // cloning.
            sikaku_00 = (GameObject)Resources.Load( "Prefab/effect/sikaku_00" );
            // Each Instantiate below stores its result back into sikaku_00, so every later call
            // copies the previous square rather than the prefab.
            sikaku_00 = (GameObject)Instantiate( sikaku_00, U_00_Point.transform.position, Quaternion.identity );
            sikaku_00.transform.parent = U_00_Point.transform;
            sikaku_00.transform.localPosition = new Vector3( 0, 1, 0 );

            sikaku_00 = (GameObject)Instantiate( sikaku_00, U_00_Point.transform.position, Quaternion.identity );
            sikaku_00.transform.parent = U_00_Point.transform;
            sikaku_00.transform.localPosition = new Vector3( 1, 1, 0 );

            sikaku_00 = (GameObject)Instantiate( sikaku_00, U_00_Point.transform.position, Quaternion.identity );
            sikaku_00.transform.parent = U_00_Point.transform;
            sikaku_00.transform.localPosition = new Vector3( -1, 1, 0 );

            sikaku_00 = (GameObject)Instantiate( sikaku_00, U_00_Point.transform.position, Quaternion.identity );
            sikaku_00.transform.parent = U_00_Point.transform;
            sikaku_00.transform.localPosition = new Vector3( 0, 2, 0 );

            sikaku_00 = (GameObject)Instantiate( sikaku_00, U_00_Point.transform.position, Quaternion.identity );
            sikaku_00.transform.parent = U_00_Point.transform;
            sikaku_00.transform.localPosition = new Vector3( 0, 0, 0 );

            // U_00 now refers to the scene instance instead of the prefab. Process14 later places
            // its effect at this instance.
            U_00 = (GameObject)Instantiate( U_00, U_00_Point.transform.position, Quaternion.identity );
            U_00.transform.parent = U_00_Point.transform;

            effFlg1 = true;
        }

        // Leaves one second after the spawn so that the squares are visible before the next
        // captions.
        if ( effFlg1 && timer >= lastText.time + 1f ) {
            state = 2;
            timer = 0f;

            effFlg1 = false;
        }
    }



    /*------------------------------------------------------------*/
    protected TextData[ ] s2;
    /// <summary>
    /// Once s2 has finished, this step triggers the red frame through SendMessage("Akawaku"). After
    /// one more second it starts U_00 rotating and waits in step 3.
    /// </summary>
    void Process2( ) {
        timer += Time.deltaTime;
        explanationtext.text = GetAnimText( s2, timer, false );

        TextData lastText = s2[s2.Length - 1];
        if ( !effFlg1 && timer >= lastText.time ) {
            aka_waku.SendMessage( "Akawaku" );
            effFlg1 = true;
        }

        // This check does not test effFlg1. The earlier if runs first in the same frame, so the
        // frame message has always been sent by the time this branch runs.
        if ( timer >= lastText.time + 1f ) {
            explanationtext.text = lastText.text;
            // Finds the clone by its default "(Clone)" name and enables its U_rotate_2 component.
            // This throws if the object has been renamed or is gone.
            U_00 = GameObject.Find( "U_00(Clone)" );
            U_00.GetComponent<U_rotate_2>( ).enabled = true;
            state = 3;
            timer = 0f;

            effFlg1 = false;
        }
    }



    /*------------------------------------------------------------*/
    void Process3( ) {

        // Checks every frame for an object with this exact name. The step advances only once it
        // exists.
        GameObject obj = GameObject.Find( "opening_red_power(Clone)" );
        if ( obj != null ) {

            SoundManager.Instance.PlaySE( (int)SoundManager.eSE.ERROR_TEXT_LOOP );

            explanationtext.text = "connected!";

            // The timer is not reset here. Step 4 resets it when it leaves.
            state = 4;
        }
    }



    /*------------------------------------------------------------*/
    void Process4( ) {

        // Waits for a right-side press.
        if ( InputManager.PushRightSide( ) ) {

            state = 5;
            timer = 0f;
        }
    }



    /*------------------------------------------------------------*/
    protected TextData[ ] s3;
    /// <summary>
    /// Once s3 has finished, this step triggers the red frame again and immediately waits for
    /// another right-side press in step 6.
    /// </summary>
    void Process5( ) {
        timer += Time.deltaTime;
        explanationtext.text = GetAnimText( s3, timer, false );

        TextData lastText = s3[s3.Length - 1];
        if ( timer >= lastText.time ) {
            aka_waku.SendMessage( "Akawaku" );
            state = 6;
            timer = 0f;
        }
    }



    /*------------------------------------------------------------*/
    void Process6( ) {

        // The right-side press plays the SE and starts the blue half of the sequence.
        if ( InputManager.PushRightSide( ) ) {

            SoundManager.Instance.PlaySE( (int)SoundManager.eSE.ERROR_TEXT_LOOP );
            state = 7;
            timer = 0f;
        }
    }



    /*------------------------------------------------------------*/
    protected TextData[ ] s4;
    /// <summary>
    /// Mirrors Process1 at U_01_Point: five squares and the U_01 model appear once s4 has finished,
    /// and the step moves to step 8 one second later.
    /// </summary>
    void Process7( ) {
        timer += Time.deltaTime;
        explanationtext.text = GetAnimText( s4, timer, false );

        TextData lastText = s4[s4.Length - 1];
        if ( !effFlg1 && timer >= lastText.time ) {
            // sikaku_00 still holds the last square spawned in Process1, so the prefab is loaded
            // again.
            sikaku_00 = (GameObject)Resources.Load( "Prefab/effect/sikaku_00" );
            sikaku_00 = (GameObject)Instantiate( sikaku_00, U_01_Point.transform.position, Quaternion.identity );
            sikaku_00.transform.parent = U_01_Point.transform;
            sikaku_00.transform.localPosition = new Vector3( 0, 1, 0 );

            sikaku_00 = (GameObject)Instantiate( sikaku_00, U_01_Point.transform.position, Quaternion.identity );
            sikaku_00.transform.parent = U_01_Point.transform;
            sikaku_00.transform.localPosition = new Vector3( 1, 1, 0 );

            sikaku_00 = (GameObject)Instantiate( sikaku_00, U_01_Point.transform.position, Quaternion.identity );
            sikaku_00.transform.parent = U_01_Point.transform;
            sikaku_00.transform.localPosition = new Vector3( -1, 1, 0 );

            sikaku_00 = (GameObject)Instantiate( sikaku_00, U_01_Point.transform.position, Quaternion.identity );
            sikaku_00.transform.parent = U_01_Point.transform;
            sikaku_00.transform.localPosition = new Vector3( 0, 2, 0 );

            sikaku_00 = (GameObject)Instantiate( sikaku_00, U_01_Point.transform.position, Quaternion.identity );
            sikaku_00.transform.parent = U_01_Point.transform;
            sikaku_00.transform.localPosition = new Vector3( 0, 0, 0 );

            U_01 = (GameObject)Resources.Load( "Prefab/opening/U_01" );
            U_01 = (GameObject)Instantiate( U_01, U_01_Point.transform.position, Quaternion.identity );
            U_01.transform.parent = U_01_Point.transform;

            effFlg1 = true;
        }

        if ( effFlg1 && timer >= lastText.time + 1f ) {
            state = 8;
            timer = 0f;

            effFlg1 = false;
        }
    }



    /*------------------------------------------------------------*/
    protected TextData[ ] s5;
    /// <summary>
    /// Mirrors Process2 with the blue frame ("Aowaku") and U_rotate_blue_2 on U_01.
    /// </summary>
    void Process8( ) {
        timer += Time.deltaTime;
        explanationtext.text = GetAnimText( s5, timer, false );

        TextData lastText = s5[s5.Length - 1];
        if ( !effFlg1 && timer >= lastText.time ) {
            ao_waku.SendMessage( "Aowaku" );
            effFlg1 = true;
        }

        if ( timer >= lastText.time + 1f ) {
            explanationtext.text = lastText.text;
            // U_01 is set to the found clone. Process14 relies on this.
            U_01 = GameObject.Find( "U_01(Clone)" );
            U_01.GetComponent<U_rotate_blue_2>( ).enabled = true;
            state = 9;
            timer = 0f;

            effFlg1 = false;
        }
    }



    /*------------------------------------------------------------*/
    void Process9( ) {

        // Waits for the blue counterpart of the object checked in step 3.
        GameObject obj = GameObject.Find( "opening_blue_power(Clone)" );
        if ( obj != null ) {

            SoundManager.Instance.PlaySE( (int)SoundManager.eSE.ERROR_TEXT_LOOP );

            explanationtext.text = "connected!";

            state = 10;
        }
    }



    /*------------------------------------------------------------*/
    void Process10( ) {

        // Waits for a left-side press.
        if ( InputManager.PushLeftSide( ) ) {

            state = 11;
            timer = 0f;
        }
    }



    /*------------------------------------------------------------*/
    protected TextData[ ] s6;
    /// <summary>
    /// Once s6 has finished, this step triggers the blue frame again and moves straight to step 12.
    /// </summary>
    void Process11( ) {
        timer += Time.deltaTime;
        explanationtext.text = GetAnimText( s6, timer, false );

        TextData lastText = s6[s6.Length - 1];
        if ( timer >= lastText.time ) {
            ao_waku.SendMessage( "Aowaku" );
            state = 12;
            timer = 0f;
        }
    }



    /*------------------------------------------------------------*/
    void Process12( ) {

        // The left-side press plays the SE and moves to the closing captions.
        if ( InputManager.PushLeftSide( ) ) {

            SoundManager.Instance.PlaySE( (int)SoundManager.eSE.ERROR_TEXT_LOOP );
            state = 13;
            timer = 0f;
        }
    }



    /*------------------------------------------------------------*/
    protected TextData[ ] s7;
    /// <summary>
    /// Like the title step: s7 blinks, and a release after its last time moves the sequence on.
    /// </summary>
    void Process13( ) {
        timer += Time.deltaTime;
        explanationtext.text = GetAnimText( s7, timer, true );

        TextData lastText = s7[s7.Length - 1];
        if ( timer >= lastText.time && InputManager.Release( ) ) {
            SoundManager.Instance.PlaySE( (int)SoundManager.eSE.ERROR_TEXT_LOOP );
            state = 14;
            timer = 0f;
        }
    }

    /*------------------------------------------------------------*/
    protected TextData[ ] s8;
    //----------------------
    bool effFlg2 = false;
    /// <summary>
    /// Guards for the second and third stages of Process14. Nothing in this class clears them.
    /// </summary>
    bool effFlg3 = false;
    //----------------------
    void Process14( ) {
        // Runs three timed stages after s8 has finished: U_00 at 0 s, U_01 at +2 s, and the final
        // cube at +2.5 s. The else-if chain fires at most one stage per frame. If one frame jumps
        // past several times, the later stages run on the following frames.
        timer += Time.deltaTime;
        explanationtext.text = GetAnimText( s8, timer, false );

        TextData lastText = s8[s8.Length - 1];

        // effFlg1 is false on entry because step 8 cleared it when it left.
        if ( !effFlg1 && timer >= lastText.time ) {
            Eff_kasuri_1 = (GameObject)Resources.Load( "Prefab/effect/Eff_kasuri_1" );
            Eff_kasuri_1 = (GameObject)Instantiate( Eff_kasuri_1, U_00.transform.position, Quaternion.identity );
            Eff_kasuri_1.transform.parent = U_00.transform;
            Eff_kasuri_1.transform.localPosition = new Vector3( 0, 0, 0 );

            // Hides the model through the legacy renderer property while the Eff_kasuri_1 effect
            // plays at its position.
            U_00.renderer.enabled = false;
            effFlg1 = true;
        }
        else if (!effFlg2 && timer >=lastText.time + 2 ) {
            Eff_kasuri_1 = (GameObject)Resources.Load( "Prefab/effect/Eff_kasuri_1" );
            Eff_kasuri_1 = (GameObject)Instantiate( Eff_kasuri_1, U_01.transform.position, Quaternion.identity );
            Eff_kasuri_1.transform.parent = U_01.transform;
            Eff_kasuri_1.transform.localPosition = new Vector3( 0, 0, 0 );

            U_01.renderer.enabled = false;
            effFlg2 = true;
        }
        else if (!effFlg3 && timer >= lastText.time +2.5f) {

            // opening_Lust_CUBE is still the prefab loaded in Setup, so this clones that prefab.
            opening_Lust_CUBE = (GameObject)Instantiate( opening_Lust_CUBE, player.transform.position, Quaternion.identity );
            // Places the cube at x -1, 80 units below the player, and z 0. The player's own x and
            // z are not used. For example, a player at y 10 gives y -70.
            opening_Lust_CUBE.transform.position = new Vector3( -1f, player.transform.position.y - 80, 0 );

            effFlg3 = true;
            state = 15;
            timer = 0f;
        }

    }


    //----------------------
    void Process15 ( ) {
        // Holding step. The timer is kept at 0 until Giji_fade switches to step 16.
        timer = 0f;
    }



    //----------------------
    protected void Giji_fade() {
        // The only code in this class that sets step 16. It can be called from outside the state
        // machine, at any step.
        state = 16;

    }


    //----------------------
    protected TextData[ ] s9;
    /// <summary>
    /// Last step. It shows s9 without blinking. Nothing in this class leaves this step.
    /// </summary>
    void Process16 ( ) {
        timer += Time.deltaTime;
        explanationtext.text = GetAnimText( s9, timer, false );

    }





    /*------------------------------------------------------------*/




    /*------------------------------------------------------------*/
    protected struct TextData {

        /// <summary>
        /// Caption shown until time.
        /// </summary>
        public string text;
        /// <summary>
        /// Seconds, measured on the step timer, at which this caption gives way to the next entry.
        /// </summary>
        public float time;

        /// <summary>
        /// The time comes first in the argument list, then the text.
        /// </summary>
        public TextData( float _time, string _text ) {
            time = _time;
            text = _text;
        }
    }





    /*------------------------------------------------------------*/
    private GameObject mainCamera;

    /// <summary>
    /// Anchor under the main camera where the red-side squares and U_00 are placed.
    /// </summary>
    private GameObject U_00_Point;
    private GameObject sikaku_00;
    /// <summary>
    /// Holds the prefab from Setup until Process1 spawns it, and after that holds the scene
    /// instance.
    /// </summary>
    private GameObject U_00;

    private GameObject redpower;


    private GameObject U_01_Point;
    private GameObject U_01;

    private GameObject Eff_kasuri_1;
    private GameObject opening_Lust_CUBE;
    private GameObject player;

    private GameObject aka_waku;
    private GameObject ao_waku;

    /// <summary>
    /// Keeps the title step from restarting the BGM on every frame.
    /// </summary>
    bool playBGM = false;

    /*------------------------------------------------------------*/



}
