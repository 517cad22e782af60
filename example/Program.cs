// Unity's part, and no more: builds the game's scene in code, as the editor would hold it, runs its frames through the
// stand-in in stubs/UnityEngine and prints what each script does. With http_proxy set to a port on this machine, it
// first starts the cross-promotion server's stand-in there.
using System;
using UnityEngine;

static class Program {
	static void Main() {
		string proxy = Environment.GetEnvironmentVariable("http_proxy");
		using (IDisposable server = proxy == null ? null : CrossPromServer.Start(new Uri(proxy).Port))
			Play();
	}

	static void Play() {
		Console.WriteLine("== XML node paths ==");
		XMLNode root = new XMLNode();
		XMLNodeList weapons = new XMLNodeList();
		root["weapons"] = weapons;
		foreach (string name in new[] { "katana", "shuriken", "bo" }) {
			XMLNode weapon = new XMLNode();
			weapon["name"] = name;
			Console.WriteLine("Push " + name + ": count " + weapons.Push(weapon));
		}
		Console.WriteLine("weapons>1>name = " + root.GetValue("weapons>1>name"));
		Console.WriteLine("weapons>0 has name " + root.GetNode("weapons>0")["name"] + "; weapons holds " + root.GetNodeList("weapons").Count);
		Console.WriteLine("armour>0>name is null: " + (root.GetValue("armour>0>name") == null));
		Console.WriteLine("Pop: " + weapons.Pop()["name"] + ", count " + weapons.Count);

		Console.WriteLine("\n== Item data from XML ==");
		ItemInfo item = new ItemInfo("items/enemy");
		Console.WriteLine("items/enemy: maxSpeed " + item.maxSpeed + ", strenght " + item.strenght + ", armor " + item.armor + ", chartype " + item.chartype
			+ ", charstyle " + item.charstyle + ", leftWeapon " + item.leftWeapon + ", rightWeapon " + item.rightWeapon);

		// The resolution and camera are set before any layout, since MApplication.scaleFactor
		// divides Screen.height by Camera.main.orthographicSize. Camera.main is the first live
		// camera, so the main camera is made before anything else has one.
		Screen.SetResolution(800, 480, true);
		MBanner.width = 320;
		MBanner.height = 50;
		GameObject mainCamera = Make("Main Camera", 0, 0, null);
		mainCamera.AddComponent<Camera>().orthographicSize = 5;
		Game game = mainCamera.AddComponent<Game>();
		// The arena spans x -7.5..7.5 and y -4..4 in world units.
		game.Arena = new Rect(-7.5f, -4, 15, 8);

		GameObject player = Make("player", -3, 0, null);
		GameObject head = Make("head", -3, 1, player.transform);
		GameObject body = Make("body", -3, 0, player.transform);
		GameObject enemy = Make("enemy body", 4, 0, null);
		Rigidbody2D rigidbody = enemy.AddComponent<Rigidbody2D>();
		// 230 / 9.81 ≈ 23.45. An upward force of 230 per step, the figure the AIscript tests
		// measure at mass 1, then adds 230 / m = 9.81 per second squared in Rigidbody2D.Step. That
		// cancels gravity at a gravityScale of 1.
		rigidbody.mass = 230f / 9.81f;
		RagdollController controller = enemy.AddComponent<RagdollController>();
		controller.maxSpeed = item.maxSpeed;
		AIscript ai = enemy.AddComponent<AIscript>();
		ai.controller = controller;
		ai.body = body;
		ai.PlayersHead = head;

		GameObject button = Make("skill button", 0, 0, null);
		SpriteRenderer fill = button.AddComponent<SpriteRenderer>();
		// A centred pivot on a 64x128 rect is stored as (32, 64) pixels by the stub's
		// Sprite.Create.
		fill.sprite = Blank("fill", 64, 128);
		button.AddComponent<MButton>();
		ButtonWithTimer timer = button.AddComponent<ButtonWithTimer>();
		timer.fill = fill;

		MUIComponent pause = UI("pause", MUIComponent.AligmentType.TOP_LEFT, 0, 0);
		MUIComponent score = UI("score", MUIComponent.AligmentType.CENTER, 0, 150);
		MUIComponent jump = UI("jump", MUIComponent.AligmentType.BOTTOM_CENTER, 0, 0);
		MUIComponent fire = UI("fire", MUIComponent.AligmentType.BOTTOM_RIGHT_DEEP, 0, 0);
		timer.Initialization();

		// At a camera size of 5 and 480 px of height, one pixel is 10 / 480 world units. The 800
		// px width is then 16.67 units, centred on the camera at x 0, and the 50 px banner is 50 ×
		// 10 / 480 ≈ 1.04 units high.
		Console.WriteLine("\n== Screen-aligned UI (800x480, camera size 5: the view spans x -8.33..8.33, y -5..5; banner 320x50 px = 1.04 units high) ==");
		// This first frame calls Start on every behaviour added so far, then FixedUpdate, Update
		// and OnGUI, before any position is read.
		Engine.Frame();
		foreach (MUIComponent element in new[] { pause, score, jump, fire })
			Place(element);
		score.setAligment(MUIComponent.AligmentType.RIGHT_CENTER);
		Place(score);
		Screen.SetResolution(480, 800, true);
		// Screen.SetResolution only stores the new size, so nothing reacts to it until OnResize is
		// called by hand, and only on fire.
		fire.OnResize();
		Console.Write("in portrait, ");
		Place(fire);
		// The landscape size is restored so the later parts run at 800x480.
		Screen.SetResolution(800, 480, true);

		Console.WriteLine("\n== AI fighter (arena " + game.Arena + ", player's head at (-3, 1), max speed " + controller.maxSpeed + ") ==");
		// At a deltaTime of 0.02 this is 400 frames, reported every 25 frames: 16 reports at t =
		// 0.5 to 8.0. The Vector2 cast drops z.
		Run(8, 0.5f, t => Console.WriteLine("t={0:F1}s enemy at {1}, velocity {2} ({3:F2})", t, (Vector2)enemy.transform.position, rigidbody.velocity, rigidbody.velocity.magnitude));
		// The tests show that 0 turns clockwise, 1 turns counter-clockwise, and another value,
		// such as 7, takes either way at random.
		foreach (int direction in new[] { 0, 1, 7 }) {
			Console.Write("StartRotation(" + direction + "): ");
			ai.StartRotation(direction);
		}
		Run(1, 0.5f, t => Console.WriteLine("rotating, enemy at {0}, velocity {1} ({2:F2})", (Vector2)enemy.transform.position, rigidbody.velocity, rigidbody.velocity.magnitude));

		Console.WriteLine("\n== Recharging button ==");
		timer.PushTheButton();
		MButton mButton = button.GetComponent<MButton>();
		Action<float> report = t => Console.WriteLine("value {0:F2}, fill {1} pivot {2}, button enabled {3}", timer.value, fill.sprite.rect, fill.sprite.pivot, mButton.enable);
		Console.WriteLine("pushed: button enabled " + mButton.enable);
		// Each Run counts t from its own start. This one reports at 4 and 8 s, the paused Run at 3
		// s, and the last at 4, 8 and 12 s.
		Run(8, 4, report);
		MApplication.instance.pause = true;
		Console.Write("paused for 3 s: ");
		Run(3, 3, report);
		MApplication.instance.pause = false;
		Run(12, 4, report);

		Console.WriteLine("\n== More games ==");
		// The new object gets its Start in the next Frame. Frame then advances any coroutine it
		// starts, after Update, and waits for a WWW it has yielded.
		MoreGames moreGames = new GameObject("more games").AddComponent<MoreGames>();
		moreGames.bundleID = "com.example.ragdollfighter";
		moreGames.AppListEnable = true;
		for (int frame = 0; frame < 3; frame++)
			Engine.Frame();
		Console.WriteLine("-- drag up by 40 px");
		Engine.Frame(null, KeyCode.None, new Touch { deltaPosition = new Vector2(0, 40) });
		Console.WriteLine("-- tap on Hill Racer");
		// GUILayout.Button returns true only in a frame whose tap equals its text.
		Engine.Frame("Hill Racer");
		Console.WriteLine("-- back key");
		// Input.GetKeyDown(KeyCode.Escape) is true for this frame alone.
		Engine.Frame(null, KeyCode.Escape);
		Console.WriteLine("-- the next frame draws nothing");
		// GUI.EndFrame writes a frame's drawing only when it differs from the frame before. An
		// empty frame differs but writes nothing, so no output follows.
		Engine.Frame();
	}

