/*
 * Runs this side of a Google Play Games real-time match. It starts matchmaking, sends the local
 * name, photo URL and country code, and then repeatedly sends score frames. It reads the
 * opponent's values from the MultiplayerController.Instance singleton. Update polls that singleton
 * on a timer. The singleton's SendingCounter and the local SendNotToMuch step the handshake from 0
 * to 3, and DoneBool flags new data, which Update consumes and clears. When the start data
 * arrives, the match starts once through StartDelay. Disconnects, pauses and quits during play
 * freeze time and show a disconnect border.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;


public class Matchmaker : MonoBehaviour {
	
	bool reliable = true;
	
	public Text Sending_Text;
	
	public int CharacterInt;
	public int ClothInt;
	public int GlassesInt;
	public int HairInt;
	public int HairColor;
	public int BallInt;
	public int TattooInt;
	public string Avatar_URL;
	public int Target123;
	public int TotalShoots;
	public int TotalHits;
	public int Multiplier;
	public int MultiplierCounter;
	public string Player2Name;
	
	public GameObject GameLogicGO;
	public int My_LevelInt;
	public GameObject LoopSoundGO;
	
	public bool SpecialPlayerBool;
	public int ClothIntSpecial;
	public int HairIntSpecial;
	public int HairColorIntSpecial ;
	public int SkinIntSpecial;
	public int BodyNormalIntSpecial;
	public int GlassesIntSpecial;
	public float HeightSpecial;
	
	public GameObject MyFlagGO;
	public int Player2Level;
	
	bool SearchForPlayer;
	
	public bool StartGameOnce2;

	public Text StatusText;
	public Text Player2ScoreBoardText;
	
	public GameObject BGSound;
	public GameObject Musicloopsound;
	
	public GameObject AdsGO;
	
	public float StartDelayF;
	public GameObject StartScreenGO;
	public GameObject StartLoadingScreenGO;

	
	/// <summary>
	/// Accumulates deltaTime. The polling body in Update runs once this passes 0.75 - syncedF
	/// seconds.
	/// </summary>
	float UpdateTimer;
	
	/// <summary>
	/// The status text as of the previous tick, used to skip rewriting an unchanged string.
	/// </summary>
	string OldString;
	
	public Image G_Play_Image;
	
	public Text SendingCounterText;
	public Text SendToMuchText;
	float StartTimer;
	
	public GameObject ShowAskSearhMore;

	/// <summary>
	/// Local handshake step. 0 sends the name next, 1 the photo URL, 2 the country code, and 3
	/// allows score frames. BeginnSearching and MultiPlayerReset set it to 0; RematchReset sets it
	/// to 3.
	/// </summary>
	int SendNotToMuch;
	
	string ContryCode;

	/// <summary>
	/// Subtracted from the 0.75-second poll interval. It is set to 0.25 when the match starts,
	/// which gives a 0.5-second interval.
	/// </summary>
	public float syncedF;

	public int RematchInt;

	public GameObject BackBtnGO;

	public GameObject ShowDiscoonectBorderGO;
	/// <summary>
	/// Once true, Update skips all polling. Only the disconnect check at the top still runs.
	/// </summary>
	bool NoMoreUpdate;

	public GameObject Player1GoldCoinsGO;
	public GameObject Player2GoldCoinsGO;
	public GameObject BigGOldGO;

	/// <summary>
	/// Set when score frames are being exchanged. Pause and quit handlers treat a set value as a
	/// match in progress.
	/// </summary>
	public bool WasPlaying;
	public bool GameStartedBool;

	/// <summary>
	/// -10 marks "no opponent data". MultiPlayerReset writes -10 to the controller, and the start
	/// path in Update goes ahead only when the controller reports another value.
	/// </summary>
	public int SkinsInt = -10;
	
	public void SendNameFirst(){
		
		// The user name is encoded as UTF-8 and sent reliably (first argument true) to every
		// participant.
		string SendName = Social.Active.localUser.userName;
		
		byte[] SendNameBytes = System.Text.Encoding.UTF8.GetBytes(SendName);
		
		GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true,SendNameBytes);
		
	}
	
	public void BeginnSearching(){
		
		// The timer and step are cleared before matchmaking starts, so the 20-second prompt and
		// the handshake begin fresh.
		StartTimer = 0;
		SendNotToMuch = 0;
		
		MultiplayerController.Instance.StartMatchMaking();
		
	}
	
	void Start () {
		
		
		
	}
	
	
	public void ExitGame(){
		
		// Polling stops before the room is left, so Update sends nothing after leaving.
		NoMoreUpdate = true;
		
		GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom();
	}
	
	public void MultiPlayerReset(){
		
		// Clears every opponent and score field on the controller and restores the -10 SkinsInt
		// marker, so a new search cannot start from an earlier opponent's data.
		MultiplayerController.Instance.DoneBool = false;
		MultiplayerController.Instance.StatusString = "";
		
		MultiplayerController.Instance.ConnectedBool = false;
		MultiplayerController.Instance.ContryCode = "";
		MultiplayerController.Instance.SendingCounter = 0;
		MultiplayerController.Instance.GetCurrentScore = 0;
		MultiplayerController.Instance.Player2Level = 0;
		MultiplayerController.Instance.Player2Name = "";
		MultiplayerController.Instance.MultiplierCounter = 0;
		MultiplayerController.Instance.Multiplier = 0;
		MultiplayerController.Instance.TotalHits = 0;
		MultiplayerController.Instance.TotalShoots = 0;
		MultiplayerController.Instance.Target123 = 0;
		
		MultiplayerController.Instance.Avatar_URL = "";
		MultiplayerController.Instance.CharacterInt = 0;
		MultiplayerController.Instance.ClothInt = 0;
		MultiplayerController.Instance.GlassesInt = 0;
		MultiplayerController.Instance.HairInt = 0;
		MultiplayerController.Instance.HairColor = 0;
		MultiplayerController.Instance.BallInt = 0;
		MultiplayerController.Instance.TattooInt = 0;

		MultiplayerController.Instance.SkinsInt = -10;


		MultiplayerController.Instance.RematchInt = 0;
		
		SendNotToMuch = 0;
		
	}

	public void RematchReset(){

		// Clears only the score counters, on both the controller and the local copies; opponent
		// appearance stays.
		MultiplayerController.Instance.SendingCounter = 0;
		MultiplayerController.Instance.GetCurrentScore = 0;
		MultiplayerController.Instance.MultiplierCounter = 0;
		MultiplayerController.Instance.Multiplier = 0;
		MultiplayerController.Instance.TotalHits = 0;
		MultiplayerController.Instance.TotalShoots = 0;
		MultiplayerController.Instance.Target123 = 0;
		
		GetComponent<MultiPlayer_Opponent>().ResetOpponent2();
		
		Target123 = 0;
		TotalShoots = 0;
		TotalHits = 0;
		Multiplier = 0;
		MultiplierCounter = 0;
		
		// Both counters are set to 3. The name, URL and country steps need values below 3, so they
		// are skipped, and score frames resume at once.
		SendNotToMuch = 3;
		MultiplayerController.Instance.SendingCounter = 3;

	}
	
	public void SendCounterToOtherPlayer(int CounterInt){
		
		// BitConverter yields 4 bytes in the device's byte order, sent as one reliable message.
		byte[] CounterBytes = BitConverter.GetBytes(CounterInt);
		
		GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true,CounterBytes);
		
	}
	
	public void SendUrlSecond(){
		
		string PhotoUrl = GooglePlayGames.PlayGamesPlatform.Instance.GetUserImageUrl();
		
		byte[] SendPhotoBytes = System.Text.Encoding.UTF8.GetBytes(PhotoUrl);
		
		GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true,SendPhotoBytes);
	}
	
	public void SendContryCode(){
		
		// The country code comes from the CountryDetection1 component on MyFlagGO.
		string CountryCodeString = MyFlagGO.GetComponent<CountryDetection1>().countryCode;
		
		byte[] SendCountryCode = System.Text.Encoding.UTF8.GetBytes(CountryCodeString);
		
		GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true,SendCountryCode);
		
	}
	
	/// <summary>
	/// Builds a 27-byte frame: outfit (8 bytes), score, shots, hits (4 bytes each), multiplier,
	/// multiplier counter, level (4 bytes), rematch. The receiver depends on this order.
	/// </summary>
	public void SendMessage(){
		
		// Both branches build the same layout. The special branch takes character and tattoo as 0
		// and cloth, glasses, hair, hair colour and skins from the *Special fields. Ball, stats,
		// level and rematch come from the same sources in both branches.
		if(!SpecialPlayerBool){
			
			byte[] SendCharacter = BitConverter.GetBytes(ObscuredPrefs.GetInt("YourPlayer"));
			byte[] SendCloth = BitConverter.GetBytes(ObscuredPrefs.GetInt("Cloth"));
			byte[] SendGlass = BitConverter.GetBytes(ObscuredPrefs.GetInt("Glass"));
			byte[] SendHair = BitConverter.GetBytes(ObscuredPrefs.GetInt("HairStyle"));
			byte[] SendHairColorInt = BitConverter.GetBytes(ObscuredPrefs.GetInt("HairColor"));
			byte[] SendBall = BitConverter.GetBytes(ObscuredPrefs.GetInt("YourCurrentBall"));
			byte[] SendTatto = BitConverter.GetBytes(ObscuredPrefs.GetInt("Tattoos"));
			byte[] SkinsByte = BitConverter.GetBytes(ObscuredPrefs.GetInt("Skins"));
			
			// The score, shot, hit and multiplier values are read from the StartScript component
			// on GameLogicGO at the moment of sending.
			byte[] SendScore = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().NewScoreInt);
			byte[] SendShootsStarted = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().TotalShootsStarted);
			byte[] SendShootsHitted = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().TotalShootsHitted);
			
			byte[] SendMultiplier = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().MultiPlayer);
			byte[] SendMultiplierCounter = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().MultiplierCounter);
			
			byte[] SendLevel = BitConverter.GetBytes(ObscuredPrefs.GetInt("MyLevel"));
			
			byte[] RematchBytes = BitConverter.GetBytes(RematchInt);
			
			
			List<byte> Frame = new List<byte>();
			
			// The outfit, multiplier and rematch values keep only byte [0], the low byte on little-endian devices.
			// Score, shots, hits and level go whole, as 4 bytes each, so values above 255 arrive as sent.
			Frame.Add (SendCharacter[0]);
			Frame.Add (SendCloth[0]);
			Frame.Add (SendGlass[0]);
			Frame.Add (SendHair[0]);
			Frame.Add (SendHairColorInt[0]);
			Frame.Add (SendBall[0]);
			Frame.Add (SendTatto[0]);
			Frame.Add (SkinsByte[0]);
			Frame.AddRange (SendScore);
			Frame.AddRange (SendShootsStarted);
			Frame.AddRange (SendShootsHitted);
			Frame.Add (SendMultiplier[0]);
			Frame.Add (SendMultiplierCounter[0]);
			Frame.AddRange (SendLevel);
			Frame.Add (RematchBytes[0]);
			
			byte[] SendByte = Frame.ToArray();
			
			GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true,SendByte);

		}else{

			byte[] SendCharacter = BitConverter.GetBytes(0);
			byte[] SendCloth = BitConverter.GetBytes(ClothIntSpecial);
			byte[] SendGlass = BitConverter.GetBytes(GlassesIntSpecial);
			byte[] SendHair = BitConverter.GetBytes(HairIntSpecial);
			byte[] SendHairColorInt = BitConverter.GetBytes(HairColorIntSpecial);
			byte[] SendBall = BitConverter.GetBytes(ObscuredPrefs.GetInt("YourCurrentBall"));
			byte[] SendTatto = BitConverter.GetBytes(0);
			byte[] SkinsByte = BitConverter.GetBytes(SkinIntSpecial);
			
			byte[] SendScore = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().NewScoreInt);
			byte[] SendShootsStarted = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().TotalShootsStarted);
			byte[] SendShootsHitted = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().TotalShootsHitted);
			
			byte[] SendMultiplier = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().MultiPlayer);
			byte[] SendMultiplierCounter = BitConverter.GetBytes(GameLogicGO.GetComponent<StartScript>().MultiplierCounter);
			
			byte[] SendLevel = BitConverter.GetBytes(ObscuredPrefs.GetInt("MyLevel"));
			
			byte[] RematchBytes = BitConverter.GetBytes(RematchInt);

			
			
			List<byte> Frame = new List<byte>();
			
			// GetBytes(0)[0] is 0, so this branch always sends 0 for character and tattoo.
			Frame.Add (SendCharacter[0]);
			Frame.Add (SendCloth[0]);
			Frame.Add (SendGlass[0]);
			Frame.Add (SendHair[0]);
			Frame.Add (SendHairColorInt[0]);
			Frame.Add (SendBall[0]);
			Frame.Add (SendTatto[0]);
			Frame.Add (SkinsByte[0]);
			Frame.AddRange (SendScore);
			Frame.AddRange (SendShootsStarted);
			Frame.AddRange (SendShootsHitted);
			Frame.Add (SendMultiplier[0]);
			Frame.Add (SendMultiplierCounter[0]);
			Frame.AddRange (SendLevel);
			Frame.Add (RematchBytes[0]);
			
			byte[] SendByte = Frame.ToArray();
			
			GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true,SendByte);




		}

	}
	
	public void Start_MultiPlayer_Game(){
		
		// The banner is hidden at once; the start screens stay up until StartDelay finishes.
		AdsGO.GetComponent<CommercialOn>().HideBanner();
		
		StartCoroutine(StartDelay());
		
	}
	
	IEnumerator StartDelay(){
		
		// Waits 3 - StartDelayF seconds. For example, StartDelayF 1 gives a 2-second wait.
		yield return new WaitForSeconds(3 - StartDelayF);
		

		StartScreenGO.SetActive(false);
		StartLoadingScreenGO.SetActive(false);

		if(BGSound){
			BGSound.SetActive(true);
		}
		
		if(Musicloopsound){
			Musicloopsound.SetActive(false);
		}
		
		GameLogicGO.GetComponent<StartMultiPlayerGame>().StartFirstAnimation();
		
		// Player2Name was copied from the controller before this coroutine was started, so the
		// scoreboard shows the opponent's received name.
		Player2ScoreBoardText.text = Player2Name;
		
	}
	
	public void EndGame(){
		
		NoMoreUpdate = true;
		
		GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom();
		
	}
	
	void OnApplicationQuit() {
		
		
		// Quitting while WasPlaying is set freezes time, shows the disconnect border and stops
		// polling. Clearing WasPlaying and the controller's disconnect flag keeps this from
		// repeating.
		if(WasPlaying){
				

			int FullGold = ObscuredPrefs.GetInt("Gold");
			int MyGameFee = ObscuredPrefs.GetInt("EntyFee");
			
			FullGold = FullGold - MyGameFee;

			WasPlaying = false;
			MultiplayerController.Instance.IDisconnectedBool = false;
			
			Time.timeScale = 0;
			
			ShowDiscoonectBorderGO.SetActive(true);
			
			NoMoreUpdate = true;
			
		}
		
	}
	
	void OnApplicationPause(bool pauseStatus) {
		
		
		// pauseStatus is not read, so either pause transition with WasPlaying set ends the match
		// locally and also clears GameStartedBool.
		if(WasPlaying){
				
			int FullGold = ObscuredPrefs.GetInt("Gold");
			int MyGameFee = ObscuredPrefs.GetInt("EntyFee");
			
			FullGold = FullGold - MyGameFee;

			WasPlaying = false;
			MultiplayerController.Instance.IDisconnectedBool = false;
			
			Time.timeScale = 0;
			
			ShowDiscoonectBorderGO.SetActive(true);
			
			NoMoreUpdate = true;

			GameStartedBool = false;

			
		}else{
			
			// Outside a match, a pending disconnect flag is cleared, so Update does not show the
			// border after the pause.
			MultiplayerController.Instance.IDisconnectedBool = false;
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Checked before NoMoreUpdate, so a disconnect is still shown after polling has stopped.
		// The flag is cleared at once, so each report is handled once.
		if(MultiplayerController.Instance.IDisconnectedBool == true){
			MultiplayerController.Instance.IDisconnectedBool = false;
			
			Time.timeScale = 0;
			
			ShowDiscoonectBorderGO.SetActive(true);
			
			NoMoreUpdate = true;
		}
		
		
		if(NoMoreUpdate == false){


			// While unconnected and not started, every 20 seconds of waiting shows the search-more
			// prompt, but only if the back button is visible. The timer resets either way.
			if(MultiplayerController.Instance.ConnectedBool == false && StartGameOnce2 == false){

				StartTimer = StartTimer + Time.deltaTime;
				
				if(StartTimer > 20){
					if(BackBtnGO.activeSelf == true){
						
						
						ShowAskSearhMore.SetActive(true);
					}
					StartTimer = 0;
				}
			}



			UpdateTimer = UpdateTimer + Time.deltaTime;
			
			// For example, the body runs every 0.75 s before the match and every 0.5 s after
			// syncedF becomes 0.25.
			if(UpdateTimer > 0.75f - syncedF){
				
				UpdateTimer = 0;
				
				if(OldString != MultiplayerController.Instance.StatusString){
					StatusText.text = MultiplayerController.Instance.StatusString;
				}
				
				// The handshake checks run from step 3 down to step 0. A send raises SendNotToMuch
				// only after the higher checks were already tested, so at most one step advances
				// per tick. Each step needs SendingCounter to equal SendNotToMuch or be one
				// higher. For example, at step 1 the URL goes out when the counter is 1 or 2, and
				// nothing is sent when it is 0.
				if(MultiplayerController.Instance.ConnectedBool == true){
					
					if(MultiplayerController.Instance.SendingCounter >= 3 && SendNotToMuch >= 3 && StartGameOnce2 == true){
						
						SendMessage();
						// Sends the local frame, then refreshes the opponent display from the last
						// values copied out of the controller.
						GetComponent<MultiPlayer_Opponent>().UpdateScore(Target123,TotalShoots,TotalHits,Multiplier,MultiplierCounter);
						
						WasPlaying = true;
						
					}
					if(MultiplayerController.Instance.SendingCounter == 2 && SendNotToMuch == 2 ||
					   MultiplayerController.Instance.SendingCounter == 3 && SendNotToMuch == 2){
						
						
						SendContryCode();
						
						SendNotToMuch++;
						
					}
					if(MultiplayerController.Instance.SendingCounter == 1 && SendNotToMuch == 1 ||
					   MultiplayerController.Instance.SendingCounter == 2 && SendNotToMuch == 1){
						
						
						SendUrlSecond();
						SendNotToMuch++;
						
						
					}
					if(MultiplayerController.Instance.SendingCounter == 0 && SendNotToMuch == 0 ||
					   MultiplayerController.Instance.SendingCounter == 1 && SendNotToMuch == 0){
						
						SendNameFirst();
						SendNotToMuch++;
						
					}
					
				}


				// Checked on every tick, so StartRematch runs again on each tick while both values
				// stay 1.
				if(MultiplayerController.Instance.RematchInt == 1 && RematchInt == 1){
					GetComponent<MultiPlayer_Start>().StartRematch();
				}
				
				// Runs once for each DoneBool flag before the match starts. DoneBool is cleared at
				// the end whether or not the start went ahead, so only new data triggers another
				// attempt.
				if(MultiplayerController.Instance.ConnectedBool == true && StartGameOnce2 == false && MultiplayerController.Instance.DoneBool == true){
					
					if(OldString != "Sended ALl"){
						StatusText.text = "Sended ALl";
					}
					
					if(MultiplayerController.Instance.SendingCounter >= 3 && MultiplayerController.Instance.SendingCounter >= 3){
						
						
						
						// The local frame goes out first, so the opponent also receives this
						// player's appearance and stats.
						SendMessage();
						SendNotToMuch++;
						
						SkinsInt = MultiplayerController.Instance.SkinsInt;

						if(SkinsInt != -10){

							Player1GoldCoinsGO.SetActive(true);
							Player2GoldCoinsGO.SetActive(true);
							BigGOldGO.SetActive(true);

							CharacterInt = MultiplayerController.Instance.CharacterInt;
							ClothInt = MultiplayerController.Instance.ClothInt;
							GlassesInt = MultiplayerController.Instance.GlassesInt;
							HairInt = MultiplayerController.Instance.HairInt;
							HairColor = MultiplayerController.Instance.HairColor;
							BallInt = MultiplayerController.Instance.BallInt;
							TattooInt = MultiplayerController.Instance.TattooInt;
							Avatar_URL = MultiplayerController.Instance.Avatar_URL;
							Target123 = MultiplayerController.Instance.Target123;
							TotalShoots = MultiplayerController.Instance.TotalShoots;
							TotalHits = MultiplayerController.Instance.TotalHits;
							Multiplier = MultiplayerController.Instance.Multiplier;
							MultiplierCounter = MultiplayerController.Instance.MultiplierCounter;
							Player2Name = MultiplayerController.Instance.Player2Name;
							Player2Level = MultiplayerController.Instance.Player2Level;
							ContryCode = MultiplayerController.Instance.ContryCode;
							
							Start_MultiPlayer_Game();
							
							BackBtnGO.SetActive(false);
							
							ShowAskSearhMore.SetActive(false);
							ShowAskSearhMore.SetActive(false);
							
							StartGameOnce2 = true;
							
							// Shortens the poll interval from 0.75 to 0.5 seconds for the match.
							syncedF = 0.25f;
							
							// Finds the instantiated loop-sound copy by its exact name and
							// destroys it if present.
							LoopSoundGO = GameObject.Find("LoopSound(Clone)");
							
							if(LoopSoundGO){
								
								Destroy(LoopSoundGO);
								
							}
							

							// CreateOpponent takes skins first and character seventh, which
							// differs from the field order above.
							GetComponent<MultiPlayer_Opponent>().CreateOpponent(SkinsInt,TattooInt,ClothInt,HairInt,HairColor,GlassesInt,CharacterInt,BallInt,Avatar_URL,Player2Level,Player2Name,ContryCode);

						}
					}
					
					MultiplayerController.Instance.DoneBool = false;
					
				}
				
				// An empty status string leaves Sending_Text unchanged.
				if(MultiplayerController.Instance.StatusString != ""){
					Sending_Text.text = MultiplayerController.Instance.StatusString;
				}
				
				// During a match, DoneBool marks a freshly received frame. The five score values
				// are copied for the next UpdateScore call. On a tick where the start block above
				// ran, it has already cleared DoneBool, so this block is skipped.
				if(MultiplayerController.Instance.DoneBool == true){
					
					if(OldString != "Sended ALl"){
						StatusText.text = "Sended ALl";
					}


					Target123 = MultiplayerController.Instance.Target123;
					TotalShoots = MultiplayerController.Instance.TotalShoots;
					TotalHits = MultiplayerController.Instance.TotalHits;
					Multiplier = MultiplayerController.Instance.Multiplier;
					MultiplierCounter = MultiplayerController.Instance.MultiplierCounter;

					
					MultiplayerController.Instance.DoneBool = false;
				}
				
				// Taken after all writes to StatusText on this tick, so the next tick compares
				// against the text actually shown.
				OldString = StatusText.text;
			}
		}
	}
}
