using UnityEngine;

/// <summary>
/// HaveBoolTrue tells whether the ball shown can be played.
/// </summary>
public class SelectionBall : MonoBehaviour {

	public bool HaveBoolTrue;
}
