/*
 * Holds the ball on a red cylinder after a hit and lets it go on release. A hit freezes the ball,
 * parents it to the cylinder's core and works out where the ball and the cylinder should end up.
 * Each Stay call then pulls the ball in and pushes the cylinder outward until both arrive, after
 * which the ball stays stuck and the movers above it are told to run. Update ends the hold when
 * InputManager reports a release, restoring physics and resetting the cylinder. Flag and flagId
 * carry the held cylinder from the hit to Update, and collided blocks another hit until release.
 */
using UnityEngine;
using UnityEngine.UI;

public class bluepower_hit_red_cylinder_recive : MonoBehaviour {

	private float p;
	private GameObject redcylinder_00;
	private GameObject redcylinder_Core_00;
	private bool Flag_00;
	private Vector3 vec_00;
	private GameObject redcylinder_01;
	private GameObject redcylinder_Core_01;
	private bool Flag_01;
	private Vector3 vec_01;
	private GameObject redcylinder_02;
	private GameObject redcylinder_Core_02;
	private bool Flag_02;
	private Vector3 vec_02;
	private GameObject redcylinder_03;
	private GameObject redcylinder_Core_03;
	private bool Flag_03;
	private Vector3 vec_03;
	private GameObject redcylinder_04;
	private GameObject redcylinder_Core_04;
	private bool Flag_04;
	private Vector3 vec_04;

    /// <summary>
    /// Pull factor for the Stay step. It grows by a quarter on each call and drops to 0.001 once
    /// the ball is stuck, so a later hold starts from that value.
    /// </summary>
    private float kasoku = 0.01f;

	private GameObject Eff_Heal_3;

	// シリンダー
	private GameObject[] redcylinder_List;
	private GameObject[] redcylinder_Core_List;
	private GameObject[] redcylinder_Outer_List;
	private string flagId;
	private bool Flag;

	private Vector3 playerCollidePos;
	private Vector3 playerDestPos;
	private Vector3 cylinderCenterPos;
    private Vector3 cylinderDestPos;
    private Vector3 elmVec;
    private bool adsorbed;
	private bool collided;

    private SphereCollider playerSC;
    private Vector3 playerEulerAngles;

    private GameObject effStayHiSpecBase;
    private GameObject effStayHiSpec;
    private GameObject effOutHiSpecBase;

	void Start () {
		// The tagged cylinder parts are cached once, so cylinders created later are not found. The
		// high-spec prefabs load only in high graphic mode, the only mode that uses them.
		redcylinder_List = GameObject.FindGameObjectsWithTag("cylinder");
		redcylinder_Core_List = GameObject.FindGameObjectsWithTag("cylinderCore");
		redcylinder_Outer_List = GameObject.FindGameObjectsWithTag("cylinderOuter");

		Eff_Heal_3 = (GameObject)Resources.Load("Prefab/effect/Eff_Heal_3");

        if (SystemManager.Instance.IsHighGraphicMode())
        {
            effStayHiSpecBase = (GameObject)Resources.Load("Prefab/Gimmick/cylinder/red_cylinder_eff_h");
            effOutHiSpecBase = (GameObject)Resources.Load("Prefab/Gimmick/cylinder/red_cylinder_eff_h_out");
        }

        // Saved so the stuck ball can be set back to this orientation on each Stay call.
        playerEulerAngles = gameObject.transform.eulerAngles;
    }
    
    private void onBluepowerRedcylinderHit(string id)
    {
		// Ignores new hits while a hold is in progress.
		if(collided)
			return;
        GameObject cylinderCore = FindCylinderCoreFromList(id);
        if(cylinderCore == null) return;
		// ブルーパワーを停止
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        // Gravity stays off until the release in Update turns it back on.
        rigidbody.useGravity = false;
		// Parenting makes the ball follow the core as it moves, and lets SendMessageUpwards from
		// the ball reach the core's components.
		gameObject.transform.parent = cylinderCore.transform;
		GameObject heal = (GameObject)Instantiate(Eff_Heal_3, this.gameObject.transform.position, Quaternion.identity);

		heal.transform.parent = this.gameObject.transform;
		heal = (GameObject)Instantiate(Eff_Heal_3, cylinderCore.transform.position, Quaternion.identity);

		heal.transform.parent = cylinderCore.transform;

		Flag = true;
		flagId = id;

        playerCollidePos = transform.position;
        cylinderCenterPos = cylinderCore.transform.position;
        
        // Only x and y feed the length, so elmVec has unit length in the XY plane and any z
        // difference is scaled along with it. Example: offset (3,4,z) gives length 5 and elmVec
        // (0.6,0.8,z/5).
        Vector3 distance = (cylinderCenterPos - playerCollidePos);
        float length = Mathf.Sqrt(distance.x * distance.x + distance.y * distance.y);
        elmVec = (cylinderCenterPos - playerCollidePos) / length;
        // Worked example: a hit at (0,-5,0) with the core at (0,0,0) gives elmVec (0,1,0), ball
        // goal (0,-2.5,0) and cylinder goal (0,3.5,0).
        playerDestPos = (cylinderCenterPos - elmVec * 2.5f);
        cylinderDestPos = (cylinderCenterPos + elmVec * 3.5f);
        // adsorbed is cleared on each hit, not on release, so every hold starts a new approach.
        adsorbed = false;

		collided = true;

        if (SystemManager.Instance.IsHighGraphicMode())
        {
            effStayHiSpec = Instantiate(effStayHiSpecBase, cylinderCore.transform.position, effStayHiSpecBase.transform.rotation) as GameObject;
        }
    }

