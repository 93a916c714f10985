/// <summary>
/// Sound effect ids of the last-stage gimmicks, cast to int for SoundManager.PlaySE.
/// </summary>
public enum Se {
	SE_DEFENCE = 42,
	SE_ATK = 43,
	SE_L_ATK = 44,
	SE_REFLECTOR = 45,
}
