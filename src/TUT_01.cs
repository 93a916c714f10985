/*
 * Waits for submit through TouchAnimation, then loads start_00 once timer runs out.
 */
using UnityEngine;

public class TUT_01 : TUT_Base
{

	private void Update()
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
	}
}
