using UnityEngine;

/// <summary>
/// Beside the Matchmaker: a rematch both sides asked for starts the match again, once.
/// </summary>
public class MultiPlayer_Start : MonoBehaviour {

	public void StartRematch(){

		Matchmaker MyMatchmaker = GetComponent<Matchmaker>();

		MyMatchmaker.RematchReset();

		MyMatchmaker.RematchInt = 0;
		MultiplayerController.Instance.RematchInt = 0;

		MyMatchmaker.Start_MultiPlayer_Game();
	}
}
