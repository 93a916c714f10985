using UnityEngine;

public class giji_fade : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reached by name through SendMessage; fades fully in over three seconds.
	/// </summary>
	void Giji_fade()
	{
		iTween.FadeTo(gameObject,iTween.Hash("alpha", 1 ,"time", 3.0f));
	}
}
