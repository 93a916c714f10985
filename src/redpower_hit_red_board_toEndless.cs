/*
 * Turns the name of each object entering this trigger into a numbered hit message and sends it to
 * this object and its ancestors. There, redpower_hit_red_board_recive_00 handles
 * onRedpowerRedboardHit_00 through _10. With the default SendMessageUpwards options, Unity logs an
 * error if no object in that chain has the method.
 */
using UnityEngine;

public class redpower_hit_red_board_toEndless : MonoBehaviour {
	
	private void OnTriggerEnter(Collider other) {
		
		// Names are compared exactly. At most one branch matches per contact, and any other object
		// is ignored.
		if( other.gameObject.name == "redboard_00" ){
			SendMessageUpwards("onRedpowerRedboardHit_00");
		}
		if( other.gameObject.name == "redboard_01" ){
			SendMessageUpwards("onRedpowerRedboardHit_01");
		}
		if( other.gameObject.name == "redboard_02" ){
			SendMessageUpwards("onRedpowerRedboardHit_02");
		}
		if( other.gameObject.name == "redboard_03" ){
			SendMessageUpwards("onRedpowerRedboardHit_03");
		}
		if( other.gameObject.name == "redboard_04" ){
			SendMessageUpwards("onRedpowerRedboardHit_04");
		}
		if( other.gameObject.name == "redboard_05" ){
			SendMessageUpwards("onRedpowerRedboardHit_05");
		}
		if( other.gameObject.name == "redboard_06" ){
			SendMessageUpwards("onRedpowerRedboardHit_06");
		}
		if( other.gameObject.name == "redboard_07" ){
			SendMessageUpwards("onRedpowerRedboardHit_07");
		}
		if( other.gameObject.name == "redboard_08" ){
			SendMessageUpwards("onRedpowerRedboardHit_08");
		}
		if( other.gameObject.name == "redboard_09" ){
			SendMessageUpwards("onRedpowerRedboardHit_09");
		}
		if( other.gameObject.name == "redboard_10" ){
			SendMessageUpwards("onRedpowerRedboardHit_10");
		}
		
		// Instantiated copies carry Unity's (Clone) suffix, so these branches send spawned boards
		// to the same handlers as scene boards. A copy of a copy would end in (Clone)(Clone) and
		// match nothing.
		if( other.gameObject.name == "redboard_00(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_00");
		}
		if( other.gameObject.name == "redboard_01(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_01");
		}
		if( other.gameObject.name == "redboard_02(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_02");
		}
		if( other.gameObject.name == "redboard_03(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_03");
		}
		if( other.gameObject.name == "redboard_04(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_04");
		}
		if( other.gameObject.name == "redboard_05(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_05");
		}
		if( other.gameObject.name == "redboard_06(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_06");
		}
		if( other.gameObject.name == "redboard_07(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_07");
		}
		if( other.gameObject.name == "redboard_08(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_08");
		}
		if( other.gameObject.name == "redboard_09(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_09");
		}
		// The handler acts on the objects it cached by name at Start, and these need not belong to
		// the clone that was hit.
		if( other.gameObject.name == "redboard_10(Clone)" ){
			SendMessageUpwards("onRedpowerRedboardHit_10");
		}


	}
	
}
