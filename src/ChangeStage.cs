using UnityEngine;

/// <summary>
/// Moves the stage-select player between the stage markers, which stand 2 units apart on x:
/// stage N at x = 2N, stage 75 at 150 and the extra stage at 152. The player goes from stage 0 up
/// to the next stage to open (StageOpenStateNum + 1), and on to the extra stage once every regular
/// stage is open and the extra stage is enabled. A move is a short slide done in Update.
/// </summary>
public class ChangeStage : MonoBehaviour
{
	const float stageDist = 2f;
	const int maxStageId = 75;
	/// <summary>
	/// The extra stage stands where a stage 76 would, so Stage_Select_Button.GetCurrentStageId
	/// gives 76 there, one past the last open stage, and the gamepad cursor stays on.
	/// </summary>
	const int extraStageIndex = maxStageId + 1;
	/// <summary>
	/// Units per second: one marker takes 0.1 s.
	/// </summary>
	const float moveSpeed = 20f;

	private bool		moving = false;
	private float		targetPos;
	private bool		movable = true;
	/// <summary>
	/// Counts down a SetMovable with a delay; when it runs out movable takes movableAfterTimer.
	/// </summary>
	private float		movableTimer = 0f;
	private bool		movableAfterTimer = true;

	void Update ()
	{
		if (movableTimer > 0f) {
			movableTimer -= Time.deltaTime;

			if (movableTimer <= 0f) {
				movable = movableAfterTimer;
			}
		}

		if (!moving) {
			return;
		}

		Vector3 pos = transform.position;
		float step = moveSpeed * Time.deltaTime;
		float x;

		if (targetPos - pos.x <= step && pos.x - targetPos <= step) {
			x = targetPos;
			moving = false;
		} else if (targetPos > pos.x) {
			x = pos.x + step;
		} else {
			x = pos.x - step;
		}

		transform.position = new Vector3(x, pos.y, pos.z);
	}

	public float GetMaxStagePos ()
	{
		return maxStageId * stageDist;
	}

	public float GetExtraStagePos ()
	{
		return extraStageIndex * stageDist;
	}

	public void LeftButtonPush ()
	{
		if (MoveBy(-1)) {
			SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_20);
		}
	}

	public void RightButtonPush ()
	{
		if (MoveBy(1)) {
			SoundManager.Instance.PlaySE(SoundManager.SEFILE.SEFILE_20);
		}
	}

	/// <summary>
	/// The auto move after a first clear; its caller plays the sound itself.
	/// </summary>
	public void RightMoveOne ()
	{
		MoveBy(1);
	}

	/// <summary>
	/// Drags the player by v against the finger: a positive v moves it left. It stays within
	/// stage 0 and the last marker it may reach.
	/// </summary>
	public void Swipe (float v)
	{
		if (!movable) {
			return;
		}

		moving = false;

		Vector3 pos = transform.position;
		float x = pos.x - v;
		float lastPos = GetLastIndex() * stageDist;

		if (x > lastPos) {
			x = lastPos;
		}
		if (x < 0f) {
			x = 0f;
		}

		transform.position = new Vector3(x, pos.y, pos.z);
	}

	/// <summary>
	/// Ends a drag with a last move of v and slides to the nearest marker that way: a positive v
	/// to the nearest one on the left, a negative one to the right, 0 to the nearest, so
	/// SwipeEnd(0.5f) on a marker goes one marker left.
	/// </summary>
	public void SwipeEnd (float v)
	{
		if (!movable) {
			return;
		}

		float x = transform.position.x - v;
		int index;

		if (v > 0f) {
			index = Mathf.FloorToInt(x / stageDist);
		} else if (v < 0f) {
			index = -Mathf.FloorToInt(-x / stageDist);
		} else {
			index = Mathf.FloorToInt(x / stageDist + 0.5f);
		}

		int lastIndex = GetLastIndex();

		if (index > lastIndex) {
			index = lastIndex;
		}
		if (index < 0) {
			index = 0;
		}

		StartMove(index * stageDist);
	}

	/// <summary>
	/// Sets movable now; with a delay above 0 the setting lasts that long and then turns over, so
	/// SetMovable(false, 1.5f) locks moving for 1.5 s.
	/// </summary>
	public void SetMovable (bool flag, float delay)
	{
		movable = flag;

		if (delay > 0f) {
			movableTimer = delay;
			movableAfterTimer = !flag;
		} else {
			movableTimer = 0f;
		}
	}

	/// <summary>
	/// Stage_Select_Button: a stage starts opening; the player holds still on it until the
	/// opening ends (AnimeFix) or is skipped.
	/// </summary>
	void StageOpenEffect ()
	{
		SetMovable(false, 0f);
	}

	void ShortenOpenEffect ()
	{
		SetMovable(true, 0f);
	}

	/// <summary>
	/// Moves step markers from the marker the player stands on or is sliding to. Returns false,
	/// and stays, when moving is locked or the marker lies left of stage 0 or, going right, past
	/// the last one allowed.
	/// </summary>
	bool MoveBy (int step)
	{
		if (!movable) {
			return false;
		}

		int current;

		if (moving) {
			current = Mathf.FloorToInt(targetPos / stageDist + 0.5f);
		} else {
			current = Mathf.FloorToInt(transform.position.x / stageDist + 0.5f);
		}

		int next = current + step;
		int lastIndex = GetLastIndex();

		if (next > lastIndex) {
			// Going left from beyond the allowed range lands on its last marker.
			if (step > 0) {
				return false;
			}

			next = lastIndex;
		}
		if (next < 0) {
			return false;
		}

		StartMove(next * stageDist);

		return true;
	}

	void StartMove (float pos)
	{
		targetPos = pos;
		moving = true;
	}

	/// <summary>
	/// The rightmost marker allowed: the next stage to open (its open button shows there), at
	/// most stage 75, or the extra stage once stages 0 to 75 are all open and it is enabled.
	/// </summary>
	int GetLastIndex ()
	{
		// Read each time: Stage_Select_Button.AnimeFix saves the raised count after an opening.
		int openStateNum = PlayerPrefs.GetInt("StageOpenStateNum");

		if (openStateNum >= maxStageId && SystemManager.Instance.IsEnabledExtraStage()) {
			return extraStageIndex;
		}

		return Mathf.Min(openStateNum + 1, maxStageId);
	}
}
