/*
 * Handles the first stage marker, which has no close look and no previous marker. Start shows the
 * open look once StageOpenStateNum is at least 1, and reveals star and P from the fixed "Stage_00"
 * level. The marker only plays the previous-marker role: animatePrev, reached from marker 1's
 * OpenStageEffectEx, runs the arm animation and a 3.5 second timer. When the timer runs out,
 * Update switches to the open look and sends AnimeFix to the GameController-tagged object.
 */
using UnityEngine;

public class OpenStageEffectExFirst : MonoBehaviour
{
	public int stageId;

	private GameObject middle;
	private GameObject middle_arm;
	private GameObject open;
	private GameObject star;
	private GameObject P;
	private GameObject Eff_MagicAttack_3;
	
	private bool flgPrev = false;
	private float timer = 3.5f;
	
	private GameObject GameController;
	
	private int StageOpenStateNum;
	
	private int stageStateLv;

	private void Awake()
	{
		// The key is fixed because this marker is always stage 00; Awake sets the level before
		// Start uses it.
		stageStateLv = PlayerPrefs.GetInt("Stage_00");
	}

	private void Start ()
	{
		middle = transform.Find ("middle").gameObject;
		middle_arm = transform.Find ("Cube/middle_arm").gameObject;
		open = transform.Find ("open").gameObject;
		star = transform.Find ("star").gameObject;
		P = transform.Find ("P").gameObject;

		GameController = GameObject.FindGameObjectWithTag ("GameController");
		
		StageOpenStateNum = PlayerPrefs.GetInt ("StageOpenStateNum");
		if (StageOpenStateNum >= 1) {
			middle.renderer.enabled = false;
			middle_arm.renderer.enabled = false;
			open.renderer.enabled = true;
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

	private void Update ()
	{
		if (flgPrev) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				middle.renderer.enabled = false;
				middle_arm.renderer.enabled = false;
				open.renderer.enabled = true;
				
				flgPrev = false;
				GameController.SendMessage("AnimeFix");
			}
		}
	}

	public void ShortenPrevAnimation ()
	{
		// Zeroing timer makes the next Update finish the switch. This class has no
		// ShortenAnimation, so SendMessageUpwards stops the marker chain here and reaches only its
		// ancestors.
		timer = 0;
		transform.Find ("Cube").SendMessage ("ShortenAnimation");
		SendMessageUpwards ("ShortenAnimation");
	}
	
	public void animatePrev ()
	{
		middle_arm.renderer.enabled = true;
		transform.Find ("Cube").SendMessage ("arm_anime");
		flgPrev = true;
	}

	public void AnimateMark()
	{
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
