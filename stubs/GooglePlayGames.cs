// Stand-in for the Google Play Games online service: a plain stand-in with no network. A quick game
// connects at once, and every message sent comes back as the opponent's, so the opponent mirrors the
// player.
namespace GooglePlayGames {

	// The callbacks of a real-time room.
	public interface RealTimeMultiplayerListener {
		void OnRoomConnected (bool success);
		void OnLeftRoom ();
		void OnPeersDisconnected (string[] participantIds);
		void OnRealTimeMessageReceived (bool isReliable, string senderId, byte[] data);
	}

	public class RealTimeMultiplayerClient {
		RealTimeMultiplayerListener listener;

		public void CreateQuickGame (uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener) {
			this.listener = listener;
			listener.OnRoomConnected(true);
		}

		public void SendMessageToAll (bool reliable, byte[] data) {
			if (listener != null) listener.OnRealTimeMessageReceived(reliable, "opponent", data);
		}

		public void LeaveRoom () {
			RealTimeMultiplayerListener left = listener;
			listener = null;
			if (left != null) left.OnLeftRoom();
		}
	}

	public class PlayGamesPlatform {
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		public RealTimeMultiplayerClient RealTime = new RealTimeMultiplayerClient();
		// The signed-in player's picture address, set by the host.
		public string UserImageUrl = "";

		public string GetUserImageUrl () { return UserImageUrl; }
	}
}
