/*
 * Switches on FirstAnimationGO, which must be assigned before the call.
 */
using UnityEngine;

public class StartMultiPlayerGame : MonoBehaviour {

	public GameObject FirstAnimationGO;

	public void StartFirstAnimation(){
		FirstAnimationGO.SetActive(true);
	}
}
