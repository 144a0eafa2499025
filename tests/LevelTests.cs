using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests {

	[Fact]
	public void ExperienceShowsAndSavesTheLevel () {
		ObscuredPrefs.SetInt("Experience", 5000);
		GameObject go = new GameObject("Level");
		Text text = go.AddComponent<Text>();
		go.AddComponent<Level_Function>();
		go.SendMessage("Start");
		Assert.Equal("2", text.text);
		Assert.Equal(2, ObscuredPrefs.GetInt("MyLevel"));
	}
}
