/*
 * Shared base for the tutorial screens. Setup adapts the layout when a gamepad is present.
 * TouchAnimation, called every frame by subclasses, accepts one submit after a delay, plays a
 * sound, tweens the object away and sets flg. The subclass then counts timer down and loads its
 * next scene.
 */
using UnityEngine;

public class TUT_Base : MonoBehaviour
{
	public bool flg = false;
	public float timer = 1;
	/// <summary>
	/// Seconds that must pass before submit is accepted.
	/// </summary>
	public float TUT_timer = 1.5f;


	protected float txtUpdateTime = 0.05f;
	protected int maxLength = 0;

	private bool locked;

	protected void Setup()
	{
		// With a gamepad, the on-screen button is hidden and TitleText is moved to a fixed
		// anchored position.
		if (InputManager.IsEnableGamePad())
		{
			GameObject button = GameObject.Find("Button_Quad");
			button.SetActive(false);
			GameObject.Find("TitleText").GetComponent<RectTransform>().anchoredPosition = new Vector2(383f, -169f);
		}
	}

	public void TouchAnimation()
	{
		TUT_timer -= Time.deltaTime;
		if (TUT_timer <= 0)
		{
			int alpha = 0;
			// While locked, or once submit has been accepted, submit is ignored.
			if (!locked && !flg && InputManager.PushSubmit())
			{
				SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_21);
				// The fade to alpha 0, the rotation and the move all last 1 s.
				iTween.FadeTo(gameObject, iTween.Hash("alpha", alpha, "time", 1f));
				iTween.RotateTo(gameObject, iTween.Hash("x", 8.9f, "z", 2.3f, "time", 1f));
				iTween.MoveTo(gameObject, iTween.Hash("x", 17f, "y", -6.0f, "z", -34.3f, "time", 1f));
				flg = true;
				SoundManager.Instance.StopBGM();
			}
		}
	}

	public void SetLocked(bool flag)
	{
		locked = flag;
	}
}
