using UnityEngine;

/// <summary>
/// The match's running score, shots, hits, multiplier and multiplier counter.
/// </summary>
public class StartScript : MonoBehaviour {

	public int NewScoreInt;
	public int TotalShootsStarted;
	public int TotalShootsHitted;
	public int MultiPlayer;
	public int MultiplierCounter;
}
