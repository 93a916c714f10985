/// <summary>
/// Sound ids of the English opening, passed to SoundManager as they are.
/// </summary>
public static class Const {

	public static class SE {
		public const int opening_start = 46;
		public const int opening_start2 = 47;
	}

	public static class BGM {
		public const int opening = 12;
	}
}
