using UnityEngine;

/// <summary>
/// Endless spawner of the stages played with BoardReceiveEndless and ArrowReceiveEndless, on
/// "Gimmick_instance". When one of their gimmicks is destroyed, DropGimmick puts a new gimmick of
/// the same name ahead of the Player and registers it with the Player's receiver, so the stage
/// never runs out of gimmicks.
/// </summary>
public class end_less_Gmmick_instanceEx : MonoBehaviour {

	/// <summary>
	/// How far above the Player a new gimmick appears, as high as end_less_Gmmick_instance puts its
	/// first one (L_high 45).
	/// </summary>
	private const float dropHigh = 45.0f;

	/// <summary>
	/// The name is the receiver's, e.g. "redboardEndless03" or "bluearrowEndless05", and the prefab
	/// is Prefab/end_less/ plus that name. Nothing is dropped while a scene change destroys the
	/// gimmicks, or when a gimmick outlives the Player.
	/// </summary>
	public void DropGimmick(string name){
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		GameObject gimmick = (GameObject)Resources.Load("Prefab/" + "end_less/" + name);
		if (Application.isLoadingLevel || player == null || gimmick == null) {
			return;
		}

		// Like end_less_Gmmick_instance, the spawner's own x and z are kept and only the height is
		// set.
		Vector3 dropPos = new Vector3 (transform.position.x, player.transform.position.y + dropHigh, transform.position.z);
		GameObject obj = (GameObject)Instantiate (gimmick, dropPos, Quaternion.identity);

		// A gimmick goes to the receiver of its kind; AddToList needs BoardProps or ArrowProps on it.
		if (obj.GetComponent<BoardProps>() != null) {
			player.GetComponent<BoardReceiveEndless>().AddToList(obj);
		} else if (obj.GetComponent<ArrowProps>() != null) {
			player.GetComponent<ArrowReceiveEndless>().AddToList(obj);
		}
	}
}
