/*
 * Runs whole matches in which each sent message comes back as the opponent's, so the opponent
 * shown is the player. AdService counters only grow over the run, so tests compare against a value
 * read just before.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MatchTests {

	// Name, picture and country code go both ways, then the first frame starts the match.
	static Matchmaker Started () {
		Matchmaker match = Scenes.Match("Ann", "https://example.invalid/ann.png");
		match.MultiPlayerReset();
		match.BeginnSearching();
		// Three frames are 2.4 s of game time at 0.8 s each.
		Scenes.Frames(match.gameObject, 3);
		return match;
	}

	[Fact]
	public void HandshakeStartsTheMatchAndFramesCarryTheScore () {
		// The opponent is made of the player's own messages, so name Ann, level 7 and country US
		// come back as the opponent's.
		ObscuredPrefs.SetInt("MyLevel", 7);
		int hidden = AdService.BannerHidesAsked;
		Matchmaker match = Started();
		MultiPlayer_Opponent opponent = match.GetComponent<MultiPlayer_Opponent>();
		Assert.False(match.StartScreenGO.activeSelf);
		Assert.False(match.StartLoadingScreenGO.activeSelf);
		Assert.Equal(hidden + 1, AdService.BannerHidesAsked);
		Assert.True(match.GameLogicGO.GetComponent<StartMultiPlayerGame>().FirstAnimationGO.activeSelf);
		Assert.Equal("Ann", match.Player2ScoreBoardText.text);
		Assert.Equal("Ann", opponent.NameText.text);
		Assert.Equal("7", opponent.LevelText.text);
		Assert.Equal("US", opponent.CountryText.text);

		match.GameLogicGO.GetComponent<StartScript>().NewScoreInt = 5;
		Scenes.Frames(match.gameObject, 2);
		Assert.StartsWith("5 ", opponent.ScoreText.text);

		// 300, 400 and 256 all exceed 255, the most a single byte of the 27-byte frame holds. To
		// show whole, they must come through its four-byte fields.
		match.GameLogicGO.GetComponent<StartScript>().NewScoreInt = 300;
		match.GameLogicGO.GetComponent<StartScript>().TotalShootsStarted = 400;
		match.GameLogicGO.GetComponent<StartScript>().TotalShootsHitted = 256;
		Scenes.Frames(match.gameObject, 2);
		Assert.StartsWith("300  256/400", opponent.ScoreText.text);
	}

	[Fact]
	public void RematchOnBothSidesStartsOnceFromZero () {
		Matchmaker match = Started();
		match.GameLogicGO.GetComponent<StartScript>().NewScoreInt = 5;
		Scenes.Frames(match.gameObject, 2);
		int hidden = AdService.BannerHidesAsked;
		// Our rematch request also comes back as the opponent's, so one frame finds both sides
		// asking. The match then restarts from a zero score, and both RematchInt values go back to
		// 0.
		match.RematchInt = 1;
		Scenes.Frames(match.gameObject, 1);
		Assert.StartsWith("0 ", match.GetComponent<MultiPlayer_Opponent>().ScoreText.text);
		Assert.Equal(0, match.Target123);
		Assert.Equal(0, MultiplayerController.Instance.RematchInt);
		Assert.Equal(hidden + 1, AdService.BannerHidesAsked);
		// A further frame must not start the match again: the banner hide count stays one up.
		Scenes.Frames(match.gameObject, 1);
		Assert.Equal(hidden + 1, AdService.BannerHidesAsked);
	}

	[Fact]
	public void NewSearchRunsTheHandshakeAgainFromTheName () {
		Matchmaker match = Started();
		match.MultiPlayerReset();
		Social.Active.localUser.userName = "Bob";
		match.BeginnSearching();
		Scenes.Frames(match.gameObject, 1);
		Assert.Equal("Bob", MultiplayerController.Instance.Player2Name);
		// A counter of 1 shows the handshake began again with the name, its first step.
		Assert.Equal(1, MultiplayerController.Instance.SendingCounter);
	}

	[Fact]
	public void DisconnectOrPauseStopsTheMatchAndLeavingStopsUpdates () {
		Matchmaker match = Started();
		// Time scale is set to 1 first, so a 0 afterward shows the match paused the game.
		Time.timeScale = 1;
		MultiplayerController.Instance.OnPeersDisconnected(new[] { "opponent" });
		Scenes.Frames(match.gameObject, 1);
		Assert.True(match.ShowDiscoonectBorderGO.activeSelf);
		Assert.Equal(0, Time.timeScale);

		match = Started();
		Scenes.Frames(match.gameObject, 1);
		Time.timeScale = 1;
		match.gameObject.SendMessage("OnApplicationPause", true);
		Assert.True(match.ShowDiscoonectBorderGO.activeSelf);
		Assert.Equal(0, Time.timeScale);

		match = Started();
		match.ExitGame();
		match.Sending_Text.text = "";
		// After ExitGame, and after EndGame in the next block, an Update leaves Sending_Text
		// empty, so frames no longer write it.
		Scenes.Frames(match.gameObject, 1);
		Assert.Equal("", match.Sending_Text.text);

		match = Started();
		match.EndGame();
		match.Sending_Text.text = "";
		Scenes.Frames(match.gameObject, 1);
		Assert.Equal("", match.Sending_Text.text);
	}

	[Fact]
	public void SearchOver20SecondsAsksToSearchMoreWhileBackIsShown () {
		Matchmaker match = Scenes.Match("Ann", "");
		match.MultiPlayerReset();
		// 24 frames are 19.2 s of search, under 20 s; two more make 20.8 s.
		Scenes.Frames(match.gameObject, 24);
		Assert.False(match.ShowAskSearhMore.activeSelf);
		Scenes.Frames(match.gameObject, 2);
		Assert.True(match.ShowAskSearhMore.activeSelf);

		match = Scenes.Match("Ann", "");
		// With the back button hidden, even 20.8 s brings no prompt.
		match.BackBtnGO.SetActive(false);
		Scenes.Frames(match.gameObject, 26);
		Assert.False(match.ShowAskSearhMore.activeSelf);
	}
}
