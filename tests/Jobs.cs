/*
 * Drives whole player journeys through the text commands that Game.Do sends to the host (press,
 * toggle, touch, release, wait, key, screen), then checks the results in three places: PlayerPrefs
 * read through CSDL, static run state in Stt and Engine, and the text that the screen command
 * prints. Billing.Store, Leaderboards, Ads and Console are static, so the tests that rely on them
 * clear them, count from a baseline, or restore them in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/jobs.md, driven through the scenes that host/ builds.
public class Jobs
{
	static int Pref(string key) => CSDL.getIPlayPref(key);

	[Fact]
	public void FirstRunWritesDefaultsOnceAndLaterStartsKeepThem()
	{
		Game.Open();
		// The defaults in key order are coin 0, score 0, xu 10, sound 1, music 1 and level 1, and
		// only hero 0 is owned after a first run.
		Assert.Equal(new[] { 0, 0, 10, 1, 1, 1 }, new[] { CSDL.coin, CSDL.score, CSDL.xu, CSDL.sound, CSDL.music, CSDL.level }.Select(Pref));
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, Enumerable.Range(0, 6).Select(i => Pref(CSDL.KEY_player + i)));
		// Progress is written before the menu loads again, so a start that rewrote the defaults
		// would reset coin to 0 and hero 4 to unowned, and the two asserts below would fail.
		CSDL.setIPlayPref(CSDL.coin, 7000);
		CSDL.setIPlayPref(CSDL.KEY_player + 4, 1);
		Engine.LoadScene("GameStart");
		Assert.Equal(7000, Pref(CSDL.coin));
		Assert.Equal(1, Pref(CSDL.KEY_player + 4));
	}

	[Fact]
	public void MenuOpensTheHeroScreenAndEscapeQuits()
	{
		Game.Open();
		Game.Do("press UIMainLevel button_StartGame", "wait 0.04");
		Assert.Equal("SelectLevel", Engine.scene);
		Engine.LoadScene("GameStart");
		Game.Do("key escape", "wait 0.02");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void OptionsSaveSoundAndMusicThatSoundControlPlaysAt()
	{
		Game.Open();
		// Sound is switched off and the panel closed. The menu is then reloaded to show that the
		// saved 0 comes back as an unticked toggle.
		Game.Do("press UIMainLevel button_OptionGame", "toggle toggle_sound", "press panel_option hidePanel");
		Assert.Equal(0, Pref(CSDL.sound));
		Engine.LoadScene("GameStart");
		Assert.Contains("toggle_sound: off", Game.Do("press UIMainLevel button_OptionGame", "screen"));
		string screen = Game.Do("press UIMainLevel button_StartGame", "wait 0.04", "screen");
		// SoundControl carries several AudioSources, so the click is picked by its clip name. With
		// sound off the click still plays, but at volume 0, while the menu music stays at 0.5.
		AudioSource click = GameObject.Find("SoundControl").GetComponents<AudioSource>().First(a => a.clip.name == "01click");
		Assert.True(click.isPlaying);
		Assert.Equal(0, click.volume);
		Assert.Contains("playing music_game_menu at volume 0.5", screen);
		Engine.LoadScene("GameStart");
		// Sound is still off from above, so switching music off changes only the music line, to
		// volume 0.
		Game.Do("press UIMainLevel button_OptionGame", "toggle toggle_music");
		Assert.Contains("toggle_music: off", Game.Do("screen"));
		Assert.Contains("playing music_game_menu at volume 0", Game.Do("press UIMainLevel button_StartGame", "wait 0.04", "screen"));
	}

	[Fact]
	public void HeroScreenShowsCoinsAndOwnershipAndTheChosenHeroPlays()
	{
		Game.Open();
		CSDL.setIPlayPref(CSDL.coin, 1234);
		// Coins are set after Open so the hero screen shows 1234. Selecting hero 3, which isn't
		// owned, shows both of its buy buttons, while the owned hero 0 offers only select.
		string screen = Game.Do("press UIMainLevel button_StartGame", "wait 0.04", "press UISelectPlayer button_select 3", "screen");
		Assert.Contains("text_coin_current: 1234", screen);
		Assert.Contains("hero0/Button_select", screen);
		Assert.DoesNotContain("hero0/Button_buycoin", screen);
		Assert.Contains("hero3/Button_buycoin", screen);
		Assert.Contains("hero3/Button_buydola", screen);
		Assert.DoesNotContain("hero3/Button_select", screen);
		Assert.Contains("imgHeroSelect: hero3", screen);
		Game.Do("press UISelectPlayer button_play", "wait 0.04");
		Assert.True(GameObject.Find("heroset3"));
		Assert.False(GameObject.Find("heroset0"));
	}

	[Fact]
	public void BuyingAHeroWithCoinsTakesFiveThousand()
	{
		Game.Open();
		// 4999 is one short of the 5000 price, so nothing changes. With 5001 the purchase leaves
		// 5001 − 5000 = 1 coin and hero 2 owned, and the screen updates at once.
		CSDL.setIPlayPref(CSDL.coin, 4999);
		Game.Do("press UIMainLevel button_StartGame", "wait 0.04", "press UISelectPlayer button_buyHeroCoin 2");
		Assert.Equal(4999, Pref(CSDL.coin));
		Assert.Equal(0, Pref(CSDL.KEY_player + 2));
		CSDL.setIPlayPref(CSDL.coin, 5001);
		string screen = Game.Do("press UISelectPlayer button_buyHeroCoin 2", "screen");
		Assert.Equal(1, Pref(CSDL.coin));
		Assert.Equal(1, Pref(CSDL.KEY_player + 2));
		Assert.Contains("text_coin_current: 1", screen);
		Assert.Contains("hero2/Button_select", screen);
	}

	[Fact]
	public void BuyingAHeroWithMoneyUnlocksItOnlyWhenTheStorePays()
	{
		Game.Open();
		Game.Do("press UIMainLevel button_StartGame", "wait 0.04", "press UISelectPlayer button_buyHeroDola 4");
		Assert.Equal(0, Pref(CSDL.KEY_player + 4));
		// The paid flag is set only around the second press and cleared in finally, so later tests
		// get a store that refuses payment.
		Billing.Store.paid = true;
		try { Game.Do("press UISelectPlayer button_buyHeroDola 4"); }
		finally { Billing.Store.paid = false; }
		Assert.Equal(1, Pref(CSDL.KEY_player + 4));
		Assert.Contains("hero4/Button_select", Game.Do("screen"));
	}

	[Fact]
	public void HeroScreenPlaysOrQuits()
	{
		Game.OpenMap();
		Assert.Equal("MapLevel1", Engine.scene);
		Engine.LoadScene("SelectLevel");
		Game.Do("press UISelectPlayer button_exit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ARunStartsAtLevelOneWithZombiesFallingInTheMiddleColumns()
	{
		// Spawning stays on here. After 2.3 s exactly two falling objects exist, both in the two
		// middle columns that level 1 uses.
		Game.StartRun(spawning: true);
		string screen = Game.Do("wait 0.1", "screen");
		Assert.Equal(1, Stt.level);
		Assert.Contains("lblscore_main: 0", screen);
		Assert.Contains("lblmain_levelname: LEVEL 1", screen);
		Assert.Contains("playing music_loop_gameplay at volume 0.5", screen);
		Assert.Contains("myplayer x2", screen);
		Assert.True(Game.Hero(2).activeSelf && Game.Hero(3).activeSelf);
		Game.Do("wait 2.3");
		GameObject[] falling = Game.Tagged("opps", "opp_L2", "bomb");
		Assert.Equal(2, falling.Length);
		Assert.All(falling, f => Assert.Contains(f.transform.position.x, new[] { Game.Column(2), Game.Column(3) }));
		Assert.All(falling, f => Assert.True(f.transform.position.y < 5.5f));
		// A background tile moved to y −9.99 is at +9.99 after one more frame, checked to three
		// decimals.
		SpriteRenderer tile = Game.Find<SpriteRenderer>("bgtile0");
		Assert.StartsWith("map", tile.sprite.name);
		Assert.True(tile.transform.position.y < 0);
		tile.transform.position = new Vector3(0, -9.99f, 0);
		Game.Do("wait 0.02");
		Assert.Equal(9.99f, tile.transform.position.y, 3);
	}

	[Fact]
	public void ATouchRaisesItsColumnsHeroWhichFiresUntilTheFingerLifts()
	{
		// In these tests touch x 0.6 maps to hero 3 and 0.4 to hero 2. The raised hero sits at
		// local y 1 and keeps firing, with at least 3 shots in 0.5 s at column 3's x. Release
		// drops the hero to 0, and the shot count stops growing.
		Game.StartRun();
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		Game.Do("touch 0.6 0.3", "wait 0.04");
		Assert.Equal(1, Game.Hero(3).transform.localPosition.y);
		Assert.NotEqual(camera.y, GameObject.Find("Main Camera").transform.position.y);
		Game.Do("wait 0.5");
		GameObject[] shots = Game.Tagged("shoot_thuong");
		Assert.True(shots.Length >= 3);
		Assert.All(shots, s => Assert.Equal(Game.Column(3), s.transform.position.x));
		Game.Do("release", "wait 0.5");
		Assert.Equal(0, Game.Hero(3).transform.localPosition.y);
		Assert.Equal(shots.Length, Game.Tagged("shoot_thuong").Length);
	}

	[Fact]
	public void AKillPaysCoinsAndCountsItsKindAndTheQuotaRaisesTheLevel()
	{
		Game.StartRun();
		// Stt.l1 is read first and checked as killed + 1, so the check holds whatever count the
		// run starts with.
		int killed = Stt.l1;
		Game.Spawn("L1", 2, 3);
		// Hero 2 kills the L1 in its column, which pays 6 coins. The finger is never lifted, so
		// the hero also fires at the second L1 below.
		Game.Do("touch 0.4 0.3", "wait 0.3");
		Assert.Equal(6, Stt.currentCoin);
		Assert.Equal(killed + 1, Stt.l1);
		Assert.Contains("lblscore_main: 6", Game.Do("screen"));
		// Setting the kill count one below the quota makes the next kill reach it. The level
		// becomes 2 and the quota 70, column 1's hero appears and column 4's stays hidden.
		Stt.opp_number = Stt.opp_max_win - 1;
		Game.Spawn("L1", 2, 3);
		Game.Do("wait 0.3");
		Assert.Equal(2, Stt.level);
		Assert.Equal(70, Stt.opp_max_win);
		Assert.True(Game.Hero(1).activeSelf);
		Assert.False(Game.Hero(4).activeSelf);
	}

	[Fact]
	public void AShotPickupDropsToTheHeroAndChangesTheWeaponElseItVanishes()
	{
		Game.StartRun();
		GameObject pickup = Game.Spawn("guncollect", 2, 2);
		// Animator value tt = 3 chooses pickup code 3, which gives weapon 4. The touch comes after
		// a second of falling.
		pickup.GetComponent<Animator>().SetInteger("tt", 3);
		Game.Do("wait 1", "touch 0.4 0.3", "wait 0.5", "release");
		Assert.False(pickup);
		Assert.Equal(4, Stt.category_gun);
		Assert.Contains("lblmain_collectitem: FIRE BIRD SWORD", Game.Do("screen"));
		// A pickup that nobody collects in column 3 still exists 2.9 s after it spawns and is gone
		// by 3.1 s.
		GameObject missed = Game.Spawn("guncollect", 3, 2);
		Game.Do("wait 2.9");
		Assert.True(missed);
		Game.Do("wait 0.2");
		Assert.False(missed);
	}

	[Fact]
	public void PowerUpButtonsWorkOnlyInARun()
	{
		Game.OpenMap();
		// Before Play no run is on, so none of the four power-up buttons changes armor, freeze or
		// damage.
		Game.Do("press UIGamePlay button_armor", "press UIGamePlay button_damgx2", "press UIGamePlay button_ice", "press UIGamePlay button_fire");
		Assert.False(Stt.lifearmor || Stt.bdongbang);
		Assert.Equal(1, Stt.damage);
		Game.Play();
		Game.Do("press UIGamePlay button_armor");
		// A loss with armor on keeps the run going and uses the armor up.
		Assert.True(GameObject.Find("armor_2") && GameObject.Find("armor_3"));
		Game.Do("press GeneralScripts OnLose");
		Assert.True(Stt.bgamerun);
		Assert.False(Stt.lifearmor);
		Game.Spawn("L2", 3, 3);
		Game.Do("press UIGamePlay button_fire", "wait 0.02");
		Assert.Empty(Game.Tagged("opps", "opp_L2"));
		// Damage reads 2 right after the second press, 20 s after the first, and is back to 1 10.1
		// s later.
		Game.Do("press UIGamePlay button_damgx2", "wait 20", "press UIGamePlay button_damgx2");
		Assert.Equal(2, Stt.damage);
		Game.Do("wait 10.1");
		Assert.Equal(1, Stt.damage);
	}

	[Fact]
	public void AShotBombEndsTheRunOnlyAfterHalfASecondElseItBlowsUpByItself()
	{
		Game.StartRun();
		// An unshot bomb is there at 3.7 s and gone by 3.9 s. A bomb under fire for 0.2 s leaves
		// the run on, but firing again 0.4 s later for 0.2 s ends it.
		GameObject unshot = Game.Spawn("bomb", 3, 2);
		Game.Do("wait 3.7");
		Assert.True(unshot);
		Game.Do("wait 0.2");
		Assert.False(unshot);
		Game.Spawn("bomb", 2, 2);
		Game.Do("touch 0.4 0.3", "wait 0.2", "release");
		Assert.True(Stt.bgamerun);
		Game.Do("wait 0.4", "touch 0.4 0.3", "wait 0.2");
		Assert.False(Stt.bgamerun);
	}

	[Fact]
	public void LosingClearsTheFieldAndShowsKillsAndScoreAndSavesAndPostsTheBestAndShowsAnAd()
	{
		Game.StartRun(spawning: true);
		Leaderboards.Service.best.Clear();
		int ads = Ads.Interstitial.shown;
		// Prefs were cleared, so 257 beats the stored best of 0. It is saved as both best score
		// and coins (0 + 257) and posted. The L1 at y −2.5 ends the run within 0.6 s.
		Stt.currentCoin = 257;
		Game.Spawn("L2", 3, 4);
		Game.Spawn("L1", 2, -2.5f);
		Game.Do("wait 0.6");
		Assert.False(Stt.bgamerun);
		Assert.False(Game.Find<OppsControl>("GeneralScripts").IsInvoking("spawnOpp"));
		Assert.Empty(Game.Tagged("opps", "opp_L2", "bomb", "myplayer"));
		string screen = Game.Do("wait 1.5", "screen");
		Assert.Contains("lblscore_current_gameover: Score current: 257", screen);
		Assert.Contains("lblscore_best_gameover: Score best: 257", screen);
		Assert.Contains("lblL1:  x" + Stt.l1, screen);
		Assert.Equal(257, Pref(CSDL.score));
		Assert.Equal(257, Pref(CSDL.coin));
		Assert.Equal(257, Leaderboards.Service.best[com.evtetor.herosattackzombies.leaderboard_heros_attack_zombies]);
		Assert.Equal(ads + 1, Ads.Interstitial.shown);
	}

	[Fact]
	public void PauseFreezesTimeAndTheRunReloadsOrQuits()
	{
		Game.StartRun(spawning: true);
		// Time is at 0 during the 3 s pause, so nothing falls even with spawning on. A second
		// pause press resumes.
		Assert.Contains("lbltextlevel_pause: LEVEL 1", Game.Do("press UIGamePlay button_pause", "wait 3", "screen"));
		Assert.Equal(0, Time.timeScale);
		Assert.Empty(Game.Tagged("opps", "opp_L2", "bomb"));
		Game.Do("press UIGamePlay button_pause");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("group_playgame/btnplay: PLAY", Game.Do("press UIGamePlay button_pause", "press UIGamePlay button_reload", "wait 0.04", "screen"));
		Assert.Equal(1, Time.timeScale);
		Game.Do("key escape", "wait 0.02");
		Assert.Equal("SelectLevel", Engine.scene);
		Engine.LoadScene("MapLevel1");
		Game.Do("press UIGamePlay button_quit", "wait 0.02");
		Assert.Equal("GameStart", Engine.scene);
	}

	[Fact]
	public void LeaderboardShowsTheGamesBoardAndFacebookSignsIn()
	{
		Game.StartRun();
		Leaderboards.Service.best.Clear();
		Leaderboards.Service.Post(com.evtetor.herosattackzombies.leaderboard_heros_attack_zombies, 42);
		// The leaderboard prints to Console, so its output is captured here and the previous
		// writer is restored even if a press throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { Game.Do("press UIGamePlay ButtonLeaderboard", "press UIGamePlay ButtonShareFacebook"); }
		finally { Console.SetOut(console); }
		Assert.Contains("leaderboard LEADERBOARD_ID_PLACEHOLDER: 42", output.ToString());
		Assert.True(FacebookControl.instance.isLoggedIn);
	}
}
