/*
 * Loads a named scene asynchronously behind a loading screen, first recording the current scene's
 * name under "LastMenuScene" in ObscuredPrefs.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;


public class LoadMenuScene : MonoBehaviour {

	public GameObject LoadingScreen; 

	IEnumerator StartLoading (string LevelName) {
		AsyncOperation async = Application.LoadLevelAsync(LevelName);
		while (!async.isDone) {
			yield return async;	
		}	                                                                                                            
	}
	
	public void LoadLevelFunc(string LevelName){


		// LoadingScreen must be assigned, because it is used here without a null check.
		LoadingScreen.SetActive(true);

		// Written before the load begins, so it holds the name of the scene being left.
		ObscuredPrefs.SetString("LastMenuScene",Application.loadedLevelName);
		StartCoroutine("StartLoading",LevelName);
	}
	
}
