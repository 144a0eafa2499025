/*
 * Menu button handlers that turn a game-mode or level choice into a scene load. GameMode saves the
 * chosen mode and hands the load to the sibling LoadMenuScene component. LoadLevelFunc shows the
 * loading screen, resets the time scale, optionally plays a full-screen ad and starts the async
 * load coroutine. MultiPlayer and LoadLevelCheckBall only reach LoadLevelFunc once a connection or
 * a ball selection is present.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadLevel : MonoBehaviour {


	public GameObject LoadingScreen; 
	public GameObject LoadingCircle;
	public GameObject SelectionBallGO;
	public GameObject LockedGO;
	public GameObject PopUpGO;
	public bool Connected_Bool;
	public GameObject PleaseConnectGO;
	public bool CommercialBool;
	public GameObject CommercialGO;
	public bool MultiPlayer_Selection;

	/// <summary>
	/// Yields the async operation until Unity reports it done, so the scene switch happens when
	/// loading finishes.
	/// </summary>
	IEnumerator StartLoading (string LevelName) {
		AsyncOperation async = Application.LoadLevelAsync(LevelName);
		while (!async.isDone) {
			yield return async;	
		}	                                                                                                            
	}

	public void GameMode(int GameModeInt){

		// Mode 2 is refused when the sibling GameModeSelection's LocationInt is above 3. For
		// example, LocationInt 4 plays a sound and opens the popup instead of loading.
		if(GameModeInt == 2 && GetComponent<GameModeSelection>().LocationInt > 3){

			GetComponent<PlaySingleSound>().PlaySound();

			PopUpGO.SetActive(true);



		}else{
			
			if(LockedGO.activeSelf == false){
				
				// The mode is saved before the load starts, so the next scene can read it from
				// "GameMode".
				ObscuredPrefs.SetInt("GameMode",GameModeInt);
				GetComponent<LoadMenuScene>().LoadLevelFunc("SelectionScene");
			
			}else{
				GetComponent<PlaySingleSound>().PlaySound();
			}

		}

	}

	public void MultiPlayer(string Level_Name){
		if(Connected_Bool){

			LoadLevelFunc(Level_Name);

		}else{

			PleaseConnectGO.SetActive(true);

		}

	}
	
	public void LoadLevelFunc(string LevelName){

		// The null check lets scenes without a loading screen use this method.
		if(LoadingScreen){

			LoadingScreen.SetActive(true);
				

		}
		
		// Time.timeScale is global, so a value of 0 left by a pause or a disconnect would
		// otherwise carry into the loaded scene.
		Time.timeScale = 1;

		if(CommercialBool){

			CommercialGO.GetComponent<MyFullscreen>().ShowFullScreenVideo();

		}



		// The string form of StartCoroutine passes LevelName as the coroutine's single argument.
		StartCoroutine("StartLoading",LevelName);
	}
	

	
	public void LoadLevelCheckBall(){
		if(SelectionBallGO.GetComponent<SelectionBall>().HaveBoolTrue){

			GetComponent<ShowGameObject>().Show();

			// Single player loads "Level1". The multiplayer selection stores GameMode 100 first
			// and then loads "Level2".
			if(MultiPlayer_Selection == false){
				
				LoadLevelFunc("Level1");

			}else{
				
				ObscuredPrefs.SetInt("GameMode",100);
				LoadLevelFunc("Level2");
			}

		}
	}
	
}
