/*
 * Receives numbered hit messages for eleven red boards, indexes 00 to 10. Start caches three scene
 * objects per board by name: a core, the board, and a redboard_kodomo object. For the board that
 * was hit, the matching handler starts a 0.05-second iTween move of this object to that core's
 * world position. It then sets the rigidbody's velocity to ten times the offset from the board to
 * its redboard_kodomo object and adds a fixed spin impulse. The handlers are reached by name
 * through SendMessageUpwards from redpower_hit_red_board_toEndless.
 */
using UnityEngine;

public class redpower_hit_red_board_recive_00 : MonoBehaviour {
	/// <summary>
	/// Scratch copy of the hit core's world position, overwritten by each handler before use.
	/// </summary>
	private float x; 
	private float y;
	private float z;

	/// <summary>
	/// World-space offset from a board to its redboard_kodomo object. It is recomputed on every
	/// hit, so only the latest hit's value is kept.
	/// </summary>
	private float x2; 
	private float y2;
	private float z2;


	/// <summary>
	/// There is one trio per board index. A handler uses only the trio with its own index and
	/// throws if any of the three is null.
	/// </summary>
	private GameObject redboard_Core_00;
	private GameObject redboard_kodomo_00;
	private GameObject redboard_00;
	
	
	private GameObject redboard_Core_01;
	private GameObject redboard_kodomo_01;
	private GameObject redboard_01;
	
	
	private GameObject redboard_Core_02;
	private GameObject redboard_kodomo_02;
	private GameObject redboard_02;
	
	
	private GameObject redboard_Core_03;
	private GameObject redboard_kodomo_03;
	private GameObject redboard_03;
	
	
	private GameObject redboard_Core_04;
	private GameObject redboard_kodomo_04;
	private GameObject redboard_04;
	
	
	private GameObject redboard_Core_05;
	private GameObject redboard_kodomo_05;
	private GameObject redboard_05;
	
	
	private GameObject redboard_Core_06;
	private GameObject redboard_kodomo_06;
	private GameObject redboard_06;
	
	
	private GameObject redboard_Core_07;
	private GameObject redboard_kodomo_07;
	private GameObject redboard_07;

	private GameObject redboard_Core_08;
	private GameObject redboard_kodomo_08;
	private GameObject redboard_08;


	
	
	private GameObject redboard_Core_09;
	private GameObject redboard_kodomo_09;
	private GameObject redboard_09;

	private GameObject redboard_Core_10;
	private GameObject redboard_kodomo_10;
	private GameObject redboard_10;


	
	/// <summary>
	/// Caches all 33 references by exact name. GameObject.Find returns null for absent or inactive
	/// objects, so every board must be active when this runs. Objects created afterwards are not
	/// picked up unless the lookups run again.
	/// </summary>
	void Start () {
		
		redboard_Core_00 = GameObject.Find ("redboard_Core_00");
		redboard_kodomo_00 = GameObject.Find ("redboard_kodomo_00");
		redboard_00 = GameObject.Find ("redboard_00");
		
		
		redboard_Core_01 = GameObject.Find ("redboard_Core_01");
		redboard_kodomo_01 = GameObject.Find ("redboard_kodomo_01");
		redboard_01 = GameObject.Find ("redboard_01");
		
		
		redboard_Core_02 = GameObject.Find ("redboard_Core_02");
		redboard_kodomo_02 = GameObject.Find ("redboard_kodomo_02");
		redboard_02 = GameObject.Find ("redboard_02");
		
		
		redboard_Core_03 = GameObject.Find ("redboard_Core_03");
		redboard_kodomo_03 = GameObject.Find ("redboard_kodomo_03");
		redboard_03 = GameObject.Find ("redboard_03");
		
		
		redboard_Core_04 = GameObject.Find ("redboard_Core_04");
		redboard_kodomo_04 = GameObject.Find ("redboard_kodomo_04");
		redboard_04 = GameObject.Find ("redboard_04");
		
		
		redboard_Core_05 = GameObject.Find ("redboard_Core_05");
		redboard_kodomo_05 = GameObject.Find ("redboard_kodomo_05");
		redboard_05 = GameObject.Find ("redboard_05");
		
		
		redboard_Core_06 = GameObject.Find ("redboard_Core_06");
		redboard_kodomo_06 = GameObject.Find ("redboard_kodomo_06");
		redboard_06 = GameObject.Find ("redboard_06");
		
		
		redboard_Core_07 = GameObject.Find ("redboard_Core_07");
		redboard_kodomo_07 = GameObject.Find ("redboard_kodomo_07");
		redboard_07 = GameObject.Find ("redboard_07");

		redboard_Core_08 = GameObject.Find ("redboard_Core_08");
		redboard_kodomo_08 = GameObject.Find ("redboard_kodomo_08");
		redboard_08 = GameObject.Find ("redboard_08");
		
		
		redboard_Core_09 = GameObject.Find ("redboard_Core_09");
		redboard_kodomo_09 = GameObject.Find ("redboard_kodomo_09");
		redboard_09 = GameObject.Find ("redboard_09");

		
		redboard_Core_10 = GameObject.Find ("redboard_Core_10");
		redboard_kodomo_10 = GameObject.Find ("redboard_kodomo_10");
		redboard_10 = GameObject.Find ("redboard_10");

	}
	
