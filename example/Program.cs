/*
 * Runs the game's scripts outside the engine. Command-line arguments seed the saved values. Each
 * scene is then built through Scenes and driven by hand, and its results are printed. The saved
 * values, the loaded level name and the multiplayer controller are shared statics. So each step
 * sees what earlier ones left, such as the GameMode the menu calls save.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

// The saved values, key=value, before anything starts.
foreach (string arg in args) {
	// Split with a limit of 2 keeps any later '=' in the value, so "a=b=3" gives key "a" and value
	// "b=3". An argument with no '=' has no second part, so pair[1] throws. A value that is not a
	// whole number makes int.Parse throw.
	string[] pair = arg.Split('=', 2);
	ObscuredPrefs.SetInt(pair[0], int.Parse(pair[1]));
}

Level_Function level = Scenes.Level();
Console.WriteLine("Level: " + level.GetComponent<Text>().text + ", MyLevel saved " + ObscuredPrefs.GetInt("MyLevel"));

LoadLevel menu = Scenes.Menu();
menu.GameMode(2);
Console.WriteLine("Game mode 2: popup " + menu.PopUpGO.activeSelf + ", GameMode " + ObscuredPrefs.GetInt("GameMode") + ", level " + Application.loadedLevelName);
menu.Connected_Bool = true;
menu.MultiPlayer("SelectionScene");
menu.MultiPlayer_Selection = true;
menu.LoadLevelCheckBall();
Console.WriteLine("Multiplayer, ball picked: GameMode " + ObscuredPrefs.GetInt("GameMode") + ", level " + Application.loadedLevelName);

LoadingScreenBall ball = Scenes.LoadingScreen("Classic", "Fire", "Ice");
Console.WriteLine("Ball texture: " + ball.ChangeBallMaterial.GetTexture("_MainTex").name);

LocationScript location = Scenes.Arena();
Console.WriteLine("Walls: " + location.WallMaterial.GetTexture("_MainTex")?.name + ", floor: " + location.FloorMaterial.GetTexture("_MainTex")?.name + ", dust on: " + (location.DustGO && location.DustGO.activeSelf));

// The player stands at the origin, so the target (1, 0, 1) lies at a yaw of atan2(1, 1) = 45°.
LookAtScript look = Scenes.LookAt(new Vector3(1, 0, 1));
Scenes.Frames(look.gameObject, 1);
Console.WriteLine("Yaw toward the target: " + look.transform.eulerAngles.y);

Matchmaker match = Scenes.Match("Player One", "https://example.invalid/player.png");
match.BeginnSearching();
// Name, picture and country code, then the first frame starts the match.
Scenes.Frames(match.gameObject, 3);
StartScript game = match.GameLogicGO.GetComponent<StartScript>();
game.NewScoreInt = 3;
game.TotalShootsStarted = 4;
game.TotalShootsHitted = 3;
game.MultiPlayer = 1;
// A score frame goes out, comes back as the opponent's, and shows.
Scenes.Frames(match.gameObject, 2);
MultiPlayer_Opponent opponent = match.GetComponent<MultiPlayer_Opponent>();
Console.WriteLine("Match: " + match.StatusText.text + ", started " + match.StartGameOnce2);
Console.WriteLine("Opponent: " + opponent.NameText.text + ", level " + opponent.LevelText.text + ", score " + opponent.ScoreText.text);
