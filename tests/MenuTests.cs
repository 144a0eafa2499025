/*
 * Checks the menu's level display and its level-loading choices. The assembly attribute in this
 * file runs tests one at a time. Saved values, the loaded level name, time scale and ad counters
 * are statics that every test class shares.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {

	[Fact]
	public void LevelIsShownAndSavedWithLevelOneAsTheFloor () {
		// 5000 experience shows level 2 and saves it as MyLevel. 2000 shows 1, the lowest level
		// the test expects.
		ObscuredPrefs.SetInt("Experience", 5000);
		Assert.Equal("2", Scenes.Level().GetComponent<Text>().text);
		Assert.Equal(2, ObscuredPrefs.GetInt("MyLevel"));
		ObscuredPrefs.SetInt("Experience", 2000);
		Assert.Equal("1", Scenes.Level().GetComponent<Text>().text);
	}

	[Fact]
	public void GameModeLoadsTheSelectionUnlessRefusedOrLocked () {
		ObscuredPrefs.SetInt("GameMode", 0);
		ObscuredPrefs.SetString("LastMenuScene", "");
		ObscuredPrefs.SetInt("LocationDesign", 1);
		LoadLevel menu = Scenes.Menu();
		menu.GameMode(1);
		Assert.Equal(1, ObscuredPrefs.GetInt("GameMode"));
		Assert.Equal("Menu", ObscuredPrefs.GetString("LastMenuScene"));
		Assert.True(menu.LoadingScreen.activeSelf);
		Assert.Equal("SelectionScene", Application.loadedLevelName);

		// Location 9 makes mode 2 refused: the popup and its sound show, GameMode keeps the 1
		// saved above, and the level stays Menu.
		ObscuredPrefs.SetInt("LocationDesign", 9);
		menu = Scenes.Menu();
		menu.GameMode(2);
		Assert.True(menu.PopUpGO.activeSelf);
		Assert.True(menu.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, ObscuredPrefs.GetInt("GameMode"));
		Assert.Equal("Menu", Application.loadedLevelName);

		menu = Scenes.Menu();
		// With the Locked object shown, mode 1 plays the sound and loads nothing.
		menu.LockedGO.SetActive(true);
		menu.GameMode(1);
		Assert.True(menu.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MultiPlayerLoadsOnlyWhenConnected () {
		LoadLevel menu = Scenes.Menu();
		menu.MultiPlayer("SelectionScene");
		Assert.True(menu.PleaseConnectGO.activeSelf);
		Assert.Equal("Menu", Application.loadedLevelName);
		menu.Connected_Bool = true;
		menu.MultiPlayer("SelectionScene");
		Assert.Equal("SelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void LoadLevelCheckBallStartsAMatchOnlyWithAPlayableBall () {
		ObscuredPrefs.SetInt("GameMode", 0);
		LoadLevel menu = Scenes.Menu();
		SelectionBall ball = menu.SelectionBallGO.GetComponent<SelectionBall>();
		ball.HaveBoolTrue = false;
		menu.LoadLevelCheckBall();
		Assert.Equal("Menu", Application.loadedLevelName);

		ball.HaveBoolTrue = true;
		// A playable ball with CommercialBool set loads Level1 and asks for one full-screen video.
		// It also shows the selected ball and puts time scale back from 0 to 1, leaving GameMode
		// at 0.
		menu.CommercialBool = true;
		Time.timeScale = 0;
		int asked = AdService.FullScreenVideosAsked;
		menu.LoadLevelCheckBall();
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.True(menu.GetComponent<ShowGameObject>().ShowGO.activeSelf);
		Assert.Equal(asked + 1, AdService.FullScreenVideosAsked);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, ObscuredPrefs.GetInt("GameMode"));

		// Setting the selection flag takes the multiplayer path: Level2 with GameMode 100, the
		// same result LoadMultiPlayerLevel gives in the next test.
		menu.MultiPlayer_Selection = true;
		menu.LoadLevelCheckBall();
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(100, ObscuredPrefs.GetInt("GameMode"));
	}

	[Fact]
	public void LoadMultiPlayerLevelLoadsAndSavesMode100 () {
		ObscuredPrefs.SetInt("GameMode", 0);
		Scenes.Menu().GetComponent<LoadMultiPlayerLevel>().LoadLevelFunc("Level2");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(100, ObscuredPrefs.GetInt("GameMode"));
	}
}
