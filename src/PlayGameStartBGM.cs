/*
 * Sets the sound volume to 0.4 and starts the battle BGM at scene start.
 */
using UnityEngine;

public class PlayGameStartBGM : MonoBehaviour {

	// Use this for initialization
	void Start () {
        SoundManager.Instance.SetVolume(0.4f);
        SoundManager.Instance.PlayBGM( (int)Bgm.BATTLE_NORMAL );
	}
}
