/*
 * Multiplayer variant of the scene load: shows the optional loading screen, resets the time scale,
 * starts the async load and stores GameMode 100.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadMultiPlayerLevel : MonoBehaviour {

	public GameObject LoadingScreen; 

	public void LoadLevelFunc(string LevelName){
		
		if(LoadingScreen){
			
			LoadingScreen.SetActive(true);
			
			
		}


		Time.timeScale = 1;
		

		
		
		StartCoroutine("StartLoading",LevelName);

		ObscuredPrefs.SetInt("GameMode",100);
	}


	IEnumerator StartLoading (string LevelName) {
		AsyncOperation async = Application.LoadLevelAsync(LevelName);
		while (!async.isDone) {
			
			// Logs the load progress on each frame until the operation finishes.
			Debug.Log(async.progress);

			yield return async;	
		}	                                                                                                            
	}

}
