/*
 * Holds the player's country code as a plain field for other scripts to read.
 */
using UnityEngine;

public class CountryDetection1 : MonoBehaviour {

	public string countryCode;
}