    private GameObject FindCylinderFromList(string id)
    {
        foreach (GameObject cylinderObj in redcylinder_List)
        {
            if (cylinderObj == null)
                continue;
            if (cylinderObj.name == "redcylinder_" + id)
            {
                return cylinderObj;
            }
        }
        return null;
    }
    private GameObject FindCylinderCoreFromList(string id)
    {
        foreach (GameObject cylinderObj in redcylinder_Core_List)
        {
            if (cylinderObj == null)
                continue;
            if (cylinderObj.name == "redcylinder_Core_" + id)
            {
                return cylinderObj;
            }
        }
        return null;
    }

    // 外側のコライダーの凍結を解除する
    private void WakeUpOuterCollider()
    {
        if (redcylinder_Outer_List == null)
        {
            return;
        }

        foreach (GameObject cylinderOuterObj in redcylinder_Outer_List)
        {
            if (cylinderOuterObj == null)
            {
                continue;
            }

            // WakeUpOuterCollider runs every frame from Update, so this keeps the outer cylinders'
            // rigidbodies from sleeping.
            cylinderOuterObj.rigidbody.WakeUp();
        }
    }

    private void onBluepowerRedcylinderHit_Stay(string id)
    {
        GameObject cylinderObj = FindCylinderFromList(id);
        GameObject cylinderCore = FindCylinderCoreFromList(id);
        if (cylinderCore == null || cylinderObj == null)
            return;
        
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;


        Vector3 vec = cylinderCore.transform.position - transform.position;

		// kasoku grows by 25% per call: 0.01, 0.0125, 0.015625 and so on. Velocity is recomputed
		// from the current offset each time, so the pull speeds up as the ball closes in.
		kasoku = kasoku + kasoku/4;
        rigidbody.velocity = vec * kasoku;
		
		Vector3 hen = new Vector3(0, 12, 0);
        // Spins the ball 12 degrees about its y axis on each call while it moves in.
        transform.Rotate(hen);

        // Progress from 0 to 1: how far the ball has come from the hit, over the way from the hit
        // to where it stops.
        float progress = Vector3.Distance(transform.position, playerCollidePos) / Vector3.Distance(playerDestPos, playerCollidePos);
        // Once stuck, the ball is held still. Each call asks the components on the ball and its
        // parents, the core and above, to run onMovetoCylinderCore with the center.
        if (adsorbed)
        {
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            SendMessageUpwards("onMovetoCylinderCore", cylinderCenterPos);
            transform.eulerAngles = playerEulerAngles;

            kasoku = 0.001f;

            if (playerSC == null)
            {
                // The extra sphere collider is added once per hold and removed by OnCollisionEnter
                // when the ball touches a cylinder.
                playerSC = (SphereCollider)this.gameObject.AddComponent("SphereCollider");
                playerSC.radius = 0.96f;
            }
        }
        else if (progress >= 1)
        {
            // Snaps both the cylinder and the ball to their exact goals, since the final step can
            // pass them.
            cylinderObj.transform.position = cylinderDestPos;
            transform.position = playerDestPos;
            adsorbed = true;
        }
        else
        {
            // Moves the cylinder outward in proportion to the ball's progress, so both arrive
            // together when progress reaches 1.
            cylinderObj.transform.position = cylinderCenterPos + (cylinderDestPos - cylinderCenterPos) * progress;
        }
    }

	void Update () {
		// The release is polled only while a hold is active.
		if (Flag && InputManager.Release()){
			GameObject targetCylinderObj = FindCylinderFromList(flagId);
			GameObject targetCylinderCore = FindCylinderCoreFromList(flagId);
			// The movers tween the core during the hold, so its position is read again here.
			cylinderCenterPos = targetCylinderCore.transform.position;

            SoundManager.Instance.PlaySE(17);

            // Tells the core's movers to stop. The cylinder is then tweened back to the core's x
            // and y over 0.3 s and made kinematic.
            targetCylinderCore.SendMessage("onMovetoCylinderCore2");
			iTween.MoveTo(targetCylinderObj, iTween.Hash("x", cylinderCenterPos.x, "y", cylinderCenterPos.y, "time", 0.3f,"isLocal",false));
			targetCylinderObj.rigidbody.isKinematic = true;

			rigidbody.useGravity = true;
			this.gameObject.transform.parent = null;
			Flag = false;
			transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			// Clearing collided lets the next hit through.
			collided = false;

            if (effStayHiSpec != null)
            {
                Destroy(effStayHiSpec);
                effStayHiSpec = null;
                // Swaps the stay effect for the out effect. This happens only when the stay effect
                // was spawned in high graphic mode.
                Instantiate(effOutHiSpecBase, targetCylinderCore.transform.position, effOutHiSpecBase.transform.rotation);
            }
        }
        WakeUpOuterCollider();
    }
    
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "cylinder" && playerSC != null)
        {
            Destroy(playerSC);
            playerSC = null;
        }    
    }
}
