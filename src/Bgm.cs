/// <summary>
/// BGM ids, cast to int for SoundManager.PlayBGM.
/// </summary>
public enum Bgm {
	BATTLE_NORMAL = 11,
}
