/*
 * Fills ten text sequences, s0 through s9, each an array of TextData built from a number and a
 * string. Start first calls Setup and then assigns every array. In s0 to s8 the strings grow
 * toward a full sentence, starting from an empty string and then a lone ■ marker. s9 runs the
 * other way, shrinking s8's final sentence back to empty. Within every array the numbers never
 * decrease, and each string differs from its neighbour only at its end.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Subclass of OpeningBase that only supplies the contents of s0 to s9. It declares no fields of
/// its own, so the arrays it assigns are inherited members. Its wording asks the player to push
/// buttons, a right one tied to red text and a left one tied to blue text.
/// </summary>
public class OpeningEngForGamePad : OpeningBase {


    // Use this for initialization
    void  Start() {
        // Setup runs before any array below is assigned, so during Setup s0 to s9 still hold
        // whatever they held before Start. Moving this call after the assignments would reverse
        // that order.
        Setup();

        // The only array whose first entry is at 0.4 rather than 1.0. From the ■ marker at 1.0 it
        // adds about one character per 0.1, with a 0.2 pause where a space is crossed. A space is
        // never shown on its own here, so such steps add two characters at once. For example, 1.4
        // "■Push" becomes "■Push a" at 1.6 and "■Push a b" at 1.8. The full sentence appears at
        // 3.5.
        s0 = new TextData[]
        {
			new TextData(0.4f,string.Empty),
			new TextData(1.0f,"■"),
			new TextData(1.1f,"■P"),
			new TextData(1.2f,"■Pu"),
			new TextData(1.3f,"■Pus"),
			new TextData(1.4f,"■Push"),
			new TextData(1.6f,"■Push a"),
			new TextData(1.8f,"■Push a b"),
			new TextData(1.9f,"■Push a bu"),
			new TextData(2.0f,"■Push a but"),
			new TextData(2.1f,"■Push a butt"),
			new TextData(2.2f,"■Push a butto"),
			new TextData(2.4f,"■Push a button"),
			new TextData(2.5f,"■Push a button t"),
			new TextData(2.7f,"■Push a button to"),
			new TextData(2.8f,"■Push a button to c"),
			new TextData(2.9f,"■Push a button to co"),
			new TextData(3.0f,"■Push a button to con"),
			new TextData(3.1f,"■Push a button to cont"),
			new TextData(3.2f,"■Push a button to conti"),
			new TextData(3.3f,"■Push a button to contin"),
			new TextData(3.4f,"■Push a button to continu"),
			new TextData(3.5f,"■Push a button to continue"),
        };

        // Steps every 0.2 up to "■red_POWE" at 3.6. The 3.8 step then adds three characters at
        // once ("R_s"). Steps of 0.1 run to "■red_POWER_system" at 4.1. A gap of 0.9 follows
        // before "_on" completes the text at 5.0.
        s1 = new TextData[]
        {
            new TextData(1.0f,string.Empty),
            new TextData(2.0f,"■"),
            new TextData(2.2f,"■r"),
            new TextData(2.4f,"■re"),
            new TextData(2.6f,"■red"),
            new TextData(2.8f,"■red_"),
            new TextData(3.0f,"■red_P"),
            new TextData(3.2f,"■red_PO"),
            new TextData(3.4f,"■red_POW"),
            new TextData(3.6f,"■red_POWE"),
            new TextData(3.8f,"■red_POWER_s"),
            new TextData(3.9f,"■red_POWER_sys"),
            new TextData(4.0f,"■red_POWER_syste"),
            new TextData(4.1f,"■red_POWER_system"),
            new TextData(5.0f,"■red_POWER_system_on"),
        };

        // The longest right-button sentence, finishing with "red_ENERGY" at 7.2. The "to b" and
        // "to bu" entries both carry 5.5. The numbers here are therefore non-decreasing rather
        // than strictly rising, with two consecutive entries sharing one value.
        s2 = new TextData[]
        {
            new TextData(1.0f,string.Empty),
            new TextData(2.0f,"■"),
            new TextData(2.1f,"■P"),
            new TextData(2.2f,"■Pu"),
            new TextData(2.3f,"■Pus"),
            new TextData(2.5f,"■Push"),
            new TextData(2.6f,"■Push a"),
            new TextData(2.7f,"■Push an"),
            new TextData(2.9f,"■Push and"),
            new TextData(3.0f,"■Push and h"),
            new TextData(3.1f,"■Push and ho"),
            new TextData(3.2f,"■Push and hol"),
            new TextData(3.4f,"■Push and hold"),
            new TextData(3.5f,"■Push and hold t"),
            new TextData(3.6f,"■Push and hold th"),
            new TextData(3.8f,"■Push and hold the"),
            new TextData(3.9f,"■Push and hold the r"),
            new TextData(4.0f,"■Push and hold the ri"),
            new TextData(4.1f,"■Push and hold the rig"),
            new TextData(4.2f,"■Push and hold the righ"),
            new TextData(4.4f,"■Push and hold the right"),
            new TextData(4.5f,"■Push and hold the right b"),
            new TextData(4.6f,"■Push and hold the right bu"),
            new TextData(4.7f,"■Push and hold the right but"),
            new TextData(4.8f,"■Push and hold the right butt"),
            new TextData(4.9f,"■Push and hold the right butto"),
            new TextData(5.1f,"■Push and hold the right button"),
            new TextData(5.2f,"■Push and hold the right button t"),
            new TextData(5.4f,"■Push and hold the right button to"),
            new TextData(5.5f,"■Push and hold the right button to b"),
            new TextData(5.5f,"■Push and hold the right button to bu"),
            new TextData(5.6f,"■Push and hold the right button to bui"),
            new TextData(5.7f,"■Push and hold the right button to buil"),
            new TextData(5.9f,"■Push and hold the right button to build"),
            new TextData(6.0f,"■Push and hold the right button to build u"),
            new TextData(6.2f,"■Push and hold the right button to build up"),
            new TextData(6.3f,"■Push and hold the right button to build up r"),
            new TextData(6.4f,"■Push and hold the right button to build up re"),
            new TextData(6.5f,"■Push and hold the right button to build up red"),
            new TextData(6.6f,"■Push and hold the right button to build up red_"),
            new TextData(6.7f,"■Push and hold the right button to build up red_E"),
            new TextData(6.8f,"■Push and hold the right button to build up red_EN"),
            new TextData(6.9f,"■Push and hold the right button to build up red_ENE"),
            new TextData(7.0f,"■Push and hold the right button to build up red_ENER"),
            new TextData(7.1f,"■Push and hold the right button to build up red_ENERG"),
            new TextData(7.2f,"■Push and hold the right button to build up red_ENERGY"),
        };

        // Same 1.0 empty start and 2.0 marker as s1 and s2. The wording is s2's sentence without
        // "and hold" and "build up" and with "use" in their place. It therefore ends earlier, at
        // 5.8 with "red_POWER", 1.4 before s2's 7.2.
        s3 = new TextData[]
        {
            new TextData(1.0f,string.Empty),
            new TextData(2.0f,"■"),
            new TextData(2.1f,"■P"),
            new TextData(2.2f,"■Pu"),
            new TextData(2.3f,"■Pus"),
            new TextData(2.5f,"■Push"),
            new TextData(2.6f,"■Push t"),
            new TextData(2.7f,"■Push th"),
            new TextData(2.9f,"■Push the"),
            new TextData(3.0f,"■Push the r"),
            new TextData(3.1f,"■Push the ri"),
            new TextData(3.2f,"■Push the rig"),
            new TextData(3.3f,"■Push the righ"),
            new TextData(3.5f,"■Push the right"),
            new TextData(3.6f,"■Push the right b"),
            new TextData(3.7f,"■Push the right bu"),
            new TextData(3.8f,"■Push the right but"),
            new TextData(3.9f,"■Push the right butt"),
            new TextData(4.0f,"■Push the right butto"),
            new TextData(4.2f,"■Push the right button"),
            new TextData(4.3f,"■Push the right button t"),
            new TextData(4.5f,"■Push the right button to"),
            new TextData(4.6f,"■Push the right button to u"),
            new TextData(4.7f,"■Push the right button to us"),
            new TextData(4.9f,"■Push the right button to use"),
            new TextData(5.0f,"■Push the right button to use r"),
            new TextData(5.1f,"■Push the right button to use re"),
            new TextData(5.2f,"■Push the right button to use red"),
            new TextData(5.3f,"■Push the right button to use red_"),
            new TextData(5.4f,"■Push the right button to use red_P"),
            new TextData(5.5f,"■Push the right button to use red_PO"),
            new TextData(5.6f,"■Push the right button to use red_POW"),
            new TextData(5.7f,"■Push the right button to use red_POWE"),
            new TextData(5.8f,"■Push the right button to use red_POWER"),
        };

        // Blue counterpart of s1 with the same times, apart from one extra entry at 2.5 for the
        // fourth letter of "blue". It has one more entry than s1 but still shows "_system" at 4.1
        // and "_on" at 5.0. Like s1, its 3.8 step adds three characters at once ("R_s").
        s4 = new TextData[]
        {
            new TextData(1.0f,string.Empty),
            new TextData(2.0f,"■"),
            new TextData(2.2f,"■b"),
            new TextData(2.4f,"■bl"),
            new TextData(2.5f,"■blu"),
            new TextData(2.6f,"■blue"),
            new TextData(2.8f,"■blue_"),
            new TextData(3.0f,"■blue_P"),
            new TextData(3.2f,"■blue_PO"),
            new TextData(3.4f,"■blue_POW"),
            new TextData(3.6f,"■blue_POWE"),
            new TextData(3.8f,"■blue_POWER_s"),
            new TextData(3.9f,"■blue_POWER_sys"),
            new TextData(4.0f,"■blue_POWER_syste"),
            new TextData(4.1f,"■blue_POWER_system"),
            new TextData(5.0f,"■blue_POWER_system_on")
        };

        // Left-button counterpart of s2, ending at the same 7.2 and likewise repeating 5.5 for the
        // "to b" and "to bu" entries. "the l" appears at 4.0, where s2 shows "the r" at 3.9.
        // "blue" goes from "b" at 6.3 straight to "blu" at 6.4. The last five entries, "blue_"
        // through "blue_ENERGY", keep s2's times of 6.6 to 7.2.
        s5 = new TextData[]
        {
            new TextData(1.0f,string.Empty),
            new TextData(2.0f,"■"),
            new TextData(2.1f,"■P"),
            new TextData(2.2f,"■Pu"),
            new TextData(2.3f,"■Pus"),
            new TextData(2.5f,"■Push"),
            new TextData(2.6f,"■Push a"),
            new TextData(2.7f,"■Push an"),
            new TextData(2.9f,"■Push and"),
            new TextData(3.0f,"■Push and h"),
            new TextData(3.1f,"■Push and ho"),
            new TextData(3.2f,"■Push and hol"),
            new TextData(3.4f,"■Push and hold"),
            new TextData(3.5f,"■Push and hold t"),
            new TextData(3.6f,"■Push and hold th"),
            new TextData(3.8f,"■Push and hold the"),
            new TextData(4.0f,"■Push and hold the l"),
            new TextData(4.1f,"■Push and hold the le"),
            new TextData(4.2f,"■Push and hold the lef"),
            new TextData(4.4f,"■Push and hold the left"),
            new TextData(4.5f,"■Push and hold the left b"),
            new TextData(4.6f,"■Push and hold the left bu"),
            new TextData(4.7f,"■Push and hold the left but"),
            new TextData(4.8f,"■Push and hold the left butt"),
            new TextData(4.9f,"■Push and hold the left butto"),
            new TextData(5.1f,"■Push and hold the left button"),
            new TextData(5.2f,"■Push and hold the left button t"),
            new TextData(5.4f,"■Push and hold the left button to"),
            new TextData(5.5f,"■Push and hold the left button to b"),
            new TextData(5.5f,"■Push and hold the left button to bu"),
            new TextData(5.6f,"■Push and hold the left button to bui"),
            new TextData(5.7f,"■Push and hold the left button to buil"),
            new TextData(5.9f,"■Push and hold the left button to build"),
            new TextData(6.0f,"■Push and hold the left button to build u"),
            new TextData(6.2f,"■Push and hold the left button to build up"),
            new TextData(6.3f,"■Push and hold the left button to build up b"),
            new TextData(6.4f,"■Push and hold the left button to build up blu"),
            new TextData(6.5f,"■Push and hold the left button to build up blue"),
            new TextData(6.6f,"■Push and hold the left button to build up blue_"),
            new TextData(6.7f,"■Push and hold the left button to build up blue_E"),
            new TextData(6.8f,"■Push and hold the left button to build up blue_EN"),
            new TextData(6.9f,"■Push and hold the left button to build up blue_ENE"),
            new TextData(7.0f,"■Push and hold the left button to build up blue_ENER"),
            new TextData(7.1f,"■Push and hold the left button to build up blue_ENERG"),
            new TextData(7.2f,"■Push and hold the left button to build up blue_ENERGY")
        };

        // Left-button counterpart of s3, ending at the same 5.8 with "blue_POWER". Its "the l"
        // step comes at 3.1, where s3 has "the r" at 3.0. "blue" grows from "b" at 5.0 straight to
        // "blu" at 5.1. This lets "use blue" land at 5.2, the same time s3 shows "use red", and
        // the remaining steps keep s3's 5.3 to 5.8 times.
        s6 = new TextData[]
        {
            new TextData(1.0f,string.Empty),
            new TextData(2.0f,"■"),
            new TextData(2.1f,"■P"),
            new TextData(2.2f,"■Pu"),
            new TextData(2.3f,"■Pus"),
            new TextData(2.5f,"■Push"),
            new TextData(2.6f,"■Push t"),
            new TextData(2.7f,"■Push th"),
            new TextData(2.9f,"■Push the"),
            new TextData(3.1f,"■Push the l"),
            new TextData(3.2f,"■Push the le"),
            new TextData(3.3f,"■Push the lef"),
            new TextData(3.5f,"■Push the left"),
            new TextData(3.6f,"■Push the left b"),
            new TextData(3.7f,"■Push the left bu"),
            new TextData(3.8f,"■Push the left but"),
            new TextData(3.9f,"■Push the left butt"),
            new TextData(4.0f,"■Push the left butto"),
            new TextData(4.2f,"■Push the left button"),
            new TextData(4.3f,"■Push the left button t"),
            new TextData(4.5f,"■Push the left button to"),
            new TextData(4.6f,"■Push the left button to u"),
            new TextData(4.7f,"■Push the left button to us"),
            new TextData(4.9f,"■Push the left button to use"),
            new TextData(5.0f,"■Push the left button to use b"),
            new TextData(5.1f,"■Push the left button to use blu"),
            new TextData(5.2f,"■Push the left button to use blue"),
            new TextData(5.3f,"■Push the left button to use blue_"),
            new TextData(5.4f,"■Push the left button to use blue_P"),
            new TextData(5.5f,"■Push the left button to use blue_PO"),
            new TextData(5.6f,"■Push the left button to use blue_POW"),
            new TextData(5.7f,"■Push the left button to use blue_POWE"),
            new TextData(5.8f,"■Push the left button to use blue_POWER"),
        };


        // The shortest sentence, finishing at 3.3 with "■Setup Complete". Most steps are 0.1
        // apart. The 3.1 step adds three letters at once, going from "Comp" to "Comple". A 0.2
        // pause at 2.6 marks the end of the first word.
        s7 = new TextData[]
        {
            new TextData(1.0f,string.Empty),
            new TextData(2.0f,"■"),
            new TextData(2.1f,"■S"),
            new TextData(2.2f,"■Se"),
            new TextData(2.3f,"■Set"),
            new TextData(2.4f,"■Setu"),
            new TextData(2.6f,"■Setup"),
            new TextData(2.7f,"■Setup C"),
            new TextData(2.8f,"■Setup Co"),
            new TextData(2.9f,"■Setup Com"),
            new TextData(3.0f,"■Setup Comp"),
            new TextData(3.1f,"■Setup Comple"),
            new TextData(3.2f,"■Setup Complet"),
            new TextData(3.3f,"■Setup Complete"),
        };

        // Closing sentence, built up to "■Please enjoy the world of mg_CUBE" at 5.3. Pauses of 0.2
        // fall mostly where a word ends, e.g. 2.5 "■Pleas" to 2.7 "■Please". s9 starts from
        // exactly this final string, so changing the wording here also means changing s9's entries
        // to match.
        s8 = new TextData[]
        {
            new TextData(1.0f,string.Empty),
            new TextData(2.0f,"■"),
            new TextData(2.1f,"■P"),
            new TextData(2.2f,"■Pl"),
            new TextData(2.3f,"■Ple"),
            new TextData(2.4f,"■Plea"),
            new TextData(2.5f,"■Pleas"),
            new TextData(2.7f,"■Please"),
            new TextData(2.8f,"■Please e"),
			new TextData(2.9f,"■Please en"),
			new TextData(3.0f,"■Please enj"),
			new TextData(3.1f,"■Please enjo"),
            new TextData(3.3f,"■Please enjoy"),
            new TextData(3.4f,"■Please enjoy t"),
			new TextData(3.5f,"■Please enjoy th"),
            new TextData(3.7f,"■Please enjoy the"),
            new TextData(3.8f,"■Please enjoy the w"),
            new TextData(3.9f,"■Please enjoy the wo"),
            new TextData(4.0f,"■Please enjoy the wor"),
            new TextData(4.1f,"■Please enjoy the worl"),
            new TextData(4.3f,"■Please enjoy the world"),
            new TextData(4.4f,"■Please enjoy the world o"),
            new TextData(4.6f,"■Please enjoy the world of"),
            new TextData(4.7f,"■Please enjoy the world of m"),
            new TextData(4.8f,"■Please enjoy the world of mg"),
            new TextData(4.9f,"■Please enjoy the world of mg_"),
            new TextData(5.0f,"■Please enjoy the world of mg_C"),
            new TextData(5.1f,"■Please enjoy the world of mg_CU"),
            new TextData(5.2f,"■Please enjoy the world of mg_CUB"),
            new TextData(5.3f,"■Please enjoy the world of mg_CUBE"),
        };

        // Reverse of s8: starts at 4.0 with the full 34-character sentence and removes one
        // character every 0.1. Unlike the growing arrays, each space is a separate step here, e.g.
        // 4.6 "...of m", then 4.7 "...of ", then 4.8 "...of". After 33 removals only the ■ remains
        // at 7.3, and the last entry at 7.4 is an empty string. That gives 35 entries in all.
        s9 = new TextData[]
            {
                new TextData(4.0f,"■Please enjoy the world of mg_CUBE"),
new TextData(4.1f,"■Please enjoy the world of mg_CUB"),
new TextData(4.2f,"■Please enjoy the world of mg_CU"),
new TextData(4.3f,"■Please enjoy the world of mg_C"),
new TextData(4.4f,"■Please enjoy the world of mg_"),
new TextData(4.5f,"■Please enjoy the world of mg"),
new TextData(4.6f,"■Please enjoy the world of m"),
new TextData(4.7f,"■Please enjoy the world of "),
new TextData(4.8f,"■Please enjoy the world of"),
new TextData(4.9f,"■Please enjoy the world o"),
new TextData(5.0f,"■Please enjoy the world "),
new TextData(5.1f,"■Please enjoy the world"),
new TextData(5.2f,"■Please enjoy the worl"),
new TextData(5.3f,"■Please enjoy the wor"),
new TextData(5.4f,"■Please enjoy the wo"),
new TextData(5.5f,"■Please enjoy the w"),
new TextData(5.6f,"■Please enjoy the "),
new TextData(5.7f,"■Please enjoy the"),
new TextData(5.8f,"■Please enjoy th"),
new TextData(5.9f,"■Please enjoy t"),
new TextData(6.0f,"■Please enjoy "),
new TextData(6.1f,"■Please enjoy"),
new TextData(6.2f,"■Please enjo"),
new TextData(6.3f,"■Please enj"),
new TextData(6.4f,"■Please en"),
new TextData(6.5f,"■Please e"),
new TextData(6.6f,"■Please "),
new TextData(6.7f,"■Please"),
new TextData(6.8f,"■Pleas"),
new TextData(6.9f,"■Plea"),
new TextData(7.0f,"■Ple"),
new TextData(7.1f,"■Pl"),
new TextData(7.2f,"■P"),
new TextData(7.3f,"■"),
new TextData(7.4f,string.Empty),

            };
    }
}
