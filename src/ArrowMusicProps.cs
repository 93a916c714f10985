/*
 * Reacts when a power object reaches this arrow's core on a music stage. Start picks the power tag
 * that counts as a match, which is the opposite colour. It may swap in the high-graphics destroy
 * effect, and it splits lastSEId into one sound ID per digit. CollideCore, the message name
 * ArrowCore sends upward, takes one of two paths. On success it plays those sounds, spawns the
 * success effects, removes the arrow after 1.5 seconds and tells the Player's ArrowReceive to
 * launch. On failure it spawns one explosion. On both paths the destroy effect is spawned
 * afterwards when one is set.
 */
using UnityEngine;


public class ArrowMusicProps : MonoBehaviour {

    /// <summary>
    /// Stays empty when color is neither "red" nor "blue"; ArrowCore only sends the two power tags,
    /// so every collision then takes the failure path.
    /// </summary>
    private string reactPowerTagName = string.Empty;

    public string id;
    public string color;

    [SerializeField]
    private GameObject arrowBGAfter; // 矢印の背景 


    [SerializeField]
    private GameObject successEffect; // 共鳴成功時のエフェクト

    [SerializeField]
    private GameObject coreEffectExplosion; // コア通過時

    [SerializeField]
    private GameObject destroyEffect; // 矢印が破壊された時

    [SerializeField]
    private GameObject highSpecDestroyEffect; // 高画質モードで矢印が破壊された時

    [SerializeField]
    private int lastSEId; // 効果音Idを付与
   
    [SerializeField]
    private int specialSEId; // 特殊な効果音Idを付与

    // 効果音IDの数字を分割して持つ都合上の配列
    private int[] SEId;

	void Start () {


        if (color == "red") {
            reactPowerTagName = "blue_power";
        } else if (color == "blue") {
            reactPowerTagName = "red_power";
        }

        // 高画質モードで使う差し替え演出がある場合は差し替える
        if( SystemManager.Instance.IsHighGraphicMode() && highSpecDestroyEffect != null ){
            // The swap happens once in Start; a later SetDestroyEffect call replaces whichever
            // effect is in place.
            destroyEffect = highSpecDestroyEffect;
        }

        // 効果音情報設定
        this.SetSEId();
	}
	
	void Update () {
	
	}

	public int GetLastSEId ()
	{
		return lastSEId;
	}    

	public void SetLastSEId (int _lastSEId)
	{
		// Rebuilds SEId right away so the sounds played on success follow the new value.
		lastSEId = _lastSEId;
		
		// 効果音の分類
		SetSEId();
	}    

	// 効果音リストを更新
	void SetSEId ()
	{
		// Works digit by digit from the lowest. For lastSEId 312: length 3; 312%10=2 gives 29,
		// then 1 gives 30, then 3 gives 28, so SEId becomes [29,30,28]. A negative value counts
		// its minus sign as a digit, and its remainders are negative, which map to 0.
		int length = lastSEId.ToString().Length;
		int modValue = lastSEId;

		SEId = new int[length];

		for (int i = 0; i < length; i++) {
			SEId[i] = GetSEId(modValue % 10);
			modValue = modValue / 10;
		}
	}

	/**
	*	特殊SE
	*/
	public int GetSpecialSEId ()
	{
		return specialSEId;
	}    

	public void SetSpecialSEId (int _specialSEId)
	{
		specialSEId = _specialSEId;
	}    

	/**
	*	矢印破壊時のエフェクトを変更する
	*/
	public void SetDestroyEffect (GameObject effect)
	{
		destroyEffect = effect;
	}    

    /// <summary>
    /// powerName is the tag forwarded by ArrowCore; the destroy effect below is spawned on both the
    /// success and the failure path.
    /// </summary>
    void CollideCore(string powerName)
    {

        // 「赤パワー」と青矢印を「青パワー」赤矢印をくっつけると成功
        if (powerName == reactPowerTagName) {
            EmitSuccessEffect();
            // The Player launches the ball toward this arrow's target.
            ArrowReceive receive = GameObject.FindWithTag("Player").GetComponent<ArrowReceive>();
            if (receive != null) {
                receive.onHit(color, id);
            }
        }
        else {
            // EmitFailedEffect may destroy the arrow. Unity defers that until the end of the
            // frame, so EmitDestroyEffect below still runs and spawns at this position.
            EmitFailedEffect();
        }

        // 消滅演出がある場合は出現
        EmitDestroyEffect();
    }

    // 正解の境界線をくっつけた時	
    void EmitSuccessEffect()
    {
        // 効果音 
        for (int i = 0; i < SEId.Length; i++) {
            // Digits that map to 0 are skipped, so they play no sound.
            if ( SEId[i] != 0 ) {
                SoundManager.Instance.PlaySE(SEId[i]);
            }
        }

        // 特殊な効果音
        if ( specialSEId != 0 ) {
            SoundManager.Instance.PlaySE(specialSEId);
        }

		// 矢印の後に表示される背景
		Instantiate(arrowBGAfter, transform.position, transform.rotation);

        // 共鳴成功時のエフェクト	
        Instantiate(successEffect, transform.position, transform.rotation);
        // コア通過時
        Instantiate(coreEffectExplosion, transform.position, transform.rotation);
        // The core explosion is spawned three times at the same pose.
        Instantiate(coreEffectExplosion, transform.position, transform.rotation);
        Instantiate(coreEffectExplosion, transform.position, transform.rotation);

        // 矢印の背景を出現させる
        BroadcastMessage("arrow_BG");

        // 1.5秒後に矢印を消す
        Destroy(gameObject, 1.5f);
    }

    // 正解の境界線をくっつけなかった時	
    void EmitFailedEffect()
    {

        // コア通過時
        Instantiate(coreEffectExplosion, transform.position, transform.rotation);

        // The failure path removes the arrow at once only when a destroy effect exists to cover
        // its disappearance.
        if ( destroyEffect != null ) {
            // 演出がある場合のみ消す事がある
            Destroy(gameObject);
        }
    }

    void EmitDestroyEffect()
    {
        if ( destroyEffect != null ) {
            // 矢印が破壊された時の演出
            Instantiate(destroyEffect, transform.position, transform.rotation);
        }
    }

    /// <summary>
    /// Maps a digit to a sound ID: 1 to 7 give 30 down to 24, and 8 gives 32. Any other value,
    /// including 0 and 9, gives 0, which callers treat as no sound.
    /// </summary>
    int GetSEId (int lastCount)
    {
        switch (lastCount) {
            case 1:
                return 30;
            case 2:
                return 29;
            case 3:
                return 28;
            case 4:
                return 27;
            case 5:
                return 26;
            case 6:
                return 25;
            case 7:
                return 24;
            case 8:
                return 32;
            default:
                return 0;
        }
    }
}
