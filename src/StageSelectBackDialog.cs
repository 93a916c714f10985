using UnityEngine;

/// <summary>
/// Back dialog of the opening-2 and tutorial scenes: the title-back dialog with stage select as its
/// target. It stops time while open, OK fades to stage select and Cancel closes it.
/// </summary>
public class StageSelectBackDialog : TitleBackDialog
{
	StageSelectBackDialog()
	{
		nextSceneName = "sgage_select";
		messageKey = "StageSelectBack:Return";
	}
}
