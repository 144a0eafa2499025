/*
 * Turns values received for the opponent into visible state: one character object switched on,
 * plus the name, level, country and score texts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Beside the Matchmaker: shows the opponent and the opponent's score.
/// </summary>
public class MultiPlayer_Opponent : MonoBehaviour {

	public List<GameObject> Characters = new List<GameObject>();
	public Text NameText;
	public Text LevelText;
	public Text CountryText;
	public Text ScoreText;

	public void CreateOpponent(int SkinsInt, int TattooInt, int ClothInt, int HairInt, int HairColor, int GlassesInt, int CharacterInt, int BallInt, string Avatar_URL, int Player2Level, string Player2Name, string ContryCode){

		Characters[CharacterInt].SetActive(true);

		NameText.text = Player2Name;
		LevelText.text = Player2Level.ToString();
		CountryText.text = ContryCode;
	}

	public void UpdateScore(int Score, int TotalShoots, int TotalHits, int Multiplier, int MultiplierCounter){

		// For example, 300 points, 400 shots, 256 hits, multiplier 1 and counter 0 give "300
		// 256/400  x1 (0)". ResetOpponent2's zeros give "0  0/0  x0 (0)".
		ScoreText.text = Score + "  " + TotalHits + "/" + TotalShoots + "  x" + Multiplier + " (" + MultiplierCounter + ")";
	}

	public void ResetOpponent2(){

		UpdateScore(0,0,0,0,0);
	}
}
