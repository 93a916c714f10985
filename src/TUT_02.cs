using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial screen that types a localized blue-power hint into TUT_Canvas/Text2. After submit is
/// accepted, it loads start_01 once timer reaches zero.
/// </summary>
public class TUT_02 : TUT_Base
{

	private void Start()
	{
		Setup();

		explanation_2 = GameObject.Find("TUT_Canvas/Text2");
		explanationtext_2 = explanation_2.GetComponent<Text>();
		ExplanationText2TapScreenUseBluePower = Localization.LocalizeLanguage.Get("TUT_02:TapScreenUseBluePower");
		maxLength = ExplanationText2TapScreenUseBluePower.Length;

	}


	private void Update()
	{
		TouchAnimation();

		if (flg)
		{
			// timer starts at 1 s, the same length as the tweens started by TouchAnimation, and
			// only counts down after flg is set.
			timer -= Time.deltaTime;
			if (timer <= 0)
			{
				Application.LoadLevel("start_01");
			}
		}

		TXT_Timer += Time.deltaTime;
		int cnt = Mathf.FloorToInt(TXT_Timer / txtUpdateTime);
		// cnt is floor(elapsed / 0.05 s). The else branch is taken once cnt reaches maxLength, so
		// Substring is never asked for more characters than the string has.
		if (cnt < maxLength)
		{
			explanationtext_2.text = ExplanationText2TapScreenUseBluePower.Substring(0, cnt);
		}
		else
		{
			explanationtext_2.text = ExplanationText2TapScreenUseBluePower;
		}

	}


	private float TXT_Timer;
	private string ExplanationText2TapScreenUseBluePower = string.Empty;
	private GameObject explanation_2;
	private Text explanationtext_2;
}
