/*
 * Puts the player's saved ball texture on a shared ball material, so loading screens show the
 * chosen ball.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadingScreenBall : MonoBehaviour {

	public int YourBallInt;
	public Material ChangeBallMaterial;
	
	public List<GameObject> AllAvaibleBalls = new List<GameObject>();

	// Use this for initialization
	void Start () {

		YourBallInt = ObscuredPrefs.GetInt("YourCurrentBall");

		// The saved index selects an entry of AllAvaibleBalls, so it must be inside the list. That
		// entry's SuperBall TextureName is loaded from Resources under "Balls/".
		ChangeBallMaterial.SetTexture("_MainTex",Resources.Load("Balls/" + AllAvaibleBalls[YourBallInt].GetComponent<SuperBall>().TextureName) as Texture);


	}

}
