using UnityEngine;

/// <summary>
/// TextureName is the ball's texture under Resources/Balls.
/// </summary>
public class SuperBall : MonoBehaviour {

	public string TextureName;
}
