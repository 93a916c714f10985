using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest
{
	[Fact]
	public void SaveLoadManagerReadsTheSavedProgress()
	{
		PlayerPrefs.SetInt("Upoint", 250);
		PlayerPrefs.SetInt("StageOpenStateNum", 7);
		PlayerPrefs.SetFloat("SelectLustStage", 14f);

		SaveLoadManager progress = Make("SaveLoad").AddComponent<SaveLoadManager>();

		Assert.Equal(250, progress.Upoint);
		Assert.Equal(7, progress.StageOpenNum);
		Assert.Equal(14f, progress.SelectLustStage);
	}
}
