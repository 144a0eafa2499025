using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Level_Function : MonoBehaviour {
	
	private float LevelStartEXP;
	public float ProgressionF = 1.07f;
	private int LevelInt;
	public List<float> LevelEXP = new List<float>();

	// Use this for initialization
	void Start () {
		// Each level's threshold is 5% above the previous one: 2000, 2100, 2205 and so on, for 120
		// levels.
		LevelStartEXP = 2000;
		for (int i = 0; i < 120; i++) {
			if(i != 0){
				float Calculator = LevelEXP[i-1];
				Calculator = Calculator * 1.05f;
				
				LevelEXP.Add (Calculator);
			}else{
				LevelEXP.Add (LevelStartEXP);
			}
		}

		int TotalEXP = ObscuredPrefs.GetInt("Experience");

		// The thresholds are subtracted in turn. "LevelInt" keeps the last index where experience
		// was still positive. Once the remainder drops to zero or below it only falls further, so
		// "LevelInt" stops changing.
		for (int i=0; i<LevelEXP.Count; i++) {

			TotalEXP = TotalEXP - (int)LevelEXP[i];

			if(TotalEXP > 0){
				LevelInt = i;
			}
		}

		// Index to level number, e.g. 5000 exp: 5000-2000=3000, then 3000-2100=900, so index 1 and
		// level 2.
		LevelInt++;

		// Experience of 2000 or less leaves "LevelInt" at 0, so level 1 is the floor.
		if(LevelInt < 1){
			LevelInt = 1;
		}

		GetComponent<Text>().text = LevelInt.ToString();

		// Stored for other scripts and sent to the opponent in the multiplayer frame.
		ObscuredPrefs.SetInt("MyLevel",LevelInt);

	}
}
