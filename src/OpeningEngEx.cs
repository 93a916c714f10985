/*
 * Builds the timed caption frames for the opening. Each of nine localized messages becomes a
 * typewriter sequence that reveals one character at a time. A tenth sequence erases the last
 * message back to nothing. Every frame pairs a time in seconds with the text to show, and the
 * tables are stored in the inherited fields s0 through s9.
 */
using UnityEngine;

/// <summary>
/// オープニングテロップ
/// </summary>
public class OpeningEngEx : OpeningBase
{
		void Start ()
		{
				// Setup runs before any table is built; each message string is then looked up by
				// key in the active language.
				Setup ();
				
				// 台詞,文字送りしながら表示しない時間(前のテキストを残しておく)
				ExplanationTextTapToContinue = Localization.LocalizeLanguage.Get ("Opening:TapToContinue");
				ExplanationTextRedSystemOn = Localization.LocalizeLanguage.Get ("Opening:RedSystemOn");
				ExplanationTextBuildRedEnergy = Localization.LocalizeLanguage.Get ("Opening:BuildRedEnergy");
				ExplanationTextUseRedEnergy = Localization.LocalizeLanguage.Get ("Opening:UseRedEnergy");
				ExplanationTextBlueSystemOn = Localization.LocalizeLanguage.Get ("Opening:BlueSystemOn");
				ExplanationTextBuildBlueEnergy = Localization.LocalizeLanguage.Get ("Opening:BuildBlueEnergy");
				ExplanationTextUseBlueEnergy = Localization.LocalizeLanguage.Get ("Opening:UseBlueEnergy");
				ExplanationTextSetupComplete = Localization.LocalizeLanguage.Get ("Opening:SetupComplete");
				ExplanationTextEnjoy = Localization.LocalizeLanguage.Get ("Opening:Enjoy");
				
				// オープニングメッセージ１
				s0 = new TextData[ExplanationTextTapToContinue.Length + 2];
				// For a message of length L, index 0 is empty at 1.0 s and index 1 is the bare ■
				// at 2.0 s. Indices 2 to L+1 each add one character, so the array holds exactly
				// L+2 frames.
				s0 [0] = new TextData (1.0f, string.Empty);
				s0 [1] = new TextData (2.0f, "■");
				// Index i shows the first i-1 characters at 2 + (i-1)*0.1 s. For a three-character
				// message these frames fall at 2.1, 2.2 and 2.3 s, and the last one shows the
				// whole text. An empty message leaves only the two leading frames.
				for (int i = 2; i < ExplanationTextTapToContinue.Length + 2; i++) {
						s0 [i] = new TextData (2f + (i - 1) * typeInterval, "■" +	ExplanationTextTapToContinue.Substring (0, i - 1));
				}
				
		// オープニングメッセージ２
		s1 = new TextData[ExplanationTextRedSystemOn.Length + 2];
			// The same layout repeats for each later message, with each array sized from its own
			// string.
			s1 [0] = new TextData (1.0f, string.Empty);
			s1 [1] = new TextData (2.0f, "■");
			for (int i = 2; i < ExplanationTextRedSystemOn.Length + 2; i++) {
			s1 [i] = new TextData (2f + (i - 1) * typeInterval, "■" + ExplanationTextRedSystemOn.Substring (0, i - 1));
		}
		
		// オープニングメッセージ３
		s2 = new TextData[ExplanationTextBuildRedEnergy.Length + 2];
		s2 [0] = new TextData (1.0f, string.Empty);
			s2 [1] = new TextData (2.0f, "■");
			for (int i = 2; i < ExplanationTextBuildRedEnergy.Length + 2; i++) {
				s2 [i] = new TextData (2f + (i - 1) * typeInterval, "■" +ExplanationTextBuildRedEnergy.Substring (0, i - 1));
			}

		// オープニングメッセージ４
		s3 = new TextData[ExplanationTextUseRedEnergy.Length + 2];
			s3 [0] = new TextData (1.0f, string.Empty);
			s3 [1] = new TextData (2.0f, "■");
			for (int i = 2; i < ExplanationTextUseRedEnergy.Length + 2; i++) {
				s3 [i] = new TextData (2f + (i - 1) * typeInterval, "■" +ExplanationTextUseRedEnergy.Substring (0, i - 1));
			}
		
		// オープニングメッセージ５
		s4 = new TextData[ExplanationTextBlueSystemOn.Length + 2];
		s4 [0] = new TextData (1.0f, string.Empty);
			s4 [1] = new TextData (2.0f, "■");
			for (int i = 2; i < ExplanationTextBlueSystemOn.Length + 2; i++) {
				s4 [i] = new TextData (2f + (i - 1) * typeInterval, "■" +	ExplanationTextBlueSystemOn.Substring (0, i - 1));
			}
		
		// オープニングメッセージ６
		s5 = new TextData[ExplanationTextBuildBlueEnergy.Length + 2];
		s5 [0] = new TextData (1.0f, string.Empty);
			s5 [1] = new TextData (2.0f, "■");
				for (int i = 2; i < ExplanationTextBuildBlueEnergy.Length + 2; i++) {
				s5 [i] = new TextData (2f + (i - 1) * typeInterval, "■" +	ExplanationTextBuildBlueEnergy.Substring (0, i - 1));
			}

		// オープニングメッセージ７
		s6 = new TextData[ExplanationTextUseBlueEnergy.Length + 2];
		s6 [0] = new TextData (1.0f, string.Empty);
			s6 [1] = new TextData (2.0f, "■");
			for (int i = 2; i < ExplanationTextUseBlueEnergy.Length + 2; i++) {
				s6 [i] = new TextData (2f + (i - 1) * typeInterval, "■" +	ExplanationTextUseBlueEnergy.Substring (0, i - 1));
			}
		
		// オープニングメッセージ８
		s7 = new TextData[ExplanationTextSetupComplete.Length + 2];
		s7 [0] = new TextData (1.0f, string.Empty);
			s7 [1] = new TextData (2.0f, "■");
			for (int i = 2; i < ExplanationTextSetupComplete.Length + 2; i++) {
				s7 [i] = new TextData (2f + (i - 1) * typeInterval, "■" +	ExplanationTextSetupComplete.Substring (0, i - 1));
			}
		
		// オープニングメッセージ９
		s8 = new TextData[ExplanationTextEnjoy.Length + 2];
			s8 [0] = new TextData (1.0f, string.Empty);
			s8 [1] = new TextData (2.0f, "■");
			for (int i = 2; i < ExplanationTextEnjoy.Length + 2; i++) {
				s8 [i] = new TextData (2f + (i - 1) * typeInterval, "■" +	ExplanationTextEnjoy.Substring (0, i - 1));
			}
		
		// オープニングメッセージ10
		s9 = new TextData[ExplanationTextEnjoy.Length + 2];
		// Erasing runs the other way: frame i, at 4 + i*0.1 s, shows L-i characters. The sequence
		// starts with the full message and drops one character per step.
		for (int i = 0; i < ExplanationTextEnjoy.Length; i++) {
			s9 [i] = new TextData (4f + i * typeInterval, "■" + ExplanationTextEnjoy.Substring (0, ExplanationTextEnjoy.Length - i));
		}
		// Once the last character is gone, the ■ alone shows at 4 + L*0.1 s and the empty frame
		// follows 0.1 s later; for L = 3 that is 4.3 and 4.4 s. These two slots account for the +2
		// in the array size.
		s9 [ExplanationTextEnjoy.Length] = new TextData (4f + ExplanationTextEnjoy.Length * typeInterval,"■");
		s9 [ExplanationTextEnjoy.Length + 1] = new TextData (4.1f + ExplanationTextEnjoy.Length * typeInterval,string.Empty);
	}
	
		/// <summary>
		/// Localized message texts, filled in by Start.
		/// </summary>
		string	ExplanationTextTapToContinue = string.Empty;
		string	ExplanationTextRedSystemOn = string.Empty;
		string	ExplanationTextBuildRedEnergy = string.Empty;
		string	ExplanationTextUseRedEnergy = string.Empty;
		string	ExplanationTextBlueSystemOn = string.Empty;
		string	ExplanationTextBuildBlueEnergy = string.Empty;
		string	ExplanationTextUseBlueEnergy = string.Empty;
		string	ExplanationTextSetupComplete = string.Empty;
		string	ExplanationTextEnjoy = string.Empty;
		/// <summary>
		/// Seconds between characters in both typing and erasing. Field initializers run before
		/// Start, so the value is set when the tables are built.
		/// </summary>
		float	typeInterval = 0.1f;
}
