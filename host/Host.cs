// The start: does the engine's part for the scripts in src/. It builds the three scenes and the
// assets in code on the engine stand-in, loads GameStart, then runs one command a line from
// standard input until the input ends or the game quits:
//   press OBJECT METHOD [NUMBER] | toggle OBJECT | touch X Y | release | key escape | wait SECONDS | screen
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static readonly float[] columns = { -1.5f, -0.5f, 0.5f, 1.5f };
	static readonly Dictionary<string, Action> toggles = new Dictionary<string, Action>();

	public static void Main()
	{
		Setup();
		Engine.LoadScene("GameStart");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line, Console.Out);
	}

	public static void Setup()
	{
		if (Engine.assets.Count > 0) return;
		Engine.AddScene("GameStart", GameStart);
		Engine.AddScene("SelectLevel", SelectLevel);
		Engine.AddScene("MapLevel1", MapLevel1);
		Engine.Build(Assets);
	}

	public static void Command(string line, TextWriter output)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		bool aimed = w.FirstOrDefault() == "press" || w.FirstOrDefault() == "toggle";
		GameObject target = aimed ? GameObject.Find(w[1]) : null;
		if (aimed && target == null)
		{
			output.WriteLine("no active object " + w[1]);
			return;
		}
		switch (w.FirstOrDefault())
		{
			case "press": target.SendMessage(w[2], w.Length > 3 ? int.Parse(w[3]) : null); break;
			case "toggle":
				Toggle toggle = target.GetComponent<Toggle>();
				toggle.isOn = !toggle.isOn;
				toggles[w[1]]();
				break;
			case "touch": Engine.TouchDown(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
			case "release": Engine.TouchUp(); break;
			case "key": Engine.KeyDown(Enum.Parse<KeyCode>(w[1], true)); break;
			case "wait": Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
			case "screen": Screen(output); break;
			case null: break;
			default: output.WriteLine("unknown command: " + line); break;
		}
	}

	static void Screen(TextWriter output)
	{
		output.WriteLine("scene " + Engine.scene);
		foreach (GameObject go in Engine.objects.Where(Shown))
		{
			Text text = go.GetComponent<Text>();
			Toggle toggle = go.GetComponent<Toggle>();
			Image image = go.GetComponent<Image>();
			string shows = text ? text.text : toggle ? (toggle.isOn ? "on" : "off") : image && image.sprite ? image.sprite.name : "";
			if (shows != "") output.WriteLine((go.transform.parent ? go.transform.parent.gameObject.name + "/" : "") + go.name + ": " + shows);
			foreach (AudioSource audio in go.GetComponents<AudioSource>().Where(a => a.isPlaying && a.loop))
				output.WriteLine("playing " + audio.clip.name + " at volume " + audio.volume);
		}
		foreach (var tag in Engine.objects.Where(o => o.activeInHierarchy && o.tag != "Untagged" && o.tag != "MainCamera").GroupBy(o => o.tag))
			output.WriteLine(tag.Key + " x" + tag.Count());
	}

	// A panel that UIPanelShow has closed would be animated out of view; the stand-in has no clips, so it is left out.
	static bool Shown(GameObject go)
	{
		for (Transform t = go.transform; t; t = t.parent)
			if (t.GetComponent<UIPanelShow>() && !t.GetComponent<Animator>().GetBool("open")) return false;
		return go.activeInHierarchy;
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "", bool active = true)
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		label.gameObject.SetActive(active);
		return label;
	}

	static GameObject Panel(string name, GameObject parent, bool open)
	{
		GameObject panel = Obj(name, parent);
		panel.AddComponent<UIPanelShow>();
		panel.AddComponent<Animator>().SetBool("open", open);
		panel.SetActive(open);
		return panel;
	}

	static GameObject Body(string name, string tag, float width, float height, bool trigger)
	{
		GameObject go = Obj(name, null, 0, 0, tag);
		go.AddComponent<Animator>();
		go.AddComponent<Rigidbody2D>();
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return go;
	}

	static void Assets()
	{
		Engine.AddAsset("Prefabs/PSBum", Obj("PSBum"));
		GameObject gun = Body("guncollect", "guncollect", 0.6f, 0.6f, true);
		gun.AddComponent<GunCollect>();
		Engine.AddAsset("Prefabs/guncollect", gun);
		foreach (string shot in new[] { "shoot_thuong", "shoot_laze", "shoot_lua", "shoot_lienthanh" })
			Engine.AddAsset("Prefabs/" + shot, Body(shot, shot, 0.3f, shot == "shoot_laze" || shot == "shoot_lua" ? 20 : 0.5f, true));
		string[] kinds = { "L1", "L2", "L3", "M1", "M2", "M3", "X1", "X2", "X3" };
		for (int i = 0; i < kinds.Length; i++)
		{
			GameObject opp = Body(kinds[i], kinds[i][1] == '2' ? "opp_L2" : "opps", 0.8f, 0.8f, false);
			opp.AddComponent<OppObject>().hp = 50 * (i + 1);
			Engine.AddAsset("Prefabs/" + kinds[i], opp);
		}
		GameObject bomb = Body("bomb", "bomb", 0.6f, 0.6f, true);
		bomb.AddComponent<BombObject>();
		Engine.AddAsset("Prefabs/bomb", bomb);
		for (int i = 1; i <= 3; i++)
			Engine.AddAsset("Sprites/bg/map" + i, new Sprite { name = "map" + i, size = new Vector2(6, 10) });
		foreach (string clip in ("01click 02-shoot4 03-shoot1 06_shootlaze 07_shootfire 04-skill-ice 05_levelcomplete 08-explosion "
			+ "09HumanDie 10_CollectItem 11_itemGunCollect 12_itemArmor 14-dievoice music_game_menu music_loop_gameplay").Split(' '))
			Engine.AddAsset("Sounds/" + clip, new AudioClip { name = clip });
	}

	static void GameStart()
	{
		GameObject ui = Obj("UIMainLevel");
		UIMainLevel main = ui.AddComponent<UIMainLevel>();
		main.panel_option = Panel("panel_option", ui, false);
		main.toggle_sound = Obj("toggle_sound", main.panel_option).AddComponent<Toggle>();
		main.toggle_music = Obj("toggle_music", main.panel_option).AddComponent<Toggle>();
		toggles["toggle_sound"] = main.toggle_soundChange;
		toggles["toggle_music"] = main.toggle_musicChange;
	}

	static void SelectLevel()
	{
		SoundControl sound = Obj("SoundControl").AddComponent<SoundControl>();
		GameObject ui = Obj("UISelectPlayer");
		UISelectPlayer select = ui.AddComponent<UISelectPlayer>();
		ui.AddComponent<Plugin.SoomlaControl>();
		select.soundControl = sound;
		select.text_coin_current = Label("text_coin_current", ui);
		select.imgHeroSelect = Obj("imgHeroSelect", ui).AddComponent<Image>();
		for (int i = 0; i < 6; i++)
		{
			select.lstSprite[i] = new Sprite { name = "hero" + i };
			select.lstPlayer[i] = Obj("hero" + i, ui);
			Label("Button_select", select.lstPlayer[i], "SELECT");
			Label("Button_buycoin", select.lstPlayer[i], "5000 COINS");
			Label("Button_buydola", select.lstPlayer[i], "BUY");
		}
	}

	static void MapLevel1()
	{
		Obj("Main Camera", null, 0, 0, "MainCamera").AddComponent<Camera>();
		SoundControl sound = Obj("SoundControl").AddComponent<SoundControl>();

		GameObject scripts = Obj("GeneralScripts");
		GeneralScripts general = scripts.AddComponent<GeneralScripts>();
		OppsControl opps = scripts.AddComponent<OppsControl>();
		scripts.AddComponent<AdmobControl>();

		GameObject controls = Obj("PlayerControl");
		PlayerControl player = controls.AddComponent<PlayerControl>();
		player.generalScripts = general;
		player.soundControl = sound;
		player.lstPlayerSelect = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			player.lstPlayerSelect[i] = Obj("heroset" + i, controls, 0, -4);
			for (int c = 0; c < 4; c++)
			{
				GameObject hero = Obj("player" + (c + 1), player.lstPlayerSelect[i], columns[c], 0, "myplayer");
				hero.AddComponent<Animator>();
				hero.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1);
			}
		}

		GameObject ui = Obj("UIGamePlay");
		UIGamePlay play = ui.AddComponent<UIGamePlay>();
		ui.AddComponent<Plugin.GameServiceController>();
		ui.AddComponent<FacebookControl>();
		play.playControl = player;
		play.soundcontrol = sound;
		play.btnpause = Label("btnpause", ui, "PAUSE").gameObject;
		play.group_playgame = Panel("group_playgame", ui, true);
		Label("btnplay", play.group_playgame, "PLAY");
		play.group_pausegame = Panel("group_pausegame", ui, false);
		play.group_losegame = Panel("group_losegame", ui, false);
		play.lblscore_main = Label("lblscore_main", ui);
		play.lbllevel_name = Label("lbllevel_name", ui);
		play.lblmain_levelname = Panel("lblmain_levelname", ui, false).AddComponent<Text>();
		play.lblmain_collectitem = Panel("lblmain_collectitem", ui, false).AddComponent<Text>();
		play.lbltextlevel_pause = Label("lbltextlevel_pause", play.group_pausegame);
		play.lblscore_current_gameover = Label("lblscore_current_gameover", play.group_losegame, "", false);
		play.lblscore_best_gameover = Label("lblscore_best_gameover", play.group_losegame, "", false);
		foreach (string kind in new[] { "L1", "L2", "L3", "M1", "M2", "M3", "X1", "X2", "X3" })
			typeof(UIGamePlay).GetField("lbl" + kind).SetValue(play, Label("lbl" + kind, play.group_losegame));

		general.g_playcontrol = controls;
		general.playercontrol = player;
		general.uiGamePlay = play;
		general.soundcontrol = sound;
		general.lstBGtile = new SpriteRenderer[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject tile = Obj("bgtile" + i, null, 0, 10 * i);
			general.lstBGtile[i] = tile.AddComponent<SpriteRenderer>();
			tile.AddComponent<BGTileMove>();
		}
		for (int c = 0; c < 4; c++)
		{
			general.lstx2damg[c] = Obj("x2_" + (c + 1), null, columns[c], -2.5f, "x2");
			general.lstlifearmor[c] = Obj("armor_" + (c + 1), null, columns[c], -5, "armor");
			opps.lstSpawn[c] = Obj("spawn" + (c + 1), null, columns[c], 5.5f).transform;
		}
	}
}
