// The start: plays the engine's part for the scripts in src/. It holds the three scenes, loads the
// first, plays frames and turns the commands typed on standard input into the engine's input and
// physics messages (README.md lists them).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Game {
	const float Step = 0.05f;

	public static void Main() {
		Begin();
		for (string line; (line = Console.ReadLine()) != null; )
			Run(line);
	}

	/// <summary>Empties the scene and loads the title scene: one frame loads it, the next draws it.</summary>
	public static void Begin() {
		Application.levels["Title"] = Title;
		Application.levels["LeUsine"] = Factory;
		Application.levels["GameOver"] = GameOver;
		GameObject.live.Clear();
		Application.LoadLevel("Title");
		Frame(null);
		Frame(null);
	}

	public static void Run(string line) {
		var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		var command = words.FirstOrDefault();
		var name = string.Join(" ", words.Skip(1));
		var target = GameObject.Find(name);
		float x, y;
		int n;
		if (command == "show" && words.Length == 1)
			Show();
		else if (command == "wait" && words.Length == 2 && float.TryParse(name, out x) && x >= 0)
			for (int i = (int)Math.Round(x / Step); i > 0; i--)
				Frame(null);
		else if (command == "click" && words.Length == 1)
			Press(null);
		else if (command == "click" && target != null)
			Press(() => { target.SendMessage("OnMouseDown"); target.SendMessage("OnMouseUp"); });
		else if (command == "gui" && words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y)) {
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Press(null);
		} else if (command == "drag" && words.Length > 2 && int.TryParse(words.Last(), out n))
			Drag(string.Join(" ", words.Skip(1).Take(words.Length - 2)), n);
		else
			Console.WriteLine("Unknown command, object or number: " + line);
	}

	/// <summary>
	/// Presses on the item, drags it over the n-th cat on the belt (1 nearest the verifier), lets
	/// the item touch the cat and releases it.
	/// </summary>
	static void Drag(string name, int n) {
		var item = GameObject.Find(name);
		var verifier = GameObject.Find("Verifier");
		var cats = OnBelt().Where(c => c.transform.position.x > verifier.transform.position.x).OrderBy(c => c.transform.position.x).ToList();
		if (item == null || n < 1 || n > cats.Count) {
			Console.WriteLine("No item " + name + " or no cat " + n + " on the belt");
			return;
		}
		Press(() => {
			item.SendMessage("OnMouseDown");
			Input.mousePosition = Camera.main.WorldToScreenPoint(cats[n - 1].transform.position);
			item.SendMessage("OnMouseDrag");
			Console.WriteLine(name + " dragged to " + item.transform.position);
			item.SendMessage("OnTriggerEnter2D", cats[n - 1].GetComponent<Collider2D>());
			item.SendMessage("OnMouseUp");
		});
	}

	static void Press(Action input) {
		Input.down = true;
		Frame(input);
	}

	/// <summary>
	/// One frame: after the input, each cat on the belt gets the belt's OnCollisionStay2D and moves
	/// by its velocity; a cat that crosses the verifier is sent to it with OnTriggerExit2D.
	/// </summary>
	static void Frame(Action input) {
		Engine.Frame(Step, () => {
			if (input != null)
				input();
			var belt = GameObject.Find("ConveyorBelt");
			var verifier = GameObject.Find("Verifier");
			foreach (var cat in OnBelt()) {
				var from = cat.transform.position;
				belt.SendMessage("OnCollisionStay2D", new Collision2D { rigidbody = cat.rigidbody2D });
				cat.transform.position = from + new Vector3(cat.rigidbody2D.velocity.x * Step, cat.rigidbody2D.velocity.y * Step, 0);
				if (from.x > verifier.transform.position.x && cat.transform.position.x <= verifier.transform.position.x)
					verifier.SendMessage("OnTriggerExit2D", cat.GetComponent<Collider2D>());
			}
		});
	}

	static List<GameObject> OnBelt() {
		return GameObject.live.Where(o => o.tag == "Cat" && !o.rigidbody2D.isKinematic).ToList();
	}

	static void Show() {
		foreach (var o in GameObject.live) {
			var renderer = o.GetComponent<SpriteRenderer>();
			var text = o.GetComponent<GUIText>();
			Console.WriteLine(Path(o.transform) + " at " + o.transform.position
				+ (renderer == null ? "" : " sprite " + (renderer.sprite ?? (object)"none") + " colour " + renderer.color)
				+ (text == null ? "" : " text " + text.text));
		}
		GUI.drawn.ForEach(Console.WriteLine);
	}

	static string Path(Transform t) {
		return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
	}

	static GameObject Make(string name, GameObject parent, float x, float y) {
		var o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	static void Title() {
		Make("Start", null, 0, 0).AddComponent<StartButton>();
		var properties = Make("GameProperties", null, 0, 0);
		properties.AddComponent<GamePropertiesScript>();
		Make("MainMenu", null, 0, 0).AddComponent<MainMenu>().GameProperties = properties;
	}

	/// <summary>
	/// The belt runs from the spawner at x 6 to the verifier at x -6; the palette lies below it, the
	/// templates above.
	/// </summary>
	static void Factory() {
		var camera = Make("MainCamera", null, 0, 0);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var belt = Make("ConveyorBelt", null, 0, -2);
		belt.AddComponent<ConveyorBeltMovement>();
		var spawner = Make("CatSpawner", null, 6, -1.5f).AddComponent<CatSpawner>();
		spawner.ConveyorBelt = belt;
		spawner.Cat = Cat("Cat", null, 0);
		Engine.Remove(spawner.Cat);
		var list = Make("CatList", null, -3, 3).AddComponent<CatTemplateList>();
		list.TemplateCat1 = Cat("TemplateCat1", list.gameObject, 2);
		list.TemplateCat2 = Cat("TemplateCat2", list.gameObject, 0);
		list.TemplateCat3 = Cat("TemplateCat3", list.gameObject, -2);
		foreach (var template in new[] { list.TemplateCat1, list.TemplateCat2, list.TemplateCat3 })
			template.AddComponent<TemplateSpawner>();
		list.CoverMaAss = Make("CoverMaAss", list.gameObject, 1, 0);
		list.CoverMaAss.AddComponent<SpriteRenderer>();
		var lights = Make("LifeLight", null, 6, 3).AddComponent<LightHandler>();
		lights.LightTop = Child("LightTop", lights.gameObject, 1);
		lights.LightMiddle = Child("LightMiddle", lights.gameObject, 0);
		lights.LightBottom = Child("LightBottom", lights.gameObject, -1);
		var verifier = Make("Verifier", null, -6, -1.5f);
		verifier.AddComponent<AudioSource>();
		verifier.AddComponent<Collider2D>();
		var trigger = verifier.AddComponent<VerifierTrigger>();
		trigger.CatList = list.gameObject;
		trigger.LifeLight = lights.gameObject;
		trigger.audioCatPass = new AudioClip { name = "CatPass" };
		trigger.audioCatNotPass = new AudioClip { name = "CatNotPass" };
		var timer = Make("GUI Timer", Make("GUI", null, 0, 4.5f), 0, 0);
		timer.AddComponent<GUIText>();
		timer.AddComponent<Timer>().ConveyorBelt = belt;
		var music = Make("Music", null, 0, 0);
		music.AddComponent<AudioSource>().clip = new AudioClip { name = "Music" };
		music.AddComponent<PlayMusic>();
		float x = -6;
		foreach (var accessory in "SirHat:HeadWear SirMonocles:EyeWear SirMoustache:LipWear SirBowTie:NeckWear SkrillexGlasses:EyeWear SkrillexHair:HeadWear CuteHair:HeadWear CuteSkirt:WaistWear".Split(' ')) {
			var nameAndSlot = accessory.Split(':');
			Item(nameAndSlot[0], nameAndSlot[1], (Sprite)Resources.Load(nameAndSlot[0], typeof(Sprite)), x++);
		}
		foreach (var colour in new[] { "Blue", "Brown", "Tiger", "White" })
			Item(colour, "Palette", new Sprite { name = colour + "Palette" }, x++);
		Make("Droppable", null, x, -4).AddComponent<DroppableItem>();
	}

	/// <summary>A cat as the prefab and the templates have it: kinematic, tagged "Cat", with five empty slots.</summary>
	static GameObject Cat(string name, GameObject parent, float x) {
		var cat = Make(name, parent, x, 0);
		cat.tag = "Cat";
		cat.AddComponent<SpriteRenderer>().sprite = (Sprite)Resources.Load("CatWhite", typeof(Sprite));
		cat.AddComponent<Rigidbody2D>().isKinematic = true;
		cat.AddComponent<Collider2D>();
		var slots = cat.AddComponent<OnMouseClick>();
		slots.HeadWear = Child("HeadWear", cat, 0);
		slots.EyeWear = Child("EyeWear", cat, 0);
		slots.LipWear = Child("LipWear", cat, 0);
		slots.NeckWear = Child("NeckWear", cat, 0);
		slots.WaistWear = Child("WaistWear", cat, 0);
		return cat;
	}

	/// <summary>A child with a SpriteRenderer: a life light or a cat's slot.</summary>
	static GameObject Child(string name, GameObject parent, float y) {
		var o = Make(name, parent, 0, y);
		o.AddComponent<SpriteRenderer>();
		return o;
	}

	static void Item(string name, string type, Sprite sprite, float x) {
		var item = Make(name, null, x, -4);
		item.AddComponent<SpriteRenderer>().sprite = sprite;
		item.AddComponent<Collider2D>();
		item.AddComponent<AudioSource>();
		var click = item.AddComponent<MenuItemClick>();
		click.Type = type;
		click.AudioSnap = new AudioClip { name = "Snap" };
	}

	static void GameOver() {
		var gameOver = Make("GameOver", null, 0, 0);
		gameOver.AddComponent<GUIText>();
		gameOver.AddComponent<GameOverScript>();
	}
}
