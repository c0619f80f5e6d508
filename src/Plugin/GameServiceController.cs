using UnityEngine;

namespace Plugin {
	/// <summary>
	/// The game's link to the leaderboard service; an empty board name means the game's only board.
	/// </summary>
	public class GameServiceController : MonoBehaviour {
		public static GameServiceController instance;

		void Awake(){
			instance = this;
		}

		public void ReportScore(long score, string board){
			if (board == "") {
				board = com.evtetor.herosattackzombies.leaderboard_heros_attack_zombies;
			}
			Leaderboards.Service.Post (board, score);
		}

		public void ShowLeaderboard(){
			Leaderboards.Service.Show (com.evtetor.herosattackzombies.leaderboard_heros_attack_zombies);
		}
	}
}
