/*
 * Fills ten inherited arrays, s0 through s9, with TextData entries that each pair a float with a
 * string, after first calling the inherited Setup. Within each array the floats never decrease,
 * and each string usually extends the previous one by a character or a few. Kana readings are
 * later swapped for kanji, some text is deleted and retyped, and s9 erases a whole line down to
 * empty. Nothing here reads the arrays back; this class only assigns them, in the order Setup,
 * then s0 to s9.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Declares only Start, so s0–s9 and Setup must come from OpeningBase or one of its ancestors. Each
/// array is rebuilt from scratch whenever Start runs, replacing whatever the fields held before.
/// </summary>
public class OpeningEx : OpeningBase
{
	//=======================================================================================
	//---------------------------------------------------------------------------------------
	// 初期化処理
	//---------------------------------------------------------------------------------------
	private void Start()
	{
		// Setup runs before any array is assigned, so while it executes this method has not yet
		// set s0–s9. The s0 array below starts at string.Empty (0.4) and reaches its full string
		// at 2.7. Its kana runs are replaced by kanji in single steps, for example at 1.4 and
		// again at 2.0.
		Setup();

		// 演出用データを生成
		s0	= new TextData[]{
			new TextData(	0.4f ,	string.Empty ),
			new TextData(	0.9f ,	"■" ),
			new TextData(	1.0f ,	"■が" ),
			new TextData(	1.1f ,	"■がめ" ),
			new TextData(	1.2f ,	"■がめん" ),
			new TextData(	1.4f ,	"■画面" ),
			new TextData(	1.5f ,	"■画面を" ),
			new TextData(	1.6f ,	"■画面をた" ),
			new TextData(	1.7f ,	"■画面をたっ" ),
			new TextData(	1.9f ,	"■画面をたっち" ),
			new TextData(	2.0f ,	"■画面をタッチ" ),
			new TextData(	2.1f ,	"■画面をタッチし" ),
			new TextData(	2.2f ,	"■画面をタッチして" ),
			new TextData(	2.3f ,	"■画面をタッチしてく" ),
			new TextData(	2.5f ,	"■画面をタッチしてくだ" ),
			new TextData(	2.6f ,	"■画面をタッチしてくださ" ),
			new TextData(	2.7f ,	"■画面をタッチしてください" ),
		};
		// Begins with an empty string at 2.0 and a lone "■" at 3.0, then adds one Latin letter or
		// underscore per entry. Most steps are 0.1 or 0.2 apart, but the gaps widen near the ends.
		// From 3.0 to 4.4 is 1.4, and 7.5 to 9.0 is 1.5, so the final "n" arrives well after the
		// rest.
		s1	= new TextData[]{
			new TextData(	2.0f ,	string.Empty ),
			new TextData(	3.0f ,	"■" ),
			new TextData(	4.4f ,	"■r" ),
			new TextData(	4.6f ,	"■re" ),
			new TextData(	4.8f ,	"■red" ),
			new TextData(	5.2f ,	"■red_" ),
			new TextData(	5.3f ,	"■red_P" ),
			new TextData(	5.4f ,	"■red_PO" ),
			new TextData(	5.5f ,	"■red_POW" ),
			new TextData(	5.6f ,	"■red_POWE" ),
			new TextData(	5.7f ,	"■red_POWER" ),
			new TextData(	5.8f ,	"■red_POWER_" ),
			new TextData(	5.9f ,	"■red_POWER_s" ),
			new TextData(	6.0f ,	"■red_POWER_sy" ),
			new TextData(	6.1f ,	"■red_POWER_sys" ),
			new TextData(	6.2f ,	"■red_POWER_syst" ),
			new TextData(	6.3f ,	"■red_POWER_syste" ),
			new TextData(	6.4f ,	"■red_POWER_system" ),
			new TextData(	6.5f ,	"■red_POWER_system_" ),
			new TextData(	7.5f ,	"■red_POWER_system_o" ),
			new TextData(	9.0f ,	"■red_POWER_system_on" ),
		};
		// The right-screen prompt is complete at 4.4 and then held until 6.3. From 6.3 to 6.6 one
		// character is removed every 0.1, back to "…タッチし". At 7.0 "て" is appended, and typing
		// continues with red_ENERGY. The last entry at 11.0 keeps the length pattern but swaps
		// "ため" for the kanji form. Later strings do not always extend earlier ones, so any code
		// consuming this array cannot assume prefixes.
		s2	= new TextData[]{
			new TextData(	1.0f ,	string.Empty ),
			new TextData(	2.0f ,	"■" ),
			new TextData(	2.3f ,	"■み" ),
			new TextData(	2.5f ,	"■みぎ" ),
			new TextData(	2.7f ,	"■右" ),
			new TextData(	3.0f ,	"■右が" ),
			new TextData(	3.2f ,	"■右がめ" ),
			new TextData(	3.3f ,	"■右がめん" ),
			new TextData(	3.5f ,	"■右がめんを" ),
			new TextData(	3.6f ,	"■右がめんをた" ),
			new TextData(	3.7f ,	"■右がめんをたっ" ),
			new TextData(	3.8f ,	"■右がめんをたっち" ),
			new TextData(	3.9f ,	"■右画面をタッチ" ),
			new TextData(	4.0f ,	"■右画面をタッチし" ),
			new TextData(	4.1f ,	"■右画面をタッチしく" ),
			new TextData(	4.2f ,	"■右画面をタッチしくだ" ),
			new TextData(	4.3f ,	"■右画面をタッチしくださ" ),
			new TextData(	4.4f ,	"■右画面をタッチしください" ),
			new TextData(	6.3f ,	"■右画面をタッチしくださ" ),
			new TextData(	6.4f ,	"■右画面をタッチしくだ" ),
			new TextData(	6.5f ,	"■右画面をタッチしく" ),
			new TextData(	6.6f ,	"■右画面をタッチし" ),
			new TextData(	7.0f ,	"■右画面をタッチして" ),
			new TextData(	8.0f ,	"■右画面をタッチしてr" ),
			new TextData(	8.1f ,	"■右画面をタッチしてre" ),
			new TextData(	8.2f ,	"■右画面をタッチしてred" ),
			new TextData(	8.3f ,	"■右画面をタッチしてred_" ),
			new TextData(	8.4f ,	"■右画面をタッチしてred_E" ),
			new TextData(	8.5f ,	"■右画面をタッチしてred_EN" ),
			new TextData(	8.6f ,	"■右画面をタッチしてred_ENE" ),
			new TextData(	8.7f ,	"■右画面をタッチしてred_ENER" ),
			new TextData(	8.8f ,	"■右画面をタッチしてred_ENERG" ),
			new TextData(	8.9f ,	"■右画面をタッチしてred_ENERGY" ),
			new TextData(	9.0f ,	"■右画面をタッチしてred_ENERGYをた" ),
			new TextData(	9.2f ,	"■右画面をタッチしてred_ENERGYをため" ),
			new TextData(	9.3f ,	"■右画面をタッチしてred_ENERGYをためてく" ),
			new TextData(	9.5f ,	"■右画面をタッチしてred_ENERGYをためてくださ" ),
			new TextData(	9.7f ,	"■右画面をタッチしてred_ENERGYをためてください" ),
			new TextData(	11.0f ,	"■右画面をタッチしてred_ENERGYを溜めてください" ),
		};
		// Typing proceeds in kana until 8.5, where "しよう" is replaced by "使用" in a single step that
		// makes the string shorter. It is followed by the longest pause in the array, 1.5, before
		// "で" at 10.0. The last entry is at 10.8.
		s3	= new TextData[]{
			new TextData(	2.5f ,	string.Empty ),
			new TextData(	3.0f ,	"■" ),
			new TextData(	4.0f ,	"■み" ),
			new TextData(	4.1f ,	"■みぎ" ),
			new TextData(	4.2f ,	"■右" ),
			new TextData(	4.4f ,	"■右が" ),
			new TextData(	4.5f ,	"■右がめ" ),
			new TextData(	4.7f ,	"■右がめん" ),
			new TextData(	4.9f ,	"■右がめんを" ),
			new TextData(	5.1f ,	"■右がめんをた" ),
			new TextData(	5.3f ,	"■右がめんをたっち" ),
			new TextData(	5.5f ,	"■右画面をタッチ" ),
			new TextData(	5.7f ,	"■右画面をタッチす" ),
			new TextData(	6.0f ,	"■右画面をタッチする" ),
			new TextData(	6.2f ,	"■右画面をタッチするこ" ),
			new TextData(	6.4f ,	"■右画面をタッチすること" ),
			new TextData(	6.6f ,	"■右画面をタッチすることで" ),
			new TextData(	6.8f ,	"■右画面をタッチすることでr" ),
			new TextData(	7.0f ,	"■右画面をタッチすることでre" ),
			new TextData(	7.1f ,	"■右画面をタッチすることでred" ),
			new TextData(	7.2f ,	"■右画面をタッチすることでred_" ),
			new TextData(	7.3f ,	"■右画面をタッチすることでred_P" ),
			new TextData(	7.4f ,	"■右画面をタッチすることでred_POW" ),
			new TextData(	7.5f ,	"■右画面をタッチすることでred_POWE" ),
			new TextData(	7.6f ,	"■右画面をタッチすることでred_POWER" ),
			new TextData(	7.7f ,	"■右画面をタッチすることでred_POWERを" ),
			new TextData(	7.9f ,	"■右画面をタッチすることでred_POWERをし" ),
			new TextData(	8.1f ,	"■右画面をタッチすることでred_POWERをしよ" ),
			new TextData(	8.3f ,	"■右画面をタッチすることでred_POWERをしよう" ),
			new TextData(	8.5f ,	"■右画面をタッチすることでred_POWERを使用" ),
			new TextData(	10.0f ,	"■右画面をタッチすることでred_POWERを使用で" ),
			new TextData(	10.3f ,	"■右画面をタッチすることでred_POWERを使用でき" ),
			new TextData(	10.4f ,	"■右画面をタッチすることでred_POWERを使用できま" ),
			new TextData(	10.8f ,	"■右画面をタッチすることでred_POWERを使用できます" ),
		};
		// Mirrors s1 with "blue" in place of "red". Because "blue" is one letter longer, there is
		// an extra entry at 4.7, giving 22 entries against s1's 21. From "blue_" at 5.2 onward the
		// floats match s1's exactly, ending at 9.0.
		s4	= new TextData[]{
			new TextData(	2.0f ,	string.Empty ),
			new TextData(	3.0f ,	"■" ),
			new TextData(	4.4f ,	"■b" ),
			new TextData(	4.6f ,	"■bl" ),
			new TextData(	4.7f ,	"■blu" ),
			new TextData(	4.8f ,	"■blue" ),
			new TextData(	5.2f ,	"■blue_" ),
			new TextData(	5.3f ,	"■blue_P" ),
			new TextData(	5.4f ,	"■blue_PO" ),
			new TextData(	5.5f ,	"■blue_POW" ),
			new TextData(	5.6f ,	"■blue_POWE" ),
			new TextData(	5.7f ,	"■blue_POWER" ),
			new TextData(	5.8f ,	"■blue_POWER_" ),
			new TextData(	5.9f ,	"■blue_POWER_s" ),
			new TextData(	6.0f ,	"■blue_POWER_sy" ),
			new TextData(	6.1f ,	"■blue_POWER_sys" ),
			new TextData(	6.2f ,	"■blue_POWER_syst" ),
			new TextData(	6.3f ,	"■blue_POWER_syste" ),
			new TextData(	6.4f ,	"■blue_POWER_system" ),
			new TextData(	6.5f ,	"■blue_POWER_system_" ),
			new TextData(	7.5f ,	"■blue_POWER_system_o" ),
			new TextData(	9.0f ,	"■blue_POWER_system_on" ),
		};
		// The left-screen counterpart of s2, prefixed by "同様に" (converted from kana at 3.1). Steps
		// are not limited to one character. At 6.6 "blue_E" becomes "blue_ENE", and at 8.3 "くだ"
		// becomes "ください". The final entry at 9.2 again replaces "ため" with its kanji form.
		s5	= new TextData[]{
			new TextData(	1.0f ,	string.Empty ),
			new TextData(	2.0f ,	"■" ),
			new TextData(	2.2f ,	"■ど" ),
			new TextData(	2.4f ,	"■どう" ),
			new TextData(	2.6f ,	"■どうよ" ),
			new TextData(	2.8f ,	"■どうよう" ),
			new TextData(	3.0f ,	"■どうように" ),
			new TextData(	3.1f ,	"■同様に" ),
			new TextData(	3.7f ,	"■同様にひ" ),
			new TextData(	3.8f ,	"■同様にひだ" ),
			new TextData(	4.0f ,	"■同様にひだり" ),
			new TextData(	4.2f ,	"■同様にひだりが" ),
			new TextData(	4.4f ,	"■同様にひだりがめ" ),
			new TextData(	4.6f ,	"■同様にひだりがめん" ),
			new TextData(	4.7f ,	"■同様に左画面" ),
			new TextData(	5.0f ,	"■同様に左画面を" ),
			new TextData(	5.1f ,	"■同様に左画面をた" ),
			new TextData(	5.2f ,	"■同様に左画面をたっ" ),
			new TextData(	5.3f ,	"■同様に左画面をたっち" ),
			new TextData(	5.6f ,	"■同様に左画面をタッチ" ),
			new TextData(	5.7f ,	"■同様に左画面をタッチし" ),
			new TextData(	5.9f ,	"■同様に左画面をタッチして" ),
			new TextData(	6.0f ,	"■同様に左画面をタッチしてb" ),
			new TextData(	6.1f ,	"■同様に左画面をタッチしてbl" ),
			new TextData(	6.2f ,	"■同様に左画面をタッチしてblu" ),
			new TextData(	6.3f ,	"■同様に左画面をタッチしてblue" ),
			new TextData(	6.4f ,	"■同様に左画面をタッチしてblue_" ),
			new TextData(	6.5f ,	"■同様に左画面をタッチしてblue_E" ),
			new TextData(	6.6f ,	"■同様に左画面をタッチしてblue_ENE" ),
			new TextData(	6.7f ,	"■同様に左画面をタッチしてblue_ENER" ),
			new TextData(	6.8f ,	"■同様に左画面をタッチしてblue_ENERG" ),
			new TextData(	6.9f ,	"■同様に左画面をタッチしてblue_ENERGY" ),
			new TextData(	7.0f ,	"■同様に左画面をタッチしてblue_ENERGYを" ),
			new TextData(	7.2f ,	"■同様に左画面をタッチしてblue_ENERGYをた" ),
			new TextData(	7.5f ,	"■同様に左画面をタッチしてblue_ENERGYをため" ),
			new TextData(	7.8f ,	"■同様に左画面をタッチしてblue_ENERGYをためて" ),
			new TextData(	8.0f ,	"■同様に左画面をタッチしてblue_ENERGYをためて" ),
			new TextData(	8.1f ,	"■同様に左画面をタッチしてblue_ENERGYをためてく" ),
			new TextData(	8.2f ,	"■同様に左画面をタッチしてblue_ENERGYをためてくだ" ),
			new TextData(	8.3f ,	"■同様に左画面をタッチしてblue_ENERGYをためてください" ),
			new TextData(	9.2f ,	"■同様に左画面をタッチしてblue_ENERGYを溜めてください" ),
		};
		// The left-screen counterpart of s3 with "blue" in place of "red". Conversions shorten the
		// string: "ひだり" to "左" at 4.2, and "しよう" to "使用" at 8.5. From 8.5 the floats match s3's
		// tail exactly, 8.5, 10.0, 10.3, 10.4, 10.8.
		s6	= new TextData[]{
			new TextData(	2.5f ,	string.Empty ),
			new TextData(	3.0f ,	"■" ),
			new TextData(	4.0f ,	"■ひ" ),
			new TextData(	4.0f ,	"■ひだ" ),
			new TextData(	4.1f ,	"■ひだり" ),
			new TextData(	4.2f ,	"■左" ),
			new TextData(	4.4f ,	"■左が" ),
			new TextData(	4.5f ,	"■左がめ" ),
			new TextData(	4.7f ,	"■左がめん" ),
			new TextData(	4.9f ,	"■左がめんを" ),
			new TextData(	5.1f ,	"■左がめんをた" ),
			new TextData(	5.3f ,	"■左がめんをたっち" ),
			new TextData(	5.5f ,	"■左画面をタッチ" ),
			new TextData(	5.7f ,	"■左画面をタッチす" ),
			new TextData(	6.0f ,	"■左画面をタッチする" ),
			new TextData(	6.2f ,	"■左画面をタッチするこ" ),
			new TextData(	6.4f ,	"■左画面をタッチすること" ),
			new TextData(	6.5f ,	"■左画面をタッチすることで" ),
			new TextData(	6.6f ,	"■左画面をタッチすることでb" ),
			new TextData(	6.7f ,	"■左画面をタッチすることでbl" ),
			new TextData(	6.8f ,	"■左画面をタッチすることでblu" ),
			new TextData(	6.9f ,	"■左画面をタッチすることでblue" ),
			new TextData(	7.0f ,	"■左画面をタッチすることでblue_" ),
			new TextData(	7.1f ,	"■左画面をタッチすることでblue_P" ),
			new TextData(	7.2f ,	"■左画面をタッチすることでblue_PO" ),
			new TextData(	7.4f ,	"■左画面をタッチすることでblue_POW" ),
			new TextData(	7.5f ,	"■左画面をタッチすることでblue_POWE" ),
			new TextData(	7.6f ,	"■左画面をタッチすることでblue_POWER" ),
			new TextData(	7.7f ,	"■左画面をタッチすることでblue_POWERを" ),
			new TextData(	7.9f ,	"■左画面をタッチすることでblue_POWERをし" ),
			new TextData(	8.1f ,	"■左画面をタッチすることでblue_POWERをしよ" ),
			new TextData(	8.3f ,	"■左画面をタッチすることでblue_POWERをしよう" ),
			new TextData(	8.5f ,	"■左画面をタッチすることでblue_POWERを使用" ),
			new TextData(	10.0f ,	"■左画面をタッチすることでblue_POWERを使用で" ),
			new TextData(	10.3f ,	"■左画面をタッチすることでblue_POWERを使用でき" ),
			new TextData(	10.4f ,	"■左画面をタッチすることでblue_POWERを使用できま" ),
			new TextData(	10.8f ,	"■左画面をタッチすることでblue_POWERを使用できます" ),
		};
		// At 6.8 the kana "かんりょう" is converted to "官僚", then the string is trimmed to "準備は官" at
		// 7.9 and "準備は" at 8.0. The kana are retyped from 8.2 to 9.0, and at 10.0 the string
		// becomes "準備は完了し". Taken in float order, the strings therefore shrink twice before the
		// final text appears at 10.3.
		s7	= new TextData[]{
			new TextData(	2.0f ,	string.Empty ),
			new TextData(	3.0f ,	"■" ),
			new TextData(	3.3f ,	"■じ" ),
			new TextData(	3.5f ,	"■じゅ" ),
			new TextData(	3.7f ,	"■じゅん" ),
			new TextData(	3.9f ,	"■じゅんび" ),
			new TextData(	4.0f ,	"■準備" ),
			new TextData(	4.2f ,	"■準備は" ),
			new TextData(	4.4f ,	"■準備はか" ),
			new TextData(	4.6f ,	"■準備はか" ),
			new TextData(	4.8f ,	"■準備はかん" ),
			new TextData(	5.2f ,	"■準備はかんり" ),
			new TextData(	5.4f ,	"■準備はかんりょ" ),
			new TextData(	5.6f ,	"■準備はかんりょう" ),
			new TextData(	6.8f ,	"■準備は官僚" ),
			new TextData(	7.9f ,	"■準備は官" ),
			new TextData(	8.0f ,	"■準備は" ),
			new TextData(	8.2f ,	"■準備はか" ),
			new TextData(	8.4f ,	"■準備はかん" ),
			new TextData(	8.6f ,	"■準備はかんり" ),
			new TextData(	8.8f ,	"■準備はかんりょ" ),
			new TextData(	9.0f ,	"■準備はかんりょう" ),
			new TextData(	10.0f ,	"■準備は完了し" ),
			new TextData(	10.1f ,	"■準備は完了しま" ),
			new TextData(	10.2f ,	"■準備は完了しまし" ),
			new TextData(	10.3f ,	"■準備は完了しました" ),
		};
		// "引続き" at 3.7 is replaced by "引き続き" at 5.0, which is longer by one character. At 5.9 "no"
		// is typed after "mg_CUBE" and removed one letter at a time by 6.3, then "の" is added at
		// 6.4. The final string at 9.2 is the exact string that s9 starts from.
		s8	= new TextData[]{
			new TextData(	1.0f ,	string.Empty ),
			new TextData(	2.0f ,	"■" ),
			new TextData(	3.0f ,	"■ひ" ),
			new TextData(	3.1f ,	"■ひき" ),
			new TextData(	3.2f ,	"■ひきつ" ),
			new TextData(	3.4f ,	"■ひきつづ" ),
			new TextData(	3.5f ,	"■ひきつづき" ),
			new TextData(	3.7f ,	"■引続き" ),
			new TextData(	5.0f ,	"■引き続き" ),
			new TextData(	5.2f ,	"■引き続きm" ),
			new TextData(	5.3f ,	"■引き続きmg" ),
			new TextData(	5.4f ,	"■引き続きmg_" ),
			new TextData(	5.5f ,	"■引き続きmg_C" ),
			new TextData(	5.6f ,	"■引き続きmg_CU" ),
			new TextData(	5.7f ,	"■引き続きmg_CUB" ),
			new TextData(	5.8f ,	"■引き続きmg_CUBE" ),
			new TextData(	5.9f ,	"■引き続きmg_CUBEno" ),
			new TextData(	6.2f ,	"■引き続きmg_CUBEn" ),
			new TextData(	6.3f ,	"■引き続きmg_CUBE" ),
			new TextData(	6.4f ,	"■引き続きmg_CUBEの" ),
			new TextData(	6.7f ,	"■引き続きmg_CUBEのせ" ),
			new TextData(	7.0f ,	"■引き続きmg_CUBEのせか" ),
			new TextData(	7.1f ,	"■引き続きmg_CUBEの世界を" ),
			new TextData(	7.5f ,	"■引き続きmg_CUBEの世界をおた" ),
			new TextData(	8.0f ,	"■引き続きmg_CUBEの世界をお楽しみ" ),
			new TextData(	8.3f ,	"■引き続きmg_CUBEの世界をお楽しみく" ),
			new TextData(	8.6f ,	"■引き続きmg_CUBEの世界をお楽しみくだ" ),
			new TextData(	8.9f ,	"■引き続きmg_CUBEの世界をお楽しみくださ" ),
			new TextData(	9.2f ,	"■引き続きmg_CUBEの世界をお楽しみください" ),
		};
		// Unlike the others, this array starts from the full string and ends with string.Empty.
		// Each entry removes one character from the end. The first two steps are 1.0 apart and the
		// rest are 0.1 or 0.2 apart. The lone "■" is reached at 6.1, and the empty string follows
		// at 6.2.
		s9	= new TextData[]{
			new TextData(	1.0f ,	"■引き続きmg_CUBEの世界をお楽しみください" ),
			new TextData(	2.0f ,	"■引き続きmg_CUBEの世界をお楽しみくださ" ),
			new TextData(	3.0f ,	"■引き続きmg_CUBEの世界をお楽しみく" ),
			new TextData(	3.2f ,	"■引き続きmg_CUBEの世界をお楽しみ" ),
			new TextData(	3.4f ,	"■引き続きmg_CUBEの世界をお楽し" ),
			new TextData(	3.6f ,	"■引き続きmg_CUBEの世界をお楽" ),
			new TextData(	3.8f ,	"■引き続きmg_CUBEの世界をお" ),
			new TextData(	4.0f ,	"■引き続きmg_CUBEの世界を" ),
			new TextData(	4.2f ,	"■引き続きmg_CUBEの世界" ),
			new TextData(	4.4f ,	"■引き続きmg_CUBEの世" ),
			new TextData(	4.6f ,	"■引き続きmg_CUBEの" ),
			new TextData(	4.8f ,	"■引き続きmg_CUBE" ),
			new TextData(	5.0f ,	"■引き続きmg_CUB" ),
			new TextData(	5.2f ,	"■引き続きmg_CU" ),
			new TextData(	5.3f ,	"■引き続きmg_C" ),
			new TextData(	5.4f ,	"■引き続きmg_" ),
			new TextData(	5.5f ,	"■引き続きmg" ),
			new TextData(	5.6f ,	"■引き続きm" ),
			new TextData(	5.7f ,	"■引き続き" ),
			new TextData(	5.8f ,	"■引き続" ),
			new TextData(	5.9f ,	"■引き" ),
			new TextData(	6.0f ,	"■引" ),
			new TextData(	6.1f ,	"■" ),
			new TextData(	6.2f ,	string.Empty ),
		};
	}
}
