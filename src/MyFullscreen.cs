/*
 * Passes a full-screen video request straight on to the ad service.
 */
using UnityEngine;

public class MyFullscreen : MonoBehaviour {

	public void ShowFullScreenVideo(){
		AdService.ShowFullScreenVideo();
	}
}
