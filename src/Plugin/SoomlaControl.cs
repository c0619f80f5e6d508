using UnityEngine;

namespace Plugin {
	/// <summary>
	/// The game's link to the app store: BuyItem01 to BuyItem06 buy heroes 0 to 5. A completed
	/// purchase unlocks the hero as the coin purchase does and refreshes the hero screen.
	/// </summary>
	public class SoomlaControl : MonoBehaviour {
		public static SoomlaControl instance;

		void Awake(){
			instance = this;
		}

		public void BuyItem01(){ buyHero (0); }
		public void BuyItem02(){ buyHero (1); }
		public void BuyItem03(){ buyHero (2); }
		public void BuyItem04(){ buyHero (3); }
		public void BuyItem05(){ buyHero (4); }
		public void BuyItem06(){ buyHero (5); }

		void buyHero(int hero){
			Billing.Store.Buy (CSDL.KEY_player + hero, onPurchased);
		}

		void onPurchased(string item){
			CSDL.setIPlayPref (item, 1);
			UISelectPlayer.instance.loadButtonBuy ();
		}
	}
}
