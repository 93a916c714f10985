using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tutorial screen that types a localized red-power hint into TUT_Canvas/Text2. After submit is
/// accepted and timer expires, it loads music_slider_TUT.
/// </summary>
public class TUT_SP : TUT_Base
{

	// Use this for initialization
	void Start()
	{
		Setup();

		explanation_2 = GameObject.Find("TUT_Canvas/Text2");
		explanationtext_2 = explanation_2.GetComponent<Text>();
		ExplanationText2UseRedPower = Localization.LocalizeLanguage.Get("TUT_SP:UseRedPower");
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
				Application.LoadLevel("music_slider_TUT");
			}
		}

		TXT_Timer += Time.deltaTime;
		// At 0.05 s per character, 0.51 s elapsed gives cnt 10, so the first ten characters show.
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
