/*
 * Keeps per-color maps from board id to the board and its boardCore and boardKodomo children, and
 * launches the ball along a board when it is hit. Each registered board reports its destruction
 * back here. That report removes the entry and asks the gimmick instance to drop a new board.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardReceiveEndless : MonoBehaviour
{
	private	class BoardData
	{
		public string		id;
		public string		color;
		public GameObject	board;
		public GameObject	boardCore;
		public GameObject	boardKodomo;

		public BoardData(string _id, string _color, GameObject _board)
		{
			id			= _id;
			color		= _color;
			board		= _board;
			// Transform.Find searches the board's children for these names, so a board lacking
			// either child cannot be registered.
			boardCore	= board.transform.Find("boardCore").gameObject;
			boardKodomo	= board.transform.Find("boardKodomo").gameObject;
		}
	}

	private	Dictionary <string, BoardData>	redBoardList;
	private	Dictionary <string, BoardData>	blueBoardList;
	private	end_less_Gmmick_instanceEx		gimmickInstance;

	void Start()
	{
		gimmickInstance	= GameObject.Find("Gimmick_instance").GetComponent<end_less_Gmmick_instanceEx>();
		SetBoardData();
	}
	
	private	void SetBoardData()
	{
		redBoardList	= new Dictionary <string, BoardData>();
		blueBoardList	= new Dictionary <string, BoardData>();

		var redboards	= GameObject.FindGameObjectsWithTag("redboard");
		var blueboards	= GameObject.FindGameObjectsWithTag("blueboard");

		foreach (var obj in redboards){
			AddToList(obj);
		}

		foreach (var obj in blueboards){
			AddToList(obj);
		}
	}

	public void onHit(string colorType, string id)
	{
		BoardData boardData			= null;
		// An id missing from the map throws on lookup; the null check below only catches colors
		// other than red and blue.
		if (colorType == "red"){
			boardData	= redBoardList[id];
		}
		else if (colorType == "blue") {
			boardData	= blueBoardList[id];
		}

		if (boardData == null){
			return;
		}

		var x		= boardData.boardCore.transform.position.x;
		var y		= boardData.boardCore.transform.position.y;
		var z		= boardData.boardCore.transform.position.z;
		iTween.MoveTo(this.gameObject, iTween.Hash("x",x, "y",y, "z",z,"time",0.05f,"easetype",iTween.EaseType.easeOutQuint));
		
		rigidbody.velocity	= Vector3.zero;
		
		var axisX			= boardData.boardKodomo.transform.position.x - boardData.board.transform.position.x;
		var axisY			= boardData.boardKodomo.transform.position.y - boardData.board.transform.position.y;
		var axisZ			= boardData.boardKodomo.transform.position.z - boardData.board.transform.position.z;
		rigidbody.velocity	= new Vector3(axisX * 10, axisY * 10, axisZ * 10);
		rigidbody.AddTorque(5, 5, 5, ForceMode.Impulse);
	}

	void OnDestroyedGimmick(string id, string color)
	{
		RemoveFromList(id, color);
		
		// Builds the gimmick name from color and the id as two digits, so red and 3 give
		// redboardEndless03. A non-numeric id makes int.Parse throw.
		gimmickInstance.DropGimmick(color + string.Format("boardEndless{0:00}", int.Parse(id)));
	}
	
	/// <summary>
	/// This is public, so a board added after Start can be registered, but Start must already have
	/// created the maps. Dictionary.Add throws if the same id is registered twice for one color. A
	/// board of any other color gets the callback but is kept in no map.
	/// </summary>
	public	void AddToList(GameObject obj)
	{
		var boardProp	= obj.GetComponent<BoardProps>();
		boardProp.SetOnDestroyedCallback(OnDestroyedGimmick);
		var boardData	= new BoardData(boardProp.id, boardProp.color, obj);

		if (boardProp.color == "red"){
			redBoardList.Add(boardData.id, boardData);
		}
		else if (boardProp.color == "blue") {
			blueBoardList.Add(boardData.id, boardData);
		}
	}

	private	void RemoveFromList(string id, string color)
	{
		if (color == "red"){
			redBoardList.Remove(id);
		}
		else if (color == "blue") {
			blueBoardList.Remove(id);
		}
	}
}
