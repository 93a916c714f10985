/*
 * Marks a board in the regular stages. A trigger from the object tagged for its color plays sounds
 * built from the digits of lastSEId, spawns the success effects and passes the hit to every board
 * receiver the Player carries; any other trigger spawns only the collide effect. After either
 * outcome the board is destroyed if destroyInCollision is set. Its destruction reports id and
 * color to the registered callback.
 */
using UnityEngine;

public class BoardProps : MonoBehaviour
{
	public delegate void OnDestroyedCallback(string _id, string _color);

	public string id;
	public string color;
    [SerializeField]
	private GameObject successEffectExplosion;
	[SerializeField]
	private GameObject successEffect00;
	[SerializeField]
	private GameObject successEffect01;
	[SerializeField]
	private GameObject highSpecSuccessEffect;
	[SerializeField]
	private GameObject collideEffect;
	[SerializeField]
	private int lastSEId;
	[SerializeField]
	private bool destroyInCollision;

	private int[] SEId;

	private OnDestroyedCallback onDestroyedCallback;
	
	private string		reactPowerTagName		= string.Empty;

	void Start()
	{
		if (color == "red"){
			reactPowerTagName = "red_power";
		}
		else if (color == "blue"){
			reactPowerTagName = "blue_power";
		}

		// Each decimal digit of lastSEId, lowest first, becomes one sound. For example, 45 gives
		// [GetSEId(5), GetSEId(4)] = [7, 8]; 0 digits map to 0 and are skipped.
		var digit		= lastSEId.ToString().Length;
		var baseId		= lastSEId;
		SEId = new int[digit];	

		for (int i = 0; i < digit; i++){
			SEId[i]	= GetSEId(baseId % 10);
			baseId	/= 10;
		}
	}

	void Update()
	{
	}

	private	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == reactPowerTagName)
		{
			EmitSuccessEffect();
			LaunchPlayer();
		}
		else
		{
			EmitFailedEffect();
		}

		if (destroyInCollision)
		{
			Destroy(this.gameObject);
		}
	}

	private void EmitSuccessEffect()
	{
		for (int i = 0; i < SEId.Length; i++){
			if (SEId[i] == 0)
			{
				continue;
			}
			SoundManager.Instance.PlaySE(SEId[i]);
		}

		Instantiate(successEffectExplosion, transform.position, transform.rotation);
		Instantiate(successEffect00, transform.position, transform.rotation);
		Instantiate(successEffect01, transform.position, transform.rotation);
		// The collide effect spawns on success as well, so it marks every trigger.
		Instantiate(collideEffect, transform.position, transform.rotation);

		if (SystemManager.Instance.IsHighGraphicMode() && highSpecSuccessEffect != null)
		{
			Instantiate(highSpecSuccessEffect, transform.position, transform.rotation);
		}
	}

	private void EmitFailedEffect()
	{
		Instantiate(collideEffect, transform.position, transform.rotation);
	}

	/// <summary>
	/// Hands the hit to the board receiver that the stage gives the Player, which snaps the ball to
	/// this board's core and launches it along the board.
	/// </summary>
	private void LaunchPlayer()
	{
		// Each receiver type present on the Player gets the hit, so a Player carrying more than
		// one would be launched once per receiver.
		var player	= GameObject.FindWithTag("Player");
		if (player.GetComponent<BoardReceiveEx>() != null){
			player.GetComponent<BoardReceiveEx>().onHit(color, id);
		}
		if (player.GetComponent<BoardReceiveEndless>() != null){
			player.GetComponent<BoardReceiveEndless>().onHit(color, id);
		}
		if (player.GetComponent<BoardReceive>() != null){
			player.GetComponent<BoardReceive>().onHit(color, id);
		}
	}

	private int GetSEId(int lastCount)
	{
		switch (lastCount){
			case 1:		return 11;
			case 2:		return 10;
			case 3:		return 9;
			case 4:		return 8;
			case 5:		return 7;
			case 6:		return 6;
			case 7:		return 5;
			case 8:		return 22;
			default:	return 0;
		}
	}

	/// <summary>
	/// Fires on any destruction of the board, including the one in OnTriggerEnter, so the listener
	/// hears of every removal.
	/// </summary>
	void OnDestroy(){
		if (onDestroyedCallback != null){
			onDestroyedCallback(id, color);
		}
	}

	public void SetOnDestroyedCallback(OnDestroyedCallback _onDestroyedCallback)
	{
		onDestroyedCallback	= _onDestroyedCallback;
	}
}
