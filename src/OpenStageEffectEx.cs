/*
 * Drives one stage marker through close, middle and open looks. Start picks the look by comparing
 * the saved StageOpenStateNum with stageId. Open starts a 3.5 second timer on this marker and asks
 * the previous marker, named "mg_" plus the zero-padded stageId - 1, to play its arm animation on
 * its own 3.5 second timer. When that timer ends, the previous marker sends AnimeFix to the
 * GameController-tagged object. ShortenAnimation zeroes both timers so the next Update finishes
 * them at once.
 */
using UnityEngine;

public class OpenStageEffectEx : MonoBehaviour
{
	public int stageId;
	
	private GameObject close;
	private GameObject middle;
	private GameObject middle_arm;
	private GameObject open;
	private GameObject Upoint_100;
	
	private int StageOpenStateNum;
	
	private bool flgCurrent = false;
	private bool flgPrev = false;
	private float timerCurrent = 3.5f;
	private float timerPrev = 3.5f;

	private int stageStateLv;
	private GameObject star;
	private GameObject P;

	private GameObject GameController;
	private GameObject previousMgStage;

	private void Awake()
	{
		// Reading in Awake sets stageStateLv before any Start runs; for example, stageId 7 reads
		// key "Stage_07".
		string id = string.Format ("{0:00}", this.stageId);
		stageStateLv = PlayerPrefs.GetInt("Stage_" + id);
	}
	
	private void Start ()
	{
		close = transform.Find ("close").gameObject;
		middle = transform.Find ("middle").gameObject;
		middle_arm = transform.Find ("Cube/middle_arm").gameObject;
		open = transform.Find ("open").gameObject;
		star = transform.Find ("star").gameObject;
		P = transform.Find ("P").gameObject;
		Upoint_100 = transform.Find ("Upoint_100").gameObject;
		
		StageOpenStateNum = PlayerPrefs.GetInt ("StageOpenStateNum");
		
		GameController = GameObject.FindGameObjectWithTag("GameController");
		
		// stageId 1 looks up "mg_00", which carries OpenStageEffectExFirst instead of this class,
		// so Open and ShortenAnimation branch on stageId - 1 == 0.
		string id = string.Format ("{0:00}", (this.stageId  - 1));
		previousMgStage = GameObject.Find("mg_" + id);
		
		// Example with StageOpenStateNum 4: marker 5 shows only Upoint_100, marker 4 shows middle
		// and the arm, and markers 3 and below end on open.
		if (StageOpenStateNum >= stageId - 1) {
			Upoint_100.renderer.enabled = true;
		}
		
		if (StageOpenStateNum >= stageId) {
			close.renderer.enabled = false;
			middle.renderer.enabled = true;
			middle_arm.renderer.enabled = true;
			Upoint_100.renderer.enabled = false;
			
			if (StageOpenStateNum >= stageId + 1) {
				middle.renderer.enabled = false;
				middle_arm.renderer.enabled = false;
				open.renderer.enabled = true;
			}
		}

		if (stageStateLv >= 1)
		{
			star.renderer.enabled = true;
		}
		if (stageStateLv >= 2)
		{
			P.renderer.enabled = true;
		}
	}
	
	public void Open ()
	{
		animateCurrent ();
		
		if (stageId - 1 == 0)
		{
			previousMgStage.GetComponent<OpenStageEffectExFirst>().animatePrev();
		}
		else
		{
			previousMgStage.GetComponent<OpenStageEffectEx>().animatePrev();
		}
	}
	
	private void Update ()
	{
		if (flgCurrent) {
			timerCurrent -= Time.deltaTime;
			// The check follows the decrement in the same frame, so a timer set to 0 from outside
			// completes on the next Update.
			if (timerCurrent <= 0) {
				close.renderer.enabled = false;
				middle.renderer.enabled = true;
				Upoint_100.renderer.enabled = false;
				middle_arm.renderer.enabled = true;

				flgCurrent = false;

				// Only after the delay does the second effect spawn and the marker switch to its
				// middle look.
				SendMessageUpwards ("EmitShikakuEffect", transform.gameObject);
			}
		}
		
		if (flgPrev) {
			timerPrev -= Time.deltaTime;
			if (timerPrev <= 0) {
				middle.renderer.enabled = false;
				middle_arm.renderer.enabled = false;
				open.renderer.enabled = true;
				
				flgPrev = false;
				GameController.SendMessage("AnimeFix");
			}
		}
	}

	private void animateCurrent()
	{
		SendMessageUpwards ("EmitOpenEffect", transform.gameObject);
		flgCurrent = true;
	}
	
	/// <summary>
	/// Runs on the previous marker. SendMessageUpwards also reaches this object itself, so its own
	/// ShortenAnimation runs and the shortening repeats down the earlier markers until mg_00, whose
	/// class has no ShortenAnimation.
	/// </summary>
	public void ShortenPrevAnimation()
	{
		timerPrev = 0;
		transform.Find("Cube").SendMessage("ShortenAnimation");
		SendMessageUpwards ("ShortenAnimation");
	}

	public void ShortenAnimation()
	{
		timerCurrent = 0;
	
		if (stageId - 1 == 0)
		{
			previousMgStage.GetComponent<OpenStageEffectExFirst>().ShortenPrevAnimation();
		}
		else
		{
			previousMgStage.GetComponent<OpenStageEffectEx>().ShortenPrevAnimation();
		}
	}
	
	/// <summary>
	/// Sets flgPrev, so Update later swaps to the open look and sends AnimeFix.
	/// </summary>
	public void animatePrev()
	{
		middle_arm.renderer.enabled = true;
		transform.Find("Cube").SendMessage("arm_anime");
		flgPrev = true;
	}

	public void AnimateMark()
	{
		// One instantiated controller is shared by both Animators added below.
		RuntimeAnimatorController controller = (RuntimeAnimatorController)Instantiate(Resources.Load("Animations/Attention"));
		
		if(star != null) {
			Animator mark = star.AddComponent<Animator>();
			mark.runtimeAnimatorController = controller;
		}
		
		if(P != null) {
			Animator mark = P.AddComponent<Animator>();
			mark.runtimeAnimatorController = controller;
		}
	}
}
