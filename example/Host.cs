// The host's part, which Unity plays for the game: builds the scenes in code, turns typed lines into input,
// runs one frame a line and prints the state after each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	public static void Main()
	{
		Load(0);
		Console.WriteLine(State());
		string line;
		while ((line = Console.ReadLine()) != null) Console.WriteLine(Frame(line));
	}

	static GameObject Make(string name, Rect? collider = null)
	{
		var g = new GameObject(name);
		if (collider != null) g.AddComponent<Collider>().screenRect = collider.Value;
		return g;
	}

	// Destroys every object not kept, builds scene 0 (splash), 1 (main menu) or 2 (a mission), then runs Awake and Start.
	public static void Load(int scene)
	{
		foreach (var g in GameObject.all.ToArray()) if (!g.kept) Object.Destroy(g);
		int old = GameObject.all.Count;
		Application.loadedLevel = scene;
		GUI.drawn.Clear();
		if (scene == 0)
		{
			Make("UICamera").AddComponent<Camera>();
			Make("Branding").AddComponent<Branding>();
			Make("logo_btn", new Rect(0, 0, 200, 100));
			Make("add_btn", new Rect(824, 0, 200, 100));
			Make("playButton", new Rect(412, 334, 200, 100)).AddComponent<playbutton>();
		}
		if (scene == 1 && !GameObject.Find("menuManager")) Make("menuManager").AddComponent<menuManager>();
		if (scene == 2)
		{
			Make("GUIs");
			Make("pauseButton").AddComponent<GUITexture>().pixelInset = new Rect(964, 708, 60, 60);
			var player = Make("player");
			player.AddComponent<PlayerController>();
			player.AddComponent<WeaponController>();
			Make("GameManager").AddComponent<GameManager>();
			Make("missionManager").AddComponent<missionManager>();
			Make("GameUI").AddComponent<GameUI>().Logo = new Texture2D { name = "Logo", width = 256, height = 128 };
		}
		var made = GameObject.all.Skip(old).ToList();
		Send(made, "Awake");
		Send(made, "Start");
	}

	static void Send(IEnumerable<GameObject> objects, string message)
	{
		foreach (var c in objects.SelectMany(g => g.components).ToList())
			if (c) c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, null);
	}

	// One frame: click X Y | touch X Y began|ended | key Escape | press LABEL | win | lose | load N | an empty line.
	public static string Frame(string line)
	{
		var w = line.Split(' ');
		Input.mouseDown = false;
		Input.key = KeyCode.None;
		Input.touches.Clear();
		GUI.pressed = null;
		GUI.drawn.Clear();
		switch (w[0])
		{
			case "click": Input.mousePosition = At(w); Input.mouseDown = true; break;
			case "touch": Input.touches.Add(new Touch(At(w), w[3] == "began" ? TouchPhase.Began : TouchPhase.Ended)); break;
			case "key": Input.key = Enum.Parse<KeyCode>(w[1]); break;
			case "press": GUI.pressed = line.Substring(6); break;
			case "win": missionManager.win = true; break; // the mission's goal is met
			case "lose": ((GameUI)Object.FindObjectOfType(typeof(GameUI))).Mode = 1; break;
			case "load": Application.LoadLevel(int.Parse(w[1])); break; // the main menu's mission choice
		}
		// NGUI's part: a click that hits a button's object sends it OnClick.
		if (Input.mouseDown && Physics.Raycast(new Ray(Input.mousePosition), out var hit)) Send(new[] { hit.transform.gameObject }, "OnClick");
		var live = GameObject.all.ToList();
		Send(live, "Update");
		Send(live, "OnGUI");
		if (Application.levelToLoad is int next)
		{
			Application.levelToLoad = null;
			Load(next);
		}
		return State();
	}

	static Vector3 At(string[] w) => new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);

	static string State()
	{
		var ui = (GameUI)Object.FindObjectOfType(typeof(GameUI));
		var player = (PlayerController)Object.FindObjectOfType(typeof(PlayerController));
		var menu = (menuManager)Object.FindObjectOfType(typeof(menuManager));
		return "scene " + Application.loadedLevel + (ui ? $" Mode {ui.Mode} timeScale {Time.timeScale} Active {player.Active} level {PlayerPrefs.GetInt("level")} mission {menu?.currentSelectedMission} drew {string.Join(",", GUI.drawn)}" : "");
	}
}
