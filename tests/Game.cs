using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in is one static engine, as Unity is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	static readonly float[] columns = { -1.5f, -0.5f, 0.5f, 1.5f };

	// A first run: cleared PlayerPrefs, time running, the menu loaded and started.
	public static void Open()
	{
		Host.Setup();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Engine.LoadScene("GameStart");
		Engine.Frame();
	}

	public static string Do(params string[] commands)
	{
		StringWriter output = new StringWriter();
		foreach (string command in commands) Host.Command(command, output);
		return output.ToString();
	}

	// From the menu through the hero screen to MapLevel1, before a run.
	public static void OpenMap()
	{
		Open();
		Do("press UIMainLevel button_StartGame", "wait 0.04", "press UISelectPlayer button_play", "wait 0.04");
	}

	// A run at level 1, with the spawner stopped unless spawning is asked for.
	public static void Play(bool spawning = false)
	{
		Do("press UIGamePlay button_play");
		if (!spawning) Find<OppsControl>("GeneralScripts").stopOpps();
		Do("wait 0.02");
	}

	public static void StartRun(bool spawning = false)
	{
		OpenMap();
		Play(spawning);
	}

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	public static GameObject Hero(int column) => GameObject.Find("heroset" + Stt.selectObject).transform.FindChild("player" + column).gameObject;

	public static GameObject Spawn(string prefab, int column, float y)
	{
		GameObject spawned = (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + prefab), new Vector3(columns[column - 1], y), Quaternion.identity);
		Engine.Frame();
		return spawned;
	}

	public static GameObject[] Tagged(params string[] tags) => tags.SelectMany(GameObject.FindGameObjectsWithTag).ToArray();

	public static float Column(int column) => columns[column - 1];
}
