/*
 * Launches the ball carrying this component along the board it hit, finding the board's three
 * parts by tag and name. GetObjList caches the tagged objects in Start, so objects created later
 * are found only after it is called again.
 */
using UnityEngine;

public class BoardReceive : MonoBehaviour
{
	private	GameObject[]	redBoardList;
	private	GameObject[]	redBoardCoreList;
	private	GameObject[]	redBoardKodomoList;
	private	GameObject[]	blueBoardList;
	private	GameObject[]	blueBoardCoreList;
	private	GameObject[]	blueBoardKodomoList;

	void Start()
	{
		GetObjList();
	}
	
	public void onHit(string colorType, string id)
	{
		GameObject boardObj			= null;
		GameObject boardCoreObj		= null;
		GameObject boardKodomoObj	= null;
		// Any color other than red is looked up as blue.
		if (colorType == "red"){
			boardObj		= FindFromList(redBoardList, "redboard", id);
			boardCoreObj	= FindFromList(redBoardCoreList, "redboard_Core", id);
			boardKodomoObj	= FindFromList(redBoardKodomoList, "redboard_kodomo", id);
		}
		else {
			boardObj		= FindFromList(blueBoardList, "blueboard", id);
			boardCoreObj	= FindFromList(blueBoardCoreList, "blueboard_Core", id);
			boardKodomoObj	= FindFromList(blueBoardKodomoList, "blueboard_kodomo", id);
		}

		// Snaps the ball to the core over 0.05 s. It then sets the ball's velocity to ten times
		// the offset from the board to its kodomo part; for example, an offset of (0, 1, 0) gives
		// (0, 10, 0).
		var x		= boardCoreObj.transform.position.x;
		var y		= boardCoreObj.transform.position.y;
		var z		= boardCoreObj.transform.position.z;
		iTween.MoveTo(this.gameObject, iTween.Hash("x",x, "y",y, "z",z,"time",0.05f,"easetype",iTween.EaseType.easeOutQuint));
		
		rigidbody.velocity	= Vector3.zero;
		
		var axisX			= boardKodomoObj.transform.position.x - boardObj.transform.position.x;
		var axisY			= boardKodomoObj.transform.position.y - boardObj.transform.position.y;
		var axisZ			= boardKodomoObj.transform.position.z - boardObj.transform.position.z;
		rigidbody.velocity	= new Vector3(axisX * 10, axisY * 10, axisZ * 10);
		rigidbody.AddTorque(5, 5, 5, ForceMode.Impulse);
	}

	private	GameObject FindFromList(GameObject[] list, string baseName, string id)
	{
		// Matches names of the form baseName_id, so id 03 matches redboard_03. Destroyed entries
		// in the cached array compare equal to null and are skipped, and no match returns null.
		foreach(var obj in list){
			if (obj == null)
			{
				continue;
			}
			
			if (obj.name == baseName + "_" + id){
				return obj;
			}
		}

		return null;
	}

	public	void GetObjList()
	{
		redBoardList		= GameObject.FindGameObjectsWithTag("redboard");
		redBoardCoreList	= GameObject.FindGameObjectsWithTag("redboardCore");
		redBoardKodomoList	= GameObject.FindGameObjectsWithTag("redboardKodomo");
		blueBoardList		= GameObject.FindGameObjectsWithTag("blueboard");
		blueBoardCoreList	= GameObject.FindGameObjectsWithTag("blueboardCore");
		blueBoardKodomoList	= GameObject.FindGameObjectsWithTag("blueboardKodomo");
	}
}
