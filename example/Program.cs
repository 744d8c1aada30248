// Example player: plays Unity's part for the scripts in src/. It builds each scene's objects in code,
// runs the frame loop, reads one input command a line and prints what GUI drew.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player {

	public static bool standalone;	// started on a game, so Esc quits
	/// <summary>
	/// Behaviours that have already been sent Start. Load empties it so that the new scene's
	/// behaviours are started again.
	/// </summary>
	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	static void Main(string[] args) {
		string scene = args.Length > 0 ? args[0] : "Launcher";
		standalone = scene != "Launcher";
		Load(scene);
		string line;
		// The loop ends when a script has called Quit or when standard input runs out.
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	public static void Load(string scene) {
		GameObject.scene.Clear();
		started.Clear();
		// A pending level request is cleared here; otherwise Frame would load the scene again
		// after every frame.
		Application.levelToLoad = null;
		GameObject cam = Add("Main Camera");
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		if (scene == "Launcher")
		{
			cam.AddComponent<LauncherMenu>();
		}
		else if (scene == "Game01")
		{
			G01TileManager tiles = Add("GameLogicObject").AddComponent<G01TileManager>();
			tiles.standalone = standalone;
			// The template is never added to the scene, so it gets no messages and is only copied
			// by Instantiate.
			tiles.tileTemplate = new GameObject("Tile");
			tiles.tileTemplate.AddComponent<G01TileBehaviour>();
			tiles.tileTemplate.AddComponent<AudioSource>();
			tiles.tileTemplate.AddComponent<BoxCollider>();
		}
		else if (scene == "Game02")
		{
			G02ShipBehaviour ship = Add("Ship").AddComponent<G02ShipBehaviour>();
			ship.bulletTemplate = new GameObject("Bullet");
			ship.shipSpeedMod = 10;
			ship.maxSpeedX = 5;
			ship.maxSpeedY = 5;
			G02GameManager game = Add("GameManager").AddComponent<G02GameManager>();
			game.enemyTemplate = new GameObject("Enemy");
			game.enemyTemplate.AddComponent<G02EnemyBehaviour>();
		}
		else if (scene == "Game04")
		{
			G04GameManager game = cam.AddComponent<G04GameManager>();
			game.standalone = standalone;
			game.dropObject1 = new GameObject("Block");
			game.dropObject1.AddComponent<G04BlockBehaviour>();
			Add("Platform").AddComponent<Rigidbody>();
		}
		else
		{
			// Main does not catch this, so an unknown scene name given as an argument ends the
			// program.
			throw new ArgumentException("no scene " + scene);
		}
	}

	static GameObject Add(string name) {
		GameObject g = new GameObject(name);
		GameObject.scene.Add(g);
		return g;
	}

	// Reads one input line, runs its frames and prints what GUI drew in the last of them.
	public static void Command(string line) {
		// An empty line leaves no words[0]; that error, like a bad number or key name, falls to
		// the catch below.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		try
		{
			switch (words[0])
			{
			case "click":
				// The click lasts one frame, because Frame clears mouseDown; the position stays
				// until the next click.
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				Input.mouseDown = true;
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(words[1]);
				break;
			case "axis":
				// Unlike keys and clicks, an axis value is not reset between frames; it holds
				// until another axis command sets it.
				Input.axes[words[1]] = float.Parse(words[2]);
				break;
			case "wait":
				frames = int.Parse(words[1]);
				break;
			case "look":
				foreach (GameObject g in GameObject.scene)
				{
					Console.WriteLine(g.name + " at " + g.transform.position + " turned " + g.transform.rotation.eulerAngles);
				}
				// Look prints positions without running a frame.
				return;
			default:
				throw new FormatException();
			}
		}
		catch (Exception)
		{
			Console.WriteLine("can't read: " + line);
			return;
		}
		for (int i = 0; i < frames && !Application.quit; i++)
		{
			Frame();
		}
		// Frame empties drawn before OnGUI, so this prints only the last frame's GUI; "wait 0"
		// reprints the previous one.
		GUI.drawn.ForEach(Console.WriteLine);
	}

	public static void Frame() {
		List<MonoBehaviour> fresh;
		// HashSet.Add is false for behaviours already started, so only new ones pass. The loop
		// repeats because a Start can instantiate objects that must also start before Update.
		while ((fresh = Behaviours().Where(started.Add).ToList()).Count > 0)
		{
			fresh.ForEach(b => Send(b, "Start"));
		}
		if (Input.mouseDown)
		{
			// With the camera at (0, 0) and 60 pixels a unit, "click 148 48" maps to world point
			// (-4.2, -4.2).
			Vector3 p = GameObject.Find("Main Camera").GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
			GameObject hit = GameObject.scene.Find(g => g.GetComponent<BoxCollider>()
					&& Math.Abs(p.x - g.transform.position.x) <= g.transform.localScale.x / 2
					&& Math.Abs(p.y - g.transform.position.y) <= g.transform.localScale.y / 2);
			if (hit)
			{
				// The components are copied into a list first, so a handler that adds components
				// does not break the iteration.
				hit.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnMouseDown"));
			}
		}
		foreach (MonoBehaviour b in Behaviours())
		{
			Send(b, "Update");
		}
		GUI.drawn.Clear();
		foreach (MonoBehaviour b in Behaviours())
		{
			Send(b, "OnGUI");
		}
		Input.mouseDown = false;
		Input.key = null;
		if (Application.levelToLoad != null)
		{
			// The new scene replaces the old one only after the whole frame has run on the old
			// objects.
			Load(Application.levelToLoad);
		}
	}

	// The behaviours of the objects still live when they are reached.
	static IEnumerable<MonoBehaviour> Behaviours() {
		return GameObject.scene.ToList().Where(g => g).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
	}

	// Unity's messages are private methods, called by name.
	static void Send(MonoBehaviour b, string message) {
		// Behaviours without the method are skipped.
		b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
	}
}
