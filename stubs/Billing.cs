// Stand-in for the app store's billing, which is not rebuilt: no store is reached and every
// purchase answers unpaid. Only a test's own call may set paid.
namespace Billing
{
	public static class Store
	{
		public static bool paid;

		public static void Buy(string item, System.Action<string> purchased)
		{
			if (paid) purchased(item);
		}
	}
}
