/*
 * A single lazily created instance serves the whole run. StartMatchMaking opens a one-opponent
 * quick game with this instance as the listener. The room's callbacks then only set public fields
 * and flags that other code polls. SendingCounter only ever goes up in this class, so whoever
 * starts a new handshake must set it back to 0.
 */
using System;
using System.Text;
using GooglePlayGames;

/// <summary>
/// The online room's listener. What the opponent sends is kept here for the Matchmaker, read by
/// SendingCounter in the handshake order: name, avatar URL, country code, then 27-byte frames.
/// </summary>
public class MultiplayerController : RealTimeMultiplayerListener {

	static MultiplayerController instance;

	public static MultiplayerController Instance {
		get {
			if(instance == null){
				instance = new MultiplayerController();
			}
			return instance;
		}
	}

	public bool ConnectedBool;
	public bool DoneBool;
	public bool IDisconnectedBool;
	public string StatusString = "";
	public int SendingCounter;
	public int GetCurrentScore;

	public string Player2Name = "";
	public string Avatar_URL = "";
	public string ContryCode = "";
	public int Player2Level;

	public int CharacterInt;
	public int ClothInt;
	public int GlassesInt;
	public int HairInt;
	public int HairColor;
	public int BallInt;
	public int TattooInt;
	public int SkinsInt = -10;

	public int Target123;
	public int TotalShoots;
	public int TotalHits;
	public int Multiplier;
	public int MultiplierCounter;
	public int RematchInt;

	public void StartMatchMaking(){

		StatusString = "Searching for an opponent";

		PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1,1,0,this);
	}

	public void OnRoomConnected(bool success){
		ConnectedBool = success;
	}

	public void OnLeftRoom(){
		ConnectedBool = false;
	}

	public void OnPeersDisconnected(string[] participantIds){
		IDisconnectedBool = true;
	}

	public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data){

		// Every message, whether handshake text or a frame, sets DoneBool.
		DoneBool = true;

		// The first three messages are read as UTF-8 text whatever their length. Frame length is
		// checked only after them, and a later message of any other length is dropped.
		if(SendingCounter == 0){
			Player2Name = Encoding.UTF8.GetString(data);
			SendingCounter++;
		}else if(SendingCounter == 1){
			Avatar_URL = Encoding.UTF8.GetString(data);
			SendingCounter++;
		}else if(SendingCounter == 2){
			ContryCode = Encoding.UTF8.GetString(data);
			SendingCounter++;
		}else if(data.Length == 27){

			// The order Matchmaker.SendMessage writes the frame in.
			CharacterInt = data[0];
			ClothInt = data[1];
			GlassesInt = data[2];
			HairInt = data[3];
			HairColor = data[4];
			BallInt = data[5];
			TattooInt = data[6];
			SkinsInt = data[7];
			// The frame holds eight single bytes, ints at 8, 12 and 16, bytes 20 and 21, an int at
			// 22 and a last byte at 26: 27 bytes in all. Ints are read in the machine's byte
			// order, and single bytes give only 0 to 255.
			Target123 = BitConverter.ToInt32(data, 8);
			TotalShoots = BitConverter.ToInt32(data, 12);
			TotalHits = BitConverter.ToInt32(data, 16);
			Multiplier = data[20];
			MultiplierCounter = data[21];
			Player2Level = BitConverter.ToInt32(data, 22);
			RematchInt = data[26];
		}
	}
}
