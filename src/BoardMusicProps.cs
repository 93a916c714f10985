/*
 * Marks a board in the music stage that reacts to a ball hit. A trigger from the object tagged for
 * this board's color plays a chain of sound effects, spawns the success effects and hands the hit
 * to the Player's BoardReceiveMusic; any other trigger plays nothing. Either way the destroy step
 * runs next. Start must run before any hit, because it fills the sound list that EmitSuccessEffect
 * reads.
 */
using UnityEngine;

public class BoardMusicProps : MonoBehaviour
{
	public string id;
	public string color;
	[SerializeField]
	private GameObject successEffectExplosion;
	[SerializeField]
	private GameObject successEffect00;
	[SerializeField]
	private GameObject successEffect01;
	[SerializeField]
	private GameObject collideEffect;
	[SerializeField]
	private GameObject destroyEffect;
	[SerializeField]
	private GameObject highSpecDestroyEffect;

	[SerializeField]
	private int lastSEId;
	[SerializeField]
	private int specialSEId;

	private int[] SEId;

	/// <summary>
	/// Tag a hitting object must carry to count as a success. Start sets it from color, and any
	/// color other than red or blue leaves it empty.
	/// </summary>
	private string		reactPowerTagName		= string.Empty;

	void Start()
	{
		if (color == "red"){
			reactPowerTagName = "red_power";
		}
		else if (color == "blue"){
			reactPowerTagName = "blue_power";
		}

		// This runs before any hit, so in high graphic mode the high-spec effect replaces
		// destroyEffect for the board's whole life unless SetDestroyEffect changes it.
		if (SystemManager.Instance.IsHighGraphicMode())
		{
			if (highSpecDestroyEffect != null)
			{
				destroyEffect = highSpecDestroyEffect;
			}
		}

		SetSEId();
	}

	void Update()
	{
	}
	
	public int GetLastSEId()
	{
		return lastSEId;
	}
	
	/// <summary>
	/// The sound list is rebuilt at once, so the new value applies to the next hit.
	/// </summary>
	public void SetLastSEId(int _lastSEId)
	{
		lastSEId = _lastSEId;
		SetSEId();
	}
	
	private void SetSEId()
	{
		// Splits lastSEId into decimal digits, lowest first. For example, 123 gives digits 3, 2, 1
		// and SEId [28, 29, 30]. A digit of 0 maps to 0, which EmitSuccessEffect skips.
		var digit	= lastSEId.ToString().Length;
		var baseId	= lastSEId;
		SEId		= new int[digit];

		for (int i = 0; i < digit; i++){
			SEId[i]	= GetSEId(baseId % 10);
			baseId	/= 10;
		}
	}

	public int GetSpecialSEId()
	{
		return specialSEId;
	}
	
	public void SetSpecialSEId(int _specialSEId)
	{
		specialSEId	= _specialSEId;
	}

	public void SetDestroyEffect(GameObject effect)
	{
		destroyEffect	= effect;
	}

	private	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == reactPowerTagName)
		{
			EmitSuccessEffect();
			// The music stage's Player launches the ball along this board.
			var receive	= GameObject.FindWithTag("Player").GetComponent<BoardReceiveMusic>();
			if (receive != null){
				receive.onHit(color, id);
			}
		}
		else
		{
			EmitFailedEffect();
		}

		EmitDestroyEffect();
	}

	private void EmitSuccessEffect()
	{
		for (int i = 0; i < SEId.Length; i++){
			if (SEId[i] == 0){
				continue;
			}
			SoundManager.Instance.PlaySE(SEId[i]);
		}
		if (specialSEId != 0){
			SoundManager.Instance.PlaySE(specialSEId);
		}

		Instantiate(successEffectExplosion, transform.position, transform.rotation);
		Instantiate(successEffect00, transform.position, transform.rotation);
		Instantiate(successEffect01, transform.position, transform.rotation);
	}

	private void EmitFailedEffect()
	{
	}

	private void EmitDestroyEffect()
	{
		// When a destroy effect is set, the board is removed after every trigger, success or not.
		// Without one, only the collide effect spawns and the board stays.
		if (destroyEffect != null)
		{
			Instantiate(destroyEffect, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		else
		{
			Instantiate(collideEffect, transform.position, transform.rotation);
		}
	}

	private int GetSEId(int lastCount)
	{
		switch (lastCount){
			case 1:		return 30;
			case 2:		return 29;
			case 3:		return 28;
			case 4:		return 27;
			case 5:		return 26;
			case 6:		return 25;
			case 7:		return 24;
			case 8:		return 32;
			default:	return 0;
		}
	}
}
