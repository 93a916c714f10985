/*
 * Sets up a stage marker's look at startup. Start finds its named children, shows the open sprite,
 * and hides close, middle, the arm and Upoint_100. It then reveals star and P from the level saved
 * under "Stage_" plus stageId. AnimateMark attaches one shared attention animator controller to
 * star and P.
 */
using UnityEngine;

public class OpenExtraStage : MonoBehaviour
{
	public string stageId;

	private GameObject close;
	private GameObject middle;
	private GameObject middle_arm;
	private GameObject open;
	private GameObject Upoint_100;
	private GameObject star;
	private GameObject P;

	private int stageStateLv;

	private void Start ()
	{
		close = transform.Find("close").gameObject;
		middle = transform.Find("middle").gameObject;
		middle_arm = transform.Find("Cube/middle_arm").gameObject;
		open = transform.Find("open").gameObject;
		star = transform.Find("star").gameObject;
		P = transform.Find("P").gameObject;
		Upoint_100 = transform.Find("Upoint_100").gameObject;

		middle.renderer.enabled = false;
		middle_arm.renderer.enabled = false;
		open.renderer.enabled = true;
		close.renderer.enabled = false;
		
		Upoint_100.renderer.enabled = false;

		// stageId is a string used as-is, with no zero padding. A missing key reads as 0, so
		// neither mark shows; level 1 shows star, and 2 or more also shows P.
		stageStateLv = PlayerPrefs.GetInt("Stage_" + stageId);
		if (stageStateLv >= 1)
		{
			star.renderer.enabled = true;
		}
		if (stageStateLv >= 2)
		{
			P.renderer.enabled = true;
		}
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
