/*
 * Plays the AudioSource on its own GameObject, which must carry one.
 */
using UnityEngine;

public class PlaySingleSound : MonoBehaviour {

	public void PlaySound(){
		GetComponent<AudioSource>().Play();
	}
}
