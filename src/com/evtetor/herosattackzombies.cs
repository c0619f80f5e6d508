/*
 * Declares string constants identifying five achievements and one leaderboard; the static class
 * holds no state and has no methods.
 */
namespace com.evtetor
{
	public static class herosattackzombies
	{
		/// <summary>
		/// Being const, these values are compiled into every assembly that reads them, so a changed
		/// value takes effect there only after that assembly is rebuilt.
		/// </summary>
		public const string achievement_achievement_3_heros_attack_zombies = "ACHIEVEMENT_3_ID_PLACEHOLDER";
		public const string achievement_achievement_2_heros_attack_zombies = "ACHIEVEMENT_2_ID_PLACEHOLDER";
		public const string leaderboard_heros_attack_zombies = "LEADERBOARD_ID_PLACEHOLDER";
		public const string achievement_achievement_5_heros_attack_zombies = "ACHIEVEMENT_5_ID_PLACEHOLDER";
		public const string achievement_achievement_1_heros_attack_zombies = "ACHIEVEMENT_1_ID_PLACEHOLDER";
		public const string achievement_achievement_4_heros_attack_zombies = "ACHIEVEMENT_4_ID_PLACEHOLDER";
	}
}
