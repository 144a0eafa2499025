/*
 * Passes a banner-hide request straight on to the ad service.
 */
using UnityEngine;

public class CommercialOn : MonoBehaviour {

	public void HideBanner(){
		AdService.HideBanner();
	}
}
