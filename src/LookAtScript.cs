/*
 * On each frame while LookBool is set, aims RotationGO at LookAtGO and copies only its yaw to this
 * object, which turns it horizontally toward the target without tilting it.
 */
using UnityEngine;

public class LookAtScript : MonoBehaviour {

	public GameObject LookAtGO;
	public GameObject RotationGO;
	public bool LookBool;

	public void LookAtFunction () {
	
	}

	void Update () {
	
		if(LookBool){
			
			RotationGO.transform.LookAt(LookAtGO.transform.position);
			gameObject.transform.eulerAngles = new Vector3(0,RotationGO.transform.eulerAngles.y,0);

		}

	}
}