	/// <summary>
	/// Repeats the Start lookups and refreshes all 33 references to whatever active objects carry
	/// those exact names at the time of the call.
	/// </summary>
	private void Musicinstance()
	{
		
		
		redboard_Core_00 = GameObject.Find ("redboard_Core_00");
		redboard_kodomo_00 = GameObject.Find ("redboard_kodomo_00");
		redboard_00 = GameObject.Find ("redboard_00");
		
		
		redboard_Core_01 = GameObject.Find ("redboard_Core_01");
		redboard_kodomo_01 = GameObject.Find ("redboard_kodomo_01");
		redboard_01 = GameObject.Find ("redboard_01");
		
		
		redboard_Core_02 = GameObject.Find ("redboard_Core_02");
		redboard_kodomo_02 = GameObject.Find ("redboard_kodomo_02");
		redboard_02 = GameObject.Find ("redboard_02");
		
		
		redboard_Core_03 = GameObject.Find ("redboard_Core_03");
		redboard_kodomo_03 = GameObject.Find ("redboard_kodomo_03");
		redboard_03 = GameObject.Find ("redboard_03");
		
		
		redboard_Core_04 = GameObject.Find ("redboard_Core_04");
		redboard_kodomo_04 = GameObject.Find ("redboard_kodomo_04");
		redboard_04 = GameObject.Find ("redboard_04");
		
		
		redboard_Core_05 = GameObject.Find ("redboard_Core_05");
		redboard_kodomo_05 = GameObject.Find ("redboard_kodomo_05");
		redboard_05 = GameObject.Find ("redboard_05");
		
		
		redboard_Core_06 = GameObject.Find ("redboard_Core_06");
		redboard_kodomo_06 = GameObject.Find ("redboard_kodomo_06");
		redboard_06 = GameObject.Find ("redboard_06");
		
		
		redboard_Core_07 = GameObject.Find ("redboard_Core_07");
		redboard_kodomo_07 = GameObject.Find ("redboard_kodomo_07");
		redboard_07 = GameObject.Find ("redboard_07");

		redboard_Core_08 = GameObject.Find ("redboard_Core_08");
		redboard_kodomo_08 = GameObject.Find ("redboard_kodomo_08");
		redboard_08 = GameObject.Find ("redboard_08");
		
		
		redboard_Core_09 = GameObject.Find ("redboard_Core_09");
		redboard_kodomo_09 = GameObject.Find ("redboard_kodomo_09");
		redboard_09 = GameObject.Find ("redboard_09");
		
		
		redboard_Core_10 = GameObject.Find ("redboard_Core_10");
		redboard_kodomo_10 = GameObject.Find ("redboard_kodomo_10");
		redboard_10 = GameObject.Find ("redboard_10");

		
		
		
	}

