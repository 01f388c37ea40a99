// The host's part: the scenes of the build settings as plain code, and the frame loop fed from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Builds scene 0 and prints it, then runs one command per input line; Print is the loop's
	/// step, so it runs after every line, including those that continue past an error.
	/// </summary>
	public static void Main() {
		Register();
		Application.LoadLevel(0);
		Engine.EndFrame();
		Print();
		for (string line; (line = Console.ReadLine()) != null; Print()) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A line of exactly send, an object name and a method calls that method on each
			// component of the first active object with that name. It then applies queued destroys
			// and loads without running a frame. Any other line starting with send fails as an
			// unknown key.
			if (words.Length == 3 && words[0] == "send") {
				var target = GameObject.Find(words[1]);
				if (target == null) { Console.WriteLine("unknown object " + words[1]); continue; }
				target.SendMessage(words[2]);
				Engine.EndFrame();
				continue;
			}
			// A leading number repeats the frame: 5 RightArrow Space runs five frames holding both
			// keys, and 0 Z runs none. A line without a number, even an empty one, runs one frame.
			bool counted = int.TryParse(words.FirstOrDefault(), out int frames);
			var keys = counted ? words[1..] : words;
			// Names must match KeyCode names exactly, and one bad name stops the whole line before
			// any frame runs.
			var unknown = keys.FirstOrDefault(k => !Enum.GetNames<KeyCode>().Contains(k));
			if (unknown != null) { Console.WriteLine("unknown key " + unknown); continue; }
			for (int i = 0; i < (counted ? frames : 1); i++) Engine.Frame(keys.Select(Enum.Parse<KeyCode>).ToArray());
		}
	}

	/// <summary>
	/// Prints one line per active object in creation order; TrimEnd removes only the blanks that
	/// missing parts leave at the end.
	/// </summary>
	static void Print() {
		Console.WriteLine("scene " + Application.loadedLevel);
		foreach (var o in Engine.objects.Where(o => o.activeSelf)) {
			var angles = o.transform.rotation.eulerAngles;
			var anim = o.GetComponent<Animator>();
			var bools = anim?.bools.Where(b => b.Value).Select(b => b.Key);
			Console.WriteLine($"  {o.name} {o.transform.position} y {angles.y:0.#} z {angles.z:0.#} {o.GetComponent<Text>()?.text} {anim?.state} {string.Join(" ", bools ?? [])}".TrimEnd());
		}
	}

	/// <summary>
	/// Index 0 is the menu, 1 to 4 use the same phase builder, 5 is lost and 6 is won; EndFrame
	/// sets loadedLevel before calling a builder, which Phase checks.
	/// </summary>
	public static void Register() => Engine.scenes = new Action[] { Menu, Phase, Phase, Phase, Phase, Lost, Won };

	static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", int layer = 0, Transform parent = null) {
		var o = new GameObject(name) { tag = tag, layer = layer };
		// The parent is set first, so x and y become offsets from it.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y);
		return o;
	}

	/// <summary>
	/// Every call adds another collider, so nested Box calls give an object two, and GetComponent
	/// finds the first.
	/// </summary>
	static GameObject Box(GameObject o, float width, float height, bool trigger = false) {
		var box = o.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return o;
	}

	static void Keepers() {
		Make("musica").AddComponent<musica>();
		Make("GM").AddComponent<GM>();
	}

	static void Menu() {
		var fade = Make("Fade");
		fade.AddComponent<fadeImage>().anim = fade.AddComponent<Animator>();
		Make("Menu").AddComponent<Menu>();
		Make("Start").AddComponent<startButton>();
		Keepers();
	}

	static void Phase() {
		Keepers();
		var gm = GM.Instance;
		// The ground spans x −20 to 80, with its top at y 0.
		Box(Make("Ground", 30, -0.5f, "chao", 10), 100, 1);
		var restart = Make("Restart");
		restart.AddComponent<restartScene>().gm = gm;
		restart.SetActive(false);
		var vida = Make("Vida", 0, 6).AddComponent<Text>();
		vida.text = ": 3";

		// A 1 by 2 box centred at y 1 stands exactly on the ground.
		var player = Box(Make("Player", 0, 1, "Player", 8), 1, 2);
		player.AddComponent<Rigidbody2D>().gravityScale = 5;
		var p = player.AddComponent<Player>();
		(p.anim, p.gm, p.vidaText, p.restartButton) = (player.AddComponent<Animator>(), gm, vida, restart);
		Make("braço", -0.3f, 0.6f, parent: player.transform).AddComponent<braço>();
		var bow = Make("Bow", -0.5f, 0.5f, parent: player.transform);
		bow.AddComponent<Bow>();
		// A solid 1 by 0.3 collider, then a 1.6 by 0.1 trigger; like the arrow and caixa, it is an
		// inactive template.
		var stuck = Box(Box(Make("fakeArrow", tag: "chao"), 1, 0.3f), 1.6f, 0.1f, true);
		stuck.AddComponent<fakeArrow>();
		stuck.SetActive(false);
		var arrow = Box(Make("arrow", tag: "arrow"), 0.5f, 0.1f);
		arrow.AddComponent<Arrow>().arrow = stuck;
		arrow.SetActive(false);
		var shoot = bow.AddComponent<shoot>();
		(shoot.arrow, shoot.fakeArrow) = (arrow, Make("BowArrow", parent: bow.transform));

		Box(Make("Wall", 6, 3, "gruda"), 1, 4);
		var box = Box(Make("caixa", tag: "chao"), 1, 1);
		box.SetActive(false);
		Box(Make("caixaCorda", 10, 3.5f), 1, 1).AddComponent<caixaCorda>().caixa = box;
		var enemy = Box(Make("Enemy", 14, 0.5f, "enemy"), 1, 1);
		enemy.AddComponent<Enemy>().anim = enemy.AddComponent<Animator>();
		var spike = Box(Box(Make("Espinho", 20, 3), 1, 1), 0.5f, 0.5f, true);
		var espinho = spike.AddComponent<Espinho>();
		(espinho.anim, espinho.player) = (spike.AddComponent<Animator>(), p);
		Box(Make("Navio1", -8, 0.5f, "navio", 9), 2, 1).AddComponent<Navio>();
		Box(Make("Navio2", -12, 0.5f, "navio", 9), 2, 1).AddComponent<Navio>();
		Box(Make("Goal", 38, 2), 1, 4, true).AddComponent<GameController>().gm = gm;
		if (Application.loadedLevel == 1) {
			var end = Box(Make("endBoat", 34, 1), 1, 2, true).AddComponent<endBoat>();
			(end.restartButton, end.text) = (restart, Make("EndText", 0, 5));
			end.text.AddComponent<Text>().text = "The boat made it first";
			end.text.SetActive(false);
		}
		var camera = Make("Camera").AddComponent<CameraMove>();
		(camera.target, camera.offsetX, camera.offsetY) = (player.transform, 4, 2);
		camera.transform.position = new Vector3(0, 0, -10);
	}

	static void Lost() => Make("Restart").AddComponent<restartScene>().gm = GM.Instance;

	static void Won() => Make("Won").AddComponent<Text>().text = "You won";
}
