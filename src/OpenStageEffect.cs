/*
 * Relays stage opening effects: each OpenStageNN method, for NN from 01 to 50, calls
 * BroadcastMessage with Effect_OpenStageNN, which Unity delivers to every MonoBehaviour on this
 * GameObject and its children. No method here is called within the class, so each is reached by
 * name from outside, and the empty Start and Update add no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
public class OpenStageEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// BroadcastMessage is called with default options, which require a receiver, so Unity logs an
	/// error if no component in the hierarchy has a matching Effect_OpenStage method.
	/// </summary>
	void OpenStage01(){
		BroadcastMessage("Effect_OpenStage01");
	}

	void OpenStage02(){
		BroadcastMessage("Effect_OpenStage02");
	}

	void OpenStage03(){
		BroadcastMessage("Effect_OpenStage03");
	}

	void OpenStage04(){
		BroadcastMessage("Effect_OpenStage04");
	}

	void OpenStage05(){
		BroadcastMessage("Effect_OpenStage05");
	}

	void OpenStage06(){
		BroadcastMessage("Effect_OpenStage06");
	}

	void OpenStage07(){
		BroadcastMessage("Effect_OpenStage07");
	}

	void OpenStage08(){
		BroadcastMessage("Effect_OpenStage08");
	}

	void OpenStage09(){
		BroadcastMessage("Effect_OpenStage09");
	}

	/// <summary>
	/// Each method name's number matches its message suffix, so a new stage needs both a method and
	/// a receiver with the same two-digit number.
	/// </summary>
	void OpenStage10(){
		BroadcastMessage("Effect_OpenStage10");
	}

	void OpenStage11(){
		BroadcastMessage("Effect_OpenStage11");
	}

	void OpenStage12(){
		BroadcastMessage("Effect_OpenStage12");
	}

	void OpenStage13(){
		BroadcastMessage("Effect_OpenStage13");
	}

	void OpenStage14(){
		BroadcastMessage("Effect_OpenStage14");
	}

	void OpenStage15(){
		BroadcastMessage("Effect_OpenStage15");
	}

	void OpenStage16(){
		BroadcastMessage("Effect_OpenStage16");
	}

	void OpenStage17(){
		BroadcastMessage("Effect_OpenStage17");
	}

	void OpenStage18(){
		BroadcastMessage("Effect_OpenStage18");
	}

	void OpenStage19(){
		BroadcastMessage("Effect_OpenStage19");
	}

	void OpenStage20(){
		BroadcastMessage("Effect_OpenStage20");
	}

	void OpenStage21(){
		BroadcastMessage("Effect_OpenStage21");
	}

	void OpenStage22(){
		BroadcastMessage("Effect_OpenStage22");
	}

	void OpenStage23(){
		BroadcastMessage("Effect_OpenStage23");
	}

	void OpenStage24(){
		BroadcastMessage("Effect_OpenStage24");
	}

	void OpenStage25(){
		BroadcastMessage("Effect_OpenStage25");
	}

	void OpenStage26(){
		BroadcastMessage("Effect_OpenStage26");
	}

	void OpenStage27(){
		BroadcastMessage("Effect_OpenStage27");
	}

	void OpenStage28(){
		BroadcastMessage("Effect_OpenStage28");
	}

	void OpenStage29(){
		BroadcastMessage("Effect_OpenStage29");
	}

	void OpenStage30(){
		BroadcastMessage("Effect_OpenStage30");
	}

	void OpenStage31(){
		BroadcastMessage("Effect_OpenStage31");
	}

	void OpenStage32(){
		BroadcastMessage("Effect_OpenStage32");
	}

	void OpenStage33(){
		BroadcastMessage("Effect_OpenStage33");
	}

	void OpenStage34(){
		BroadcastMessage("Effect_OpenStage34");
	}

	void OpenStage35(){
		BroadcastMessage("Effect_OpenStage35");
	}

	void OpenStage36(){
		BroadcastMessage("Effect_OpenStage36");
	}

	void OpenStage37(){
		BroadcastMessage("Effect_OpenStage37");
	}

	void OpenStage38(){
		BroadcastMessage("Effect_OpenStage38");
	}

	void OpenStage39(){
		BroadcastMessage("Effect_OpenStage39");
	}

	void OpenStage40(){
		BroadcastMessage("Effect_OpenStage40");
	}

	void OpenStage41(){
		BroadcastMessage("Effect_OpenStage41");
	}

	void OpenStage42(){
		BroadcastMessage("Effect_OpenStage42");
	}

	void OpenStage43(){
		BroadcastMessage("Effect_OpenStage43");
	}

	void OpenStage44(){
		BroadcastMessage("Effect_OpenStage44");
	}

	void OpenStage45(){
		BroadcastMessage("Effect_OpenStage45");
	}

	void OpenStage46(){
		BroadcastMessage("Effect_OpenStage46");
	}

	void OpenStage47(){
		BroadcastMessage("Effect_OpenStage47");
	}

	void OpenStage48(){
		BroadcastMessage("Effect_OpenStage48");
	}

	void OpenStage49(){
		BroadcastMessage("Effect_OpenStage49");
	}

	/// <summary>
	/// This is the last relay: no method goes past 50, so a call by name for a higher number finds
	/// no handler in this class.
	/// </summary>
	void OpenStage50(){
		BroadcastMessage("Effect_OpenStage50");
	}
}
