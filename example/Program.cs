// The start: the engine's part for the level "game". It builds the level from the real scripts of src/ on the
// stand-in of stubs/UnityEngine, runs its frames, passes on typed keys and clicks, and prints every object.
using System;
using UnityEngine;

public static class Program {
	public static void Main () {
		// Must be set before Load. Without a builder, Load only clears the objects and the level
		// stays empty.
		Host.levelBuilder = Build;
		Host.Load("game");
		// Each line is one command. Main returns only when the input runs out.
		for (string line; (line = Console.ReadLine()) != null;) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				// A blank line splits into an empty array, so words[0] throws
				// IndexOutOfRangeException. That, a missing argument or a bad number goes to the
				// catch below and prints the usage line.
				switch (words[0]) {
					case "run":
						// Each frame is 0.02 s, so "run 50" plays one second. Objects are printed
						// once, after the last frame.
						for (int i = int.Parse(words[1]); i > 0; i--) Host.Frame(0.02f);
						Print();
						break;
					// Press only queues the key, which counts as down during the next frame, so it
					// acts on the next "run". Any other key goes to default.
					case "key" when words[1] == "space": Input.Press(KeyCode.Space); break;
					case "click":
						Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
						Input.Press(KeyCode.Mouse0);
						break;
					// Stand-ins for the game's events, which its missing parts would trigger.
					case "health": player.health = int.Parse(words[1]); break;
					case "shield": shieldPosition.transisitionState = int.Parse(words[1]); break;
					case "indicator" when words[1] == "on" || words[1] == "off":
						// When no object has a powerIndicatorItem, the null-conditional skips the
						// assignment and the command does nothing.
						UnityEngine.Object.FindObjectOfType<powerIndicatorItem>()?.renderer.enabled = words[1] == "on";
						break;
					// AddMenu places its buttons through Camera.main, so without a camera this
					// case fails and the usage line is printed.
					case "menu" when Camera.main != null: AddMenu(); break;
					default: throw new FormatException();
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("commands: run N | key space | click X Y | health H | shield S | indicator on|off | menu");
			}
		}
	}

	// The level as its scene would hold it, with the values a designer would set in the inspector.
	public static void Build (string level) {
		// This runs on every load, including a load that a script asks for, so it shows the saved
		// values at that moment. A key never set reads as 0.
		Console.WriteLine("level " + level + ": score " + PlayerPrefs.GetFloat("score") + ", bestScore " + PlayerPrefs.GetFloat("bestScore"));
		if (level != "game") return;
		Camera camera = new GameObject("camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		// With size 20 and 600 by 800 pixels, the half width is 20 * 600 / 800 = 15, so the camera
		// sees x from -15 to 15 and y from -20 to 20.
		camera.orthographicSize = 20;
		camera.pixelWidth = 600;
		camera.pixelHeight = 800;
		new GameObject("speed").AddComponent<staticSpeed>();
		GameObject hero = Make("player", 0, -12, -5);
		hero.AddComponent<player>();
		Make("score", -10, 17, -5).AddComponent<TextMesh>().gameObject.AddComponent<scoreDisplayer>().incrementSpeed = 100;
		Make("tree 1", -12, 5, 0).AddComponent<treeTranslate>();
		Make("tree 2", 12, 15, 0).AddComponent<treeTranslate>();
		Make("boulder", 3, -100, -17).AddComponent<NewBoudergenerate2>();
		Make("wall", -14, 0, 1).AddComponent<scrollWAll>();
		Make("shuriken right", 12, 10, -5).AddComponent<shurikenEnemy>();
		Make("shuriken left", -12, 10, -5).AddComponent<shurikenEnemy>();
		verticalMovementEnemy enemy = Make("enemy", 0, 5, -5).AddComponent<verticalMovementEnemy>();
		enemy.moveMentSpeed = -10;
		enemy.runAnimationTextureSpeed = 5;
		// The art is a blank placeholder.
		enemy.runTextures = new[] { new Texture { name = "run 0" }, new Texture { name = "run 1" }, new Texture { name = "run 2" } };
		shieldPosition shield = Make("shield", 0, -12, -6).AddComponent<shieldPosition>();
		shield.target = hero.transform;
		shield.speed = 5;
		GameObject indicator = Make("indicator", 10, -15, -5), background = Make("indicator background", 10, -15, -4);
		powerIndicatorItem power = indicator.AddComponent<powerIndicatorItem>();
		// This is the renderer's own material object, so changes made through power.mat show up in
		// Print.
		power.mat = indicator.GetComponent<Renderer>().material;
		power.backGround = background.transform;
		power.backGroundRender = background.GetComponent<MeshRenderer>();
		power.backGroundRender2 = Make("indicator glow", 10, -15, -3).GetComponent<MeshRenderer>();
		power.target = new Vector3(1, 1, 1);
		power.speed = 5;
	}

	// A drawn object.
	static GameObject Make (string name, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		// Without a renderer, the host never checks whether the object is in view, so it never
		// gets OnBecameInvisible.
		o.AddComponent<MeshRenderer>();
		return o;
	}

	public static void AddMenu () {
		gameEndMenu menu = new GameObject("menu").AddComponent<gameEndMenu>();
		menu.bestScoreTxtMesh = Make("best", 0, 6, -5).AddComponent<TextMesh>();
		menu.currentScoreTxtMesh = Make("height", 0, 3, -5).AddComponent<TextMesh>();
		string[] buttons = { "play", "Menu", "leader" };
		for (int i = 0; i < 3; i++) {
			// Pixel x 150, 300 and 450 map to (2 * x / 600 - 1) * 15 = -7.5, 0 and 7.5, and pixel
			// y 300 maps to (2 * 300 / 800 - 1) * 20 = -5.
			Vector3 pixel = new Vector3(150 * i + 150, 300, 0), place = Camera.main.ScreenPointToRay(pixel).origin;
			// A click's ray meets a 4 by 2 box when it lands within 2 in x and within 1 in y of
			// the button's centre.
			Make(buttons[i], place.x, place.y, 0).AddComponent<BoxCollider>().size = new Vector3(4, 2, 1);
			Console.WriteLine(buttons[i] + " button at screen " + pixel.x + " " + pixel.y);
		}
	}

	static void Print () {
		foreach (GameObject o in Host.objects) {
			Transform t = o.transform;
			// C#'s % keeps the sign, so an angle of -370 prints as -10.
			string line = o.name + "  position " + Show(t.position) + "  scale " + Show(t.localScale) + "  z angle " + t.eulerAngles.z % 360;
			TextMesh text = o.GetComponent<TextMesh>();
			if (text != null) line += "  text \"" + text.text + "\"";
			Renderer renderer = o.GetComponent<Renderer>();
			if (renderer != null) {
				Material mat = renderer.material;
				line += "  renderer " + (renderer.enabled ? "on" : "off") + "  _MainTex offset " + Show(mat.GetTextureOffset("_MainTex"))
					+ " scale " + Show(mat.GetTextureScale("_MainTex")) + (mat.mainTexture != null ? "  texture " + mat.mainTexture.name : "");
			}
			Console.WriteLine(line);
		}
		// Frame loads a requested level at its end, so this shows the level a script asked for
		// during the last frame.
		Console.WriteLine("level: " + Application.loadedLevelName);
	}

	static string Show (Vector3 v) { return $"({v.x:0.##}, {v.y:0.##}, {v.z:0.##})"; }
	static string Show (Vector2 v) { return $"({v.x:0.##}, {v.y:0.##})"; }
}
