// Stand-in for the ad network, which is not rebuilt: an interstitial loads a blank ad at once, and
// showing a loaded one counts it.
namespace Ads
{
	public class Interstitial
	{
		public static int shown;
		public bool loaded;

		public void Load() => loaded = true;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			shown++;
		}
	}
}
