using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// The saved location, the same one LocationScript themes the arena by, for the mode buttons.
/// </summary>
public class GameModeSelection : MonoBehaviour {

	public int LocationInt;

	void Start () {
		LocationInt = ObscuredPrefs.GetInt("LocationDesign");
	}
}
