/*
 * Hero select screen. The static instance is set in Awake. Picking a hero stores its index in
 * Stt.selectObject and shows its sprite. Coin purchases cost 5000 and mark the hero unlocked with
 * 1 under a key built from CSDL.KEY_player and the index. loadButtonBuy then shows either the
 * select button or the two buy buttons for each hero.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISelectPlayer : MonoBehaviour {
	public static UISelectPlayer instance;
	public Text text_coin_current;
	public Sprite[] lstSprite=new Sprite[6];
	public Image imgHeroSelect;
	public GameObject[] lstPlayer=new GameObject[6];
	public SoundControl soundControl;
	
	void Awake(){
		instance = this;
		CSDL.initKey ();
	}
	// Use this for initialization
	void Start () {
		button_select (0);
		loadButtonBuy ();
		soundControl.mGameMenu ();
	}

	public void button_buyHeroCoin(int selecthero){
		soundControl.sbuttonClick();
		// With 7200 coins a purchase leaves 2200; with 4999 nothing is bought, but the labels
		// still refresh.
		if (CSDL.getIPlayPref (CSDL.coin) >= 5000) {
			CSDL.setIPlayPref (CSDL.coin, CSDL.getIPlayPref (CSDL.coin) - 5000);
			CSDL.setIPlayPref (CSDL.KEY_player + selecthero, 1);
		}
		loadButtonBuy ();
	}

	public void button_buyHeroDola(int selecthero){
		// Indexes 0–5 map to the plugin's items 01–06; any other index does nothing. The buttons
		// are not refreshed here.
		switch (selecthero) {
		case 0:			
			Plugin.SoomlaControl.instance.BuyItem01();					
			break;
		case 1:			
			Plugin.SoomlaControl.instance.BuyItem02();					
			break;
		case 2:				
			Plugin.SoomlaControl.instance.BuyItem03();					
			break;
		case 3:				
			Plugin.SoomlaControl.instance.BuyItem04();					
			break;
		case 4:	
			Plugin.SoomlaControl.instance.BuyItem05();					
			break;
		case 5:	
			Plugin.SoomlaControl.instance.BuyItem06();
			break;
		}
	}

	public void button_select(int selecthero){
		Stt.selectObject = selecthero;
		imgHeroSelect.sprite = lstSprite [selecthero] ;
		soundControl.sbuttonClick();
	}

	public void loadButtonBuy(){
		text_coin_current.text = CSDL.getIPlayPref (CSDL.coin) + "";
		// Each entry needs children named Button_select, Button_buycoin and Button_buydola.
		for (int i=0; i<lstPlayer.Length; i++) {
			if (CSDL.getIPlayPref (CSDL.KEY_player + i) == 1) {
				lstPlayer [i].transform.FindChild ("Button_select").gameObject.SetActive (true);
				lstPlayer [i].transform.FindChild ("Button_buycoin").gameObject.SetActive (false);
				lstPlayer [i].transform.FindChild ("Button_buydola").gameObject.SetActive (false);
			} else {
				lstPlayer [i].transform.FindChild ("Button_select").gameObject.SetActive (false);
				lstPlayer [i].transform.FindChild ("Button_buycoin").gameObject.SetActive (true);
				lstPlayer [i].transform.FindChild ("Button_buydola").gameObject.SetActive (true);
			}
		}
	}

	public void button_play(){
		Application.LoadLevel ("MapLevel1");
	}

	public void button_exit(){
		Application.Quit ();

	}
}