	/// <summary>
	/// SendMessage also reaches private methods like this one. The iTween target is read once here,
	/// so a core that moves afterwards does not redirect the move. The rigidbody property needs a
	/// Rigidbody on this object.
	/// </summary>
	private void onRedpowerRedboardHit_00()
	{
		x = redboard_Core_00.transform.position.x;
		y = redboard_Core_00.transform.position.y;
		z = redboard_Core_00.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		// The offset is taken between the board and its redboard_kodomo object, not from this
		// object. With redboard_kodomo_00 at (3, 2, 0) and redboard_00 at (1, 1, 0), the offset is
		// (2, 1, 0) and the velocity is (20, 10, 0). If the two coincide, the object gets only the
		// spin.
		x2 = redboard_kodomo_00.transform.position.x - redboard_00.transform.position.x;
		y2 = redboard_kodomo_00.transform.position.y - redboard_00.transform.position.y;
		z2 = redboard_kodomo_00.transform.position.z - redboard_00.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
	}

	/// <summary>
	/// Same steps as board 00 with the index-01 trio. Speed scales with distance, so an offset of
	/// length 3 gives speed 30.
	/// </summary>
	private void onRedpowerRedboardHit_01()
	{

		x = redboard_Core_01.transform.position.x;
		y = redboard_Core_01.transform.position.y;
		z = redboard_Core_01.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		x2 = redboard_kodomo_01.transform.position.x - redboard_01.transform.position.x;
		y2 = redboard_kodomo_01.transform.position.y - redboard_01.transform.position.y;
		z2 = redboard_kodomo_01.transform.position.z - redboard_01.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
		
	}

	/// <summary>
	/// Index-02 trio. The move uses a quintic ease-out, so most of the distance is covered early in
	/// the 0.05 seconds.
	/// </summary>
	private void onRedpowerRedboardHit_02()
	{

		x = redboard_Core_02.transform.position.x;
		y = redboard_Core_02.transform.position.y;
		z = redboard_Core_02.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		x2 = redboard_kodomo_02.transform.position.x - redboard_02.transform.position.x;
		y2 = redboard_kodomo_02.transform.position.y - redboard_02.transform.position.y;
		z2 = redboard_kodomo_02.transform.position.z - redboard_02.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
		
	}

	/// <summary>
	/// Index-03 trio. Moving redboard_kodomo_03 relative to redboard_03 changes both the launch
	/// direction and the speed.
	/// </summary>
	private void onRedpowerRedboardHit_03()
	{

		x = redboard_Core_03.transform.position.x;
		y = redboard_Core_03.transform.position.y;
		z = redboard_Core_03.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		x2 = redboard_kodomo_03.transform.position.x - redboard_03.transform.position.x;
		y2 = redboard_kodomo_03.transform.position.y - redboard_03.transform.position.y;
		z2 = redboard_kodomo_03.transform.position.z - redboard_03.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
		
	}

	/// <summary>
	/// Index-04 trio. Assigning velocity replaces any existing motion instead of adding to it.
	/// </summary>
	private void onRedpowerRedboardHit_04()
	{

		x = redboard_Core_04.transform.position.x;
		y = redboard_Core_04.transform.position.y;
		z = redboard_Core_04.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		x2 = redboard_kodomo_04.transform.position.x - redboard_04.transform.position.x;
		y2 = redboard_kodomo_04.transform.position.y - redboard_04.transform.position.y;
		z2 = redboard_kodomo_04.transform.position.z - redboard_04.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
		
	}

