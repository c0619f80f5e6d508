// Stand-in for the Facebook SDK, which is not rebuilt: no network; a login answers at once for a
// stand-in user.
namespace Facebook.Unity
{
	public static class FB
	{
		public const string standInUser = "stand-in user";

		public static void LogIn(System.Action<string> done) => done(standInUser);
	}
}