	/// <summary>
	/// The stub Transform's position is a world position, and setting parent afterwards does not
	/// move it. This is why the head and body are given world coordinates.
	/// </summary>
	static GameObject Make(string name, float x, float y, Transform parent) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y);
		made.transform.parent = parent;
		return made;
	}

	static Sprite Blank(string name, int width, int height) {
		return Sprite.Create(new Texture2D(width, height) { name = name }, new Rect(0, 0, width, height), new Vector2(.5f, .5f));
	}

	static MUIComponent UI(string name, MUIComponent.AligmentType aligment, float paddingX, float paddingY) {
		GameObject made = Make(name, 0, 0, null);
		made.AddComponent<SpriteRenderer>().sprite = Blank(name, 100, 100);
		MUIComponent element = made.AddComponent<MUIComponent>();
		element.aligment = aligment;
		element.aligmentPadding = new Vector2(paddingX, paddingY);
		return element;
	}

	static void Place(MUIComponent element) {
		// width_clear is the sprite's pixels / 100 × scale, so each 100 px sprite made by UI spans
		// its centre ± 0.5 units.
		Console.WriteLine("{0} {1} padding {2}: centre ({3:F2}, {4:F2}), spans x {5:F2}..{6:F2}, y {7:F2}..{8:F2}", element.gameObject.name, element.aligment, element.aligmentPadding,
			element.x, element.y, element.x - element.width_clear / 2, element.x + element.width_clear / 2, element.y - element.height_clear / 2, element.y + element.height_clear / 2);
	}

	static void Run(float seconds, float every, Action<float> report) {
		// Rounding keeps a float quotient that lands just below a whole number, such as 399.99,
		// from losing a frame. For example, Run(8, 0.5) gives 400 frames, with a step of 25.
		int frames = (int)Math.Round(seconds / Time.deltaTime), step = (int)Math.Round(every / Time.deltaTime);
		for (int frame = 1; frame <= frames; frame++) {
			Engine.Frame();
			if (frame % step == 0)
				report(frame * Time.deltaTime);
		}
	}
}
