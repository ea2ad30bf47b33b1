using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is shared, so the tests run one at a time, each from a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	public JobTests() => Engine.Reset();

	[Fact]
	public void LevelSelection()
	{
		var levels = new GameObject("levels").AddComponent<levelScr>();
		levels.ButtonPress = levels.gameObject.AddComponent<AudioSource>();
		levels.loading = new GameObject("loading");
		levels.loading.SetActive(false);
		levels.level3();
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNumb"));
		Assert.True(levels.loading.activeSelf);
		Assert.Equal("GameScreen", Application.levelAsked);
	}
}
