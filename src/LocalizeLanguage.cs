using System.Collections.Generic;

namespace Localization {

	/// <summary>
	/// The game's texts by key, in English. Some are string.Format patterns: their {0}, {1} and {2}
	/// slots are filled by the caller with Upoint amounts and play counts.
	/// </summary>
	public static class LocalizeLanguage {

		private static readonly Dictionary<string, string> texts = new Dictionary<string, string> {
			// Exit dialog
			{ "ExitDialog:Quite", "Quit the game?" },

			// Opening
			// The opening shows exactly the first 16 characters of this text.
			{ "Opening:TapToContinue", "Tap to continue." },
			// While it types this line, the opening stops at 19 characters, before the full stop.
			{ "Opening:RedSystemOn", "Red power system on." },
			{ "Opening:BuildRedEnergy", "Touch and hold the right side of the screen to build up red energy." },
			{ "Opening:UseRedEnergy", "Tap the right side of the screen to use red power." },
			{ "Opening:BlueSystemOn", "Blue power system on." },
			{ "Opening:BuildBlueEnergy", "Touch and hold the left side of the screen to build up blue energy." },
			{ "Opening:UseBlueEnergy", "Tap the left side of the screen to use blue power." },
			{ "Opening:SetupComplete", "Setup complete." },
			{ "Opening:Enjoy", "Enjoy the game!" },

			// Tutorial pages
			{ "TUT_00:TapScreenUseRedPower", "Tap the right side of the screen to use red power." },
			{ "TUT_02:TapScreenUseBluePower", "Tap the left side of the screen to use blue power." },
			{ "TUT_03:UseBluePower", "Use blue power here." },
			{ "TUT_04:InsteadRepeatedly", "Tap once at the right moment instead of tapping repeatedly." },
			{ "TUT_05:HoldScreen", "Hold the screen to stay in the cylinder, and let go to fly out." },
			{ "TUT_SP:UseRedPower", "Use red power to ride the blue sliders." },

			// Title-back dialog
			{ "TitleBack:Return", "Return to the title screen?" },
			{ "StageSelectBack:Return", "Return to stage select?" },

			// Settings dialog
			{ "config:GraphicHigh", "High: all effects on. Best on fast devices." },
			{ "config:GraphicNormal", "Normal: fewer effects for smooth play." },
			{ "config:TutorialOn", "Tutorials are shown before new kinds of stages." },
			{ "config:TutorialOff", "Tutorials are skipped." },

			// Stage clear: " +points" follows each
			{ "stage:FirstClear", "First clear" },
			{ "stage:NiceClear", "Nice clear" },
			{ "stage:NoMiss", "No miss" },

			// Stage select
			{ "stage_select:Welcome", "Welcome! Tap a stage to play it. Clear stages to collect Upoint." },
			{ "stage_select:FirstClear", "First clear! Collect Upoint to open new stages." },
			{ "stage_select:TutorialOff", "Tutorials can be turned off in the settings." },
			// {0}: the Upoint needed to open the next stage.
			{ "stage_select:CollectUpoint", "Collect {0} Upoint to open the next stage." },
			// {0}: the Upoint needed to open the special stage.
			{ "stage_select:CollectXUpoint", "Collect {0} Upoint to open it." },
			// {0}: the Upoint needed to open it; {1}: the plays allowed until then; {2}: the plays left.
			{ "stage_select:CollectXUpointEmpty", "Collect {0} Upoint to open it for good.\nUntil then you can play it {1} times. Plays left: {2}" },
			{ "stage_select:FirstSpecial", "A special stage can now be opened! Tap it to open it." },
			// {0}: the Upoint needed to open the music stage.
			{ "stage_select:FirstMusical", "You have reached {0} Upoint! A music stage can now be opened. Tap it to open it." },
			// {0}: the Upoint needed to open the endless stage.
			{ "stage_select:FirstEndress", "You have reached {0} Upoint! An endless stage can now be opened. Tap it to open it." },
			{ "stage_select:FirstMusicEmpty", "A new music stage has come! You can play it a few times before it is opened. Tap it to try it." },
			{ "stage_select:GraphicMode", "If the game runs slowly, set the graphics to Normal in the settings." },
			{ "stage_select:TutorialSlider", "Slider tutorial: learn to ride the sliders." },
			{ "stage_select:LongStage", "Music stage 1: a long stage played to music." },
			{ "stage_select:EndressHighScore", "Endless stage: go as far as you can for a high score." },
			{ "stage_select:EndressStageV2", "Endless stage 2: a faster endless run." },
			{ "stage_select:MusicStage", "Music stage 1" },
			{ "stage_select:MusicStageV2", "Music stage 2" },
			{ "stage_select:MusicStageV3", "Music stage 3" },
			{ "stage_select:MusicStageV4", "Music stage 4" },
			{ "stage_select:MusicStageEmpty", "Music stage: Empty" },
			{ "stage_select:MusicStageCommon", "Choose a difficulty: Easy or Hard." },
			// {0}: the Upoint it was opened with.
			{ "stage_select:MusicStageEmptyPlayable", "Opened with {0} Upoint. You can play it as often as you like." },
			{ "stage_select:TutorialSliderNowAvailable", "The slider tutorial is now open! Tap it again to play." },
			{ "stage_select:SpecialMusicNowAvailable", "Music stage 1 is now open!" },
			{ "stage_select:SpecialMusicNowAvailableV2", "Music stage 2 is now open!" },
			{ "stage_select:SpecialMusicNowAvailableV3", "Music stage 3 is now open!" },
			{ "stage_select:SpecialMusicNowAvailableV4", "Music stage 4 is now open!" },
			{ "stage_select:SpecialMusicNowAvailableEmpty", "Music stage Empty is now open!" },
			{ "stage_select:SpecialMusicNowAvailableCommon", "Choose a difficulty to play." },
			{ "stage_select:SpecialEndressNowAvailable", "The endless stage is now open!" },
			{ "stage_select:SpecialEndressNowAvailableV2", "Endless stage 2 is now open!" },
			{ "stage_select:SpecialEndressNowAvailableCommon", "Tap it again to play." },
			{ "stage_select:Valuation", "Enjoying the game? Please rate it in the store." },
		};

		/// <summary>
		/// Returns the text of key, or key itself when the table has no such key.
		/// </summary>
		public static string Get(string key){
			string text;
			if (texts.TryGetValue(key, out text)){
				return text;
			}
			return key;
		}
	}
}