	/// <summary>
	/// Index-05 trio. Negative offsets launch backward along that axis; for example, an offset of
	/// (-1, 0, 0) gives a velocity of (-10, 0, 0).
	/// </summary>
	private void onRedpowerRedboardHit_05()
	{

		x = redboard_Core_05.transform.position.x;
		y = redboard_Core_05.transform.position.y;
		z = redboard_Core_05.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		x2 = redboard_kodomo_05.transform.position.x - redboard_05.transform.position.x;
		y2 = redboard_kodomo_05.transform.position.y - redboard_05.transform.position.y;
		z2 = redboard_kodomo_05.transform.position.z - redboard_05.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
		
	}

	/// <summary>
	/// Index-06 trio. The sender's message string must equal this method name exactly for the hit
	/// to arrive.
	/// </summary>
	private void onRedpowerRedboardHit_06()
	{

		x = redboard_Core_06.transform.position.x;
		y = redboard_Core_06.transform.position.y;
		z = redboard_Core_06.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		x2 = redboard_kodomo_06.transform.position.x - redboard_06.transform.position.x;
		y2 = redboard_kodomo_06.transform.position.y - redboard_06.transform.position.y;
		z2 = redboard_kodomo_06.transform.position.z - redboard_06.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
		
	}

	/// <summary>
	/// Index-07 trio. The torque impulse of 5 on each axis is the same for every board, so only the
	/// target and the launch differ.
	/// </summary>
	private void onRedpowerRedboardHit_07()
	{

		x = redboard_Core_07.transform.position.x;
		y = redboard_Core_07.transform.position.y;
		z = redboard_Core_07.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		x2 = redboard_kodomo_07.transform.position.x - redboard_07.transform.position.x;
		y2 = redboard_kodomo_07.transform.position.y - redboard_07.transform.position.y;
		z2 = redboard_kodomo_07.transform.position.z - redboard_07.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
		
	}

	/// <summary>
	/// Index-08 trio. Like every handler, it overwrites the shared x, y, z and x2, y2, z2 fields.
	/// </summary>
	private void onRedpowerRedboardHit_08()
	{

		x = redboard_Core_08.transform.position.x;
		y = redboard_Core_08.transform.position.y;
		z = redboard_Core_08.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		x2 = redboard_kodomo_08.transform.position.x - redboard_08.transform.position.x;
		y2 = redboard_kodomo_08.transform.position.y - redboard_08.transform.position.y;
		z2 = redboard_kodomo_08.transform.position.z - redboard_08.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
		
	}

	/// <summary>
	/// Index-09 trio. A null board reference throws after the iTween move has already started but
	/// before the velocity is set.
	/// </summary>
	private void onRedpowerRedboardHit_09()
	{

		x = redboard_Core_09.transform.position.x;
		y = redboard_Core_09.transform.position.y;
		z = redboard_Core_09.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		x2 = redboard_kodomo_09.transform.position.x - redboard_09.transform.position.x;
		y2 = redboard_kodomo_09.transform.position.y - redboard_09.transform.position.y;
		z2 = redboard_kodomo_09.transform.position.z - redboard_09.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
		
	}

	/// <summary>
	/// Index-10 is the highest index served. A board 11 would need a field trio, lookups in Start
	/// and Musicinstance, a handler of this shape and a branch in the sender.
	/// </summary>
	private void onRedpowerRedboardHit_10()
	{

		x = redboard_Core_10.transform.position.x;
		y = redboard_Core_10.transform.position.y;
		z = redboard_Core_10.transform.position.z;
		iTween.MoveTo (gameObject, iTween.Hash("x",x,"y",y,"z",z,"time",0.05f,"easetype", iTween.EaseType.easeOutQuint)); 
		rigidbody.velocity = Vector3.zero;
		
		x2 = redboard_kodomo_10.transform.position.x - redboard_10.transform.position.x;
		y2 = redboard_kodomo_10.transform.position.y - redboard_10.transform.position.y;
		z2 = redboard_kodomo_10.transform.position.z - redboard_10.transform.position.z;
		rigidbody.velocity = new Vector3(x2*10,y2*10,z2*10);
		rigidbody.AddTorque(5,5,5,ForceMode.Impulse);
		
	}
}
