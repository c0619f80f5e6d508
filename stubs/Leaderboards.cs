// Stand-in for the leaderboard service, which is not rebuilt: it keeps the best score posted to
// each board and, asked to show one, prints it.
using System;
using System.Collections.Generic;

namespace Leaderboards
{
	public static class Service
	{
		public static readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static void Post(string board, long score)
		{
			if (!best.TryGetValue(board, out long old) || score > old) best[board] = score;
		}

		public static void Show(string board)
		{
			best.TryGetValue(board, out long score);
			Console.WriteLine("leaderboard " + board + ": " + score);
		}
	}
}
