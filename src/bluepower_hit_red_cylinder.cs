using UnityEngine;

/// <summary>
/// On the blue power: touching a red cylinder sends its hit up to bluepower_hit_red_cylinder_recive,
/// and staying in it sends the stay each physics step. The id is the cylinder's name after
/// "redcylinder_", which the receiver matches back to the cylinder and its core.
/// </summary>
public class bluepower_hit_red_cylinder : MonoBehaviour {

	private void OnTriggerEnter(Collider other) {
		if( other.gameObject.tag == "cylinder" ){
			SendMessageUpwards("onBluepowerRedcylinderHit", CylinderId(other));
		}
	}

	private void OnTriggerStay(Collider other) {
		if( other.gameObject.tag == "cylinder" ){
			SendMessageUpwards("onBluepowerRedcylinderHit_Stay", CylinderId(other));
		}
	}

	string CylinderId(Collider other) {
		return other.gameObject.name.Substring("redcylinder_".Length);
	}
}
