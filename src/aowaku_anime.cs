using UnityEngine;

public class aowaku_anime : MonoBehaviour {
	float timer = 0.0f;
	private bool flg = false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(flg)
		{
			// A new ping-pong fade starts every frame while flagged; the 0.1-second fade to zero
			// at 1.6 seconds ends the blink.
			iTween.FadeTo(gameObject,iTween.Hash("alpha",1,"time",0.4f,"looptype" ,iTween.LoopType.pingPong));
			timer += Time.deltaTime;
			//フェードアウト
			if(timer >= 1.6f)
			{
				iTween.FadeTo(gameObject,iTween.Hash("alpha",0,"time",0.1f));
				flg=false;
				timer = 0.0f;
			}
		}
	}
	
	/// <summary>
	/// Reached through SendMessage by name, so renaming breaks callers silently.
	/// </summary>
	void Aowaku()
	{
		flg = true;
	}
}
