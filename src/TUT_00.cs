/*
 * Tutorial screen that types a localized hint into TUT_Canvas/Text2 one character at a time. Once
 * TouchAnimation has accepted submit, it waits out timer and then loads TUT_04.
 */
using UnityEngine;
using UnityEngine.UI;

public class TUT_00 : TUT_Base
{

	// Use this for initialization
	void Start()
	{
		Setup();

		explanation_2 = GameObject.Find("TUT_Canvas/Text2");
		explanationtext_2 = explanation_2.GetComponent<Text>();
		ExplanationText2UseRedPower = Localization.LocalizeLanguage.Get("TUT_00:TapScreenUseRedPower");
		maxLength = ExplanationText2UseRedPower.Length;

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
				Application.LoadLevel("TUT_04");
			}
		}

		TXT_Timer += Time.deltaTime;
		// One character appears per txtUpdateTime. With the 0.05 s default, 0.23 s elapsed gives
		// cnt 4, so four characters show; from maxLength on, the whole string is set.
		int cnt = Mathf.FloorToInt(TXT_Timer / txtUpdateTime);
		if (cnt < maxLength)
		{
			explanationtext_2.text = ExplanationText2UseRedPower.Substring(0,cnt);
		}
		else
		{
			explanationtext_2.text = ExplanationText2UseRedPower;
		}
	}

	private float TXT_Timer;
	private string ExplanationText2UseRedPower = string.Empty;
	private GameObject explanation_2;
	private Text explanationtext_2;
}
