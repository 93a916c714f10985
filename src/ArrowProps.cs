/*
 * Handles a power object reaching this arrow's core. Start picks the opposite-colour power tag as
 * the match and splits lastSEId into per-digit sound IDs. CollideCore, the message ArrowCore sends
 * upward, either plays sounds, spawns success effects, removes the arrow after 1.5 seconds and
 * hands the hit to whichever receivers the Player carries, or spawns a failure explosion. On
 * failure the arrow is removed only when destroyInCollision is set. OnDestroy reports the arrow's
 * id and colour to one registered callback, which ArrowReceiveEndless uses to track removals.
 */
using UnityEngine;


public class ArrowProps : MonoBehaviour {

    // Delegate: 矢印が消滅する直前に呼び出される
    public delegate void OnDestroyedCallback(string _id, string _color);

    /// <summary>
    /// Left empty when color is neither "red" nor "blue", so no forwarded tag matches and every hit
    /// fails.
    /// </summary>
    private string reactPowerTagName = string.Empty;

    public string id;
    public string color;

	[SerializeField]
    private GameObject arrowBGAfter; // 矢印の背景 

	[SerializeField]
    private GameObject successEffect; // 共鳴成功時のエフェクト

	[SerializeField]
    private GameObject highSpecSuccessEffect; // 共鳴成功時の高画像モードのみのエフェクト

	[SerializeField]
    private GameObject coreEffectExplosion; // コア通過時

    [SerializeField]
    private int lastSEId; // 効果音Idを付与

    // 効果音IDの数字を分割して持つ都合上の配列
    private int[] SEId;

    /// <summary>
    /// When false, a failed hit leaves the arrow in place and only a success removes it.
    /// </summary>
    [SerializeField]
    private bool destroyInCollision; // falseの時はコア通過時のみ矢印が消える

	// 消滅した時に呼び出されるコールバック
	private OnDestroyedCallback onDestroyedCallback; 
    
	void Start () {

        if (color == "red") {
            reactPowerTagName = "blue_power";
        } else if (color == "blue") {
            reactPowerTagName = "red_power";
        }

        // 効果音情報設定
        int length = lastSEId.ToString().Length;
        int modValue = lastSEId;

        SEId = new int[length];

        for (int i = 0; i < length; i ++) {
            SEId[i] = GetSEId (modValue % 10) ;
            modValue = modValue / 10;
        }

    }
    
	void Update () {
	
	}

    void CollideCore (string powerName)
    {
        // Success requires the opposite colour: a red arrow needs blue_power.
        if( powerName == reactPowerTagName ) {
            // 「赤パワー」と青矢印を「青パワー」赤矢印をくっつけると成功
            EmitSuccessEffect();
            LaunchPlayer();
		}else{
			EmitFailedEffect ();
		}
	}

    // 正解の境界線をくっつけた時	
    void EmitSuccessEffect ()
    {
        // 効果音 
        for (int i = 0; i < SEId.Length; i ++) {
            // A digit mapped to 0 has no sound.
            if (SEId[i] == 0) {
                continue;
            }
            SoundManager.Instance.PlaySE (SEId[i]);
        }

        // 矢印の後に表示される背景
        Instantiate(arrowBGAfter, transform.position, transform.rotation);

        // 共鳴成功時のエフェクト	
        Instantiate(successEffect, transform.position, transform.rotation);
        // コア通過時
        Instantiate(coreEffectExplosion, transform.position, transform.rotation);
        Instantiate(coreEffectExplosion, transform.position, transform.rotation);
        Instantiate (coreEffectExplosion, transform.position, transform.rotation);

		// The extra success effect appears only in high-graphics mode, and only when one is
		// assigned.
		if( SystemManager.Instance.IsHighGraphicMode() ){
		    if ( highSpecSuccessEffect != null ) {
                // 共鳴成功時のエフェクト	
                // 高画質モードのみ追撃用のがある場合だけ出現させる
                Instantiate(highSpecSuccessEffect, transform.position, transform.rotation);
            }
        }

        // 矢印の背景を出現させる
        BroadcastMessage("arrow_BG");

        // 1.5秒後に矢印を消す
        Destroy(gameObject, 1.5f);
    }

    // 正解の境界線をくっつけなかった時	
    void EmitFailedEffect ()
    {
        
        // コア通過時
        Instantiate (coreEffectExplosion, transform.position, transform.rotation);

        // 消える状態の時のみこっちも消える
        if( destroyInCollision ) { Destroy (gameObject); }
    }

    /// <summary>
    /// Hands the hit to the arrow receiver that the stage gives the Player, which launches the
    /// ball toward this arrow's target.
    /// </summary>
    void LaunchPlayer ()
    {
        // Each of the three receiver types is checked independently. A Player carrying more than
        // one gets onHit from each, in the order Ex, Endless, then plain.
        GameObject player = GameObject.FindWithTag("Player");
        if (player.GetComponent<ArrowReceiveEx>() != null) {
            player.GetComponent<ArrowReceiveEx>().onHit(color, id);
        }
        if (player.GetComponent<ArrowReceiveEndless>() != null) {
            player.GetComponent<ArrowReceiveEndless>().onHit(color, id);
        }
        if (player.GetComponent<ArrowReceive>() != null) {
            player.GetComponent<ArrowReceive>().onHit(color, id);
        }
    }

    /// <summary>
    /// Digits 1 to 7 map to 11 down to 5 and 8 maps to 22; everything else, including 0 and 9,
    /// returns 0 for no sound.
    /// </summary>
    int GetSEId(int lastCount) {
        switch (lastCount) {
            case 1:
                return 11;
            case 2:
                return 10;
            case 3:
                return 9;
            case 4:
                return 8;
            case 5:
                return 7;
            case 6:
                return 6;
			case 7:
				return 5;
			case 8:
				return 22;
		    default:
			    return 0;
        }
    }

	/// <summary>
	/// Runs for any destruction of the object, including the delayed Destroy after a success and
	/// scene unloads.
	/// </summary>
	void OnDestroy() {
		if (onDestroyedCallback != null) {
			onDestroyedCallback (id, color);
		}
	}

	/// <summary>
	/// Holds one callback only; a second call replaces the first.
	/// </summary>
	public void SetOnDestroyedCallback(OnDestroyedCallback _onDestroyedCallback) {
		onDestroyedCallback = _onDestroyedCallback;
	}
}
