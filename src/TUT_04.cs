using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial screen that types a localized hint into TUT_Canvas/Text2. When submit has been accepted
/// and timer reaches zero, it loads start_00.
/// </summary>
public class TUT_04 : TUT_Base
{

	// Use this for initialization
	void Start()
	{
		Setup();

		explanation_2 = GameObject.Find("TUT_Canvas/Text2");
		explanationtext_2 = explanation_2.GetComponent<Text>();
		ExplanationText2InsteadRepeatedly = Localization.LocalizeLanguage.Get("TUT_04:InsteadRepeatedly");
		maxLength = ExplanationText2InsteadRepeatedly.Length;
	}

	// Update is called once per frame
	void Update()
	{
		TouchAnimation();

		if (flg)
		{
			timer -= Time.deltaTime;
			if (timer <= 0)
			{
				Application.LoadLevel("start_00");
			}
		}

		TXT_Timer += Time.deltaTime;
		// Because the shown length comes from the accumulated TXT_Timer rather than from a
		// per-frame step, a slow frame skips ahead instead of lagging; 0.12 s elapsed shows two
		// characters.
		int cnt = Mathf.FloorToInt(TXT_Timer / txtUpdateTime);
		if (cnt < maxLength)
		{
			explanationtext_2.text = ExplanationText2InsteadRepeatedly.Substring(0, cnt);
		}
		else
		{
			explanationtext_2.text = ExplanationText2InsteadRepeatedly;
		}

	}

	private float TXT_Timer;
	private string ExplanationText2InsteadRepeatedly = string.Empty;
	private GameObject explanation_2;
	private Text explanationtext_2;
}
