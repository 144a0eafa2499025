/*
 * Each builder adds a scene's components and child objects, sets their fields, then calls Begin
 * and returns the scene's main component. Fields must be set before Begin, because Awake and Start
 * run there at once. Frames then stands in for the game loop. Objects made inactive stand for
 * parts the scene keeps hidden, which the tests later check for being switched on.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

/// <summary>
/// Does the engine's part for the scenes: builds the objects a scene holds, sets their fields as the
/// scene would, then calls Awake and Start, and Update for each frame.
/// </summary>
public static class Scenes {

	public static GameObject Object (string name, bool active = true) {
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	public static Text Text (string name) {
		return Object(name).AddComponent<Text>();
	}

	/// <summary>
	/// Awake reaches every component of this object before any of them gets Start. Components on
	/// the other objects a builder makes, such as the SelectionBall or CommercialOn ones, get
	/// neither.
	/// </summary>
	public static void Begin (GameObject go) {
		go.SendMessage("Awake");
		go.SendMessage("Start");
	}

	/// <summary>
	/// Each frame is 0.8 s of deltaTime, so 25 frames make 20 s. The search test relies on this: 24
	/// frames (19.2 s) must not ask to search more, and 26 frames (20.8 s) must.
	/// </summary>
	public static void Frames (GameObject go, int count) {
		Time.deltaTime = 0.8f;
		for (int i = 0; i < count; i++) {
			go.SendMessage("Update");
		}
	}

	public static Level_Function Level () {
		GameObject go = Object("LevelText");
		go.AddComponent<Text>();
		Level_Function level = go.AddComponent<Level_Function>();
		Begin(go);
		return level;
	}

	public static LoadLevel Menu () {
		// Loading Menu first leaves loadedLevelName at Menu, so a test can tell that no other
		// level was loaded.
		Application.LoadLevelAsync("Menu");
		GameObject go = Object("Menu");
		// PlaySingleSound reads the AudioSource from the same object, so both sit on the menu
		// object.
		go.AddComponent<AudioSource>();
		go.AddComponent<PlaySingleSound>();
		go.AddComponent<GameModeSelection>();
		go.AddComponent<ShowGameObject>().ShowGO = Object("SelectedBall", false);
		LoadLevel menu = go.AddComponent<LoadLevel>();
		// One LoadingScreen object is handed to LoadLevel, LoadMenuScene and LoadMultiPlayerLevel.
		// The tests can therefore check it through menu.LoadingScreen, whichever of them shows it.
		menu.LoadingScreen = Object("LoadingScreen", false);
		go.AddComponent<LoadMenuScene>().LoadingScreen = menu.LoadingScreen;
		go.AddComponent<LoadMultiPlayerLevel>().LoadingScreen = menu.LoadingScreen;
		menu.PopUpGO = Object("PopUp", false);
		menu.LockedGO = Object("Locked", false);
		menu.PleaseConnectGO = Object("PleaseConnect", false);
		menu.CommercialGO = Object("Commercial");
		menu.CommercialGO.AddComponent<MyFullscreen>();
		menu.SelectionBallGO = Object("SelectionBall");
		menu.SelectionBallGO.AddComponent<SelectionBall>().HaveBoolTrue = true;
		Begin(go);
		return menu;
	}

	public static LoadingScreenBall LoadingScreen (params string[] textureNames) {
		GameObject go = Object("LoadingBall");
		LoadingScreenBall ball = go.AddComponent<LoadingScreenBall>();
		ball.ChangeBallMaterial = new Material();
		// List order is the index into AllAvaibleBalls. With Classic, Fire, Ice, a saved
		// YourCurrentBall of 1 picks Fire, which the test expects as Balls/Fire.
		foreach (string textureName in textureNames) {
			GameObject each = Object(textureName);
			each.AddComponent<SuperBall>().TextureName = textureName;
			ball.AllAvaibleBalls.Add(each);
		}
		Begin(go);
		return ball;
	}

	public static LocationScript Arena () {
		GameObject go = Object("Location");
		LocationScript location = go.AddComponent<LocationScript>();
		location.WallMaterial = new Material();
		location.FloorMaterial = new Material();
		location.DustGO = Object("Dust", false);
		location.SkySnowGO = Object("SkySnow", false);
		location.SkyNormalGO = Object("SkyNormal", false);
		location.SnowLight1 = Object("SnowLight1");
		location.SnowLight1.AddComponent<Light>();
		location.SnowLight2 = Object("SnowLight2");
		location.SnowLight2.AddComponent<Light>();
		Begin(go);
		return location;
	}

	public static LookAtScript LookAt (Vector3 target) {
		GameObject go = Object("Player");
		LookAtScript look = go.AddComponent<LookAtScript>();
		look.LookAtGO = Object("Target");
		look.LookAtGO.transform.position = target;
		look.RotationGO = Object("Rotation");
		look.LookBool = true;
		Begin(go);
		return look;
	}

	/// <summary>
	/// The match scene, with the signed-in player's name and picture address.
	/// </summary>
	public static Matchmaker Match (string playerName, string pictureUrl) {
		// Set in the shared platform objects before the match is built, so the match reads them as
		// the signed-in player's.
		Social.Active.localUser.userName = playerName;
		PlayGamesPlatform.Instance.UserImageUrl = pictureUrl;
		GameObject go = Object("Matchmaker");
		Matchmaker match = go.AddComponent<Matchmaker>();
		// MultiPlayer_Start finds its Matchmaker with GetComponent, so it must share the
		// Matchmaker's object.
		go.AddComponent<MultiPlayer_Start>();
		MultiPlayer_Opponent opponent = go.AddComponent<MultiPlayer_Opponent>();
		// CreateOpponent switches on Characters[CharacterInt] directly, so a received CharacterInt
		// must be 0, 1 or 2 here.
		for (int i = 0; i < 3; i++) {
			opponent.Characters.Add(Object("Character" + i, false));
		}
		opponent.NameText = Text("Player2Name");
		opponent.LevelText = Text("Player2Level");
		opponent.CountryText = Text("Player2Country");
		opponent.ScoreText = Text("Player2Score");
		match.GameLogicGO = Object("GameLogic");
		match.GameLogicGO.AddComponent<StartScript>();
		match.GameLogicGO.AddComponent<StartMultiPlayerGame>().FirstAnimationGO = Object("FirstAnimation", false);
		match.MyFlagGO = Object("Flag");
		match.MyFlagGO.AddComponent<CountryDetection1>().countryCode = "US";
		match.AdsGO = Object("Ads");
		match.AdsGO.AddComponent<CommercialOn>();
		match.Sending_Text = Text("Sending");
		match.StatusText = Text("Status");
		match.Player2ScoreBoardText = Text("Player2ScoreBoard");
		match.StartScreenGO = Object("StartScreen");
		match.StartLoadingScreenGO = Object("StartLoadingScreen");
		match.BackBtnGO = Object("BackBtn");
		match.ShowAskSearhMore = Object("AskSearchMore", false);
		match.ShowDiscoonectBorderGO = Object("DisconnectBorder", false);
		match.Player1GoldCoinsGO = Object("Player1GoldCoins", false);
		match.Player2GoldCoinsGO = Object("Player2GoldCoins", false);
		match.BigGOldGO = Object("BigGold", false);
		Begin(go);
		return match;
	}
}
