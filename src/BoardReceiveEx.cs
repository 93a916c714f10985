/*
 * Launches the ball along the board it hit. It uses per-color maps from board id to each board's
 * parts, built once in Start from BoardProps components.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardReceiveEx : MonoBehaviour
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
			boardCore	= board.transform.Find("boardCore").gameObject;
			boardKodomo	= board.transform.Find("boardKodomo").gameObject;
		}
	}

	private	Dictionary <string, BoardData>	redBoardList;
	private	Dictionary <string, BoardData>	blueBoardList;

	void Start()
	{
		SetBoardData();
	}
	
	/// <summary>
	/// Boards created after Start are not in the maps. Each tagged board needs a BoardProps and the
	/// boardCore and boardKodomo children. A repeated id within one color makes Dictionary.Add
	/// throw.
	/// </summary>
	private	void SetBoardData()
	{
		redBoardList	= new Dictionary <string, BoardData>();
		blueBoardList	= new Dictionary <string, BoardData>();

		var redboards	= GameObject.FindGameObjectsWithTag("redboard");
		var blueboards	= GameObject.FindGameObjectsWithTag("blueboard");

		foreach (var obj in redboards){
			var boardProp	= obj.GetComponent<BoardProps>();
			var boardData	= new BoardData(boardProp.id, boardProp.color, obj);
			redBoardList.Add(boardData.id, boardData);
		}

		foreach (var obj in blueboards){
			var boardProp	= obj.GetComponent<BoardProps>();
			var boardData	= new BoardData(boardProp.id, boardProp.color, obj);
			blueBoardList.Add(boardData.id, boardData);
		}
	}

	public void onHit(string colorType, string id)
	{
		// Colors other than red and blue return early; an unknown id throws on the map lookup.
		BoardData boardData			= null;
		if (colorType == "red"){
			boardData	= redBoardList[id];
		}
		else if (colorType == "blue") {
			boardData	= blueBoardList[id];
		}

		if (boardData == null){
			return;
		}

		// Snaps the ball to the core over 0.05 s and sets its velocity to ten times the
		// board-to-kodomo offset, plus a spin impulse. For example, an offset of (2, 0, 0) gives
		// (20, 0, 0).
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
}
