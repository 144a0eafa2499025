/*
 * Switches on the object assigned to ShowGO, which must be set before Show is called.
 */
using UnityEngine;

public class ShowGameObject : MonoBehaviour {

	public GameObject ShowGO;

	public void Show(){
		ShowGO.SetActive(true);
	}
}
