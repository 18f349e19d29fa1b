// The start: does the engine's part and no more. It builds a scene in code from the game's real
// scripts, calls their Start, then runs one frame for each line of typed input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// hovered is the object the pointer was over in the last frame, pressed the one it was over
	/// when the button went down; Load clears both so no mouse event reaches an object of an
	/// earlier scene.
	/// </summary>
	static GameObject hovered, pressed;

	public static void Main(string[] args)
	{
		// Any argument exactly "android" picks Android; quitting is reset so a later Main in the
		// same process, as each test runs, reads input again.
		Application.platform = args.Contains("android") ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Application.quitting = false;
		// An unknown or missing scene name prints the usage and ends without reading any input.
		if (args.Length == 0 || !Load(args[0]))
		{
			Console.WriteLine("usage: dotnet run --project example -- menu|teamselect|GamePlay|oneball [android]");
			return;
		}
		string line;
		// Each line runs at most one frame, except wait; reading stops at end of input or once a
		// script calls Application.Quit.
		while (!Application.quitting && (line = Console.ReadLine()) != null)
			Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}

	static bool Load(string scene)
	{
		// Scene names are matched case-sensitively; names passed to Application.LoadLevel by the
		// scripts come through here as well, from Frame.
		Action build = scene switch { "menu" => Menu, "teamselect" => TeamSelect, "GamePlay" => GamePlay, "oneball" => OneBall, _ => null };
		if (build == null) return false;
		// The old objects are dropped first, so GameObject.Find, Camera.main and the raycast see
		// only the new scene.
		GameObject.scene.Clear();
		hovered = pressed = null;
		build();
		// Start goes only to objects active once the whole scene is built, so an object that
		// starts inactive, such as a closed panel, never gets Start; the snapshot keeps objects
		// that a Start creates out of this loop.
		foreach (var g in GameObject.scene.Where(g => g.active).ToList())
			g.SendMessage("Start");
		return true;
	}

	static void Run(string[] words)
	{
		if (words.Length == 0) return;
		switch (words[0])
		{
			case "wait":
				// wait N runs N frames with no input; at deltaTime 0.02 that is N/50 seconds, so
				// wait 50 is one second of game time.
				for (int n = int.Parse(words[1]); n > 0; n--) Frame();
				return;
			// show prints first and then still runs a frame, like every command that breaks out of
			// the switch.
			case "show":
				Show();
				break;
			case "back":
				Input.keyUp = KeyCode.Escape;
				break;
			case "touch":
				// A touch line sets exactly one touch, its phase read case-insensitively; the
				// mouse position and buttons stay as they were.
				Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(words[1], true), position = new Vector2(float.Parse(words[2]), float.Parse(words[3])) } };
				break;
			case "move": case "down": case "drag": case "up":
				// The four words differ only in the flags: down sets buttonDown and button, drag
				// only button, up only buttonUp, move none.
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				Input.buttonDown = words[0] == "down";
				Input.button = words[0] == "down" || words[0] == "drag";
				Input.buttonUp = words[0] == "up";
				break;
			default:
				// An unknown command prints the help and runs no frame.
				Console.WriteLine("input lines: move|down|drag|up X Y, touch began|ended X Y, back, wait N, show");
				return;
		}
		Frame();
	}

	/// <summary>One frame as the engine runs it: mouse events, Update, the physics step, time, then a scene asked for.</summary>
	static void Frame()
	{
		// Enter and exit are sent before Update, so scripts already see this frame's hover state
		// in Update.
		var under = Under();
		if (under != hovered)
		{
			hovered?.SendMessage("OnMouseExit");
			under?.SendMessage("OnMouseEnter");
			hovered = under;
		}
		// OnMouseUp goes to the object pressed, even if the pointer has since moved off it.
		if (Input.buttonDown) pressed = hovered;
		if (Input.buttonUp)
		{
			pressed?.SendMessage("OnMouseUp");
			pressed = null;
		}
		// The snapshot lets Update add objects without breaking the loop; active is read at each
		// object's turn, so one deactivated earlier in this loop gets no Update.
		foreach (var g in GameObject.scene.ToList())
			if (g.active) g.SendMessage("Update");
		// Physics runs after Update, so a force added in Update moves its body in the same frame.
		Physics.Simulate(Time.deltaTime);
		Time.time += Time.deltaTime;
		// Input lasts one frame, so wait frames see none; mousePosition is kept.
		Input.buttonDown = Input.button = Input.buttonUp = false;
		Input.touches = new Touch[0];
		Input.keyUp = KeyCode.None;
		// The request is taken and cleared before loading, so a Start in the new scene may ask for
		// another scene, which then loads at the end of the next frame.
		var level = Application.levelToLoad;
		Application.levelToLoad = null;
		if (level != null) Load(level);
	}

	/// <summary>The object under the cursor: a GUITexture area first, else the nearest collider.</summary>
	static GameObject Under()
	{
		// LastOrDefault makes the most recently added object win where GUITexture areas overlap.
		var gui = GameObject.scene.LastOrDefault(g => g.active && g.GetComponent<GUITexture>()?.HitTest(new Vector2(Input.mousePosition.x, Input.mousePosition.y)) == true);
		// The menu scenes have no camera, so there only GUITextures can be under the pointer.
		if (gui != null || Camera.main == null) return gui;
		var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Pixel (400, 300) is the screen centre and gives a ray straight along +z from the camera.
		return Physics.Raycast(ray.origin, ray.direction, out RaycastHit hit) ? hit.collider.gameObject : null;
	}

	static void Show()
	{
		// Inactive objects are printed too; the tests pick lines by the "name active=" prefix.
		foreach (var g in GameObject.scene)
		{
			var line = $"{g.name} active={g.active} position={g.transform.position}";
			if (g.rigidbody != null) line += $" velocity={g.rigidbody.velocity} kinematic={g.rigidbody.isKinematic}";
			var gui = g.GetComponent<GUITexture>();
			if (gui != null) line += $" texture={gui.texture?.name} area={gui.pixelInset}";
			var audio = g.GetComponent<AudioSource>();
			if (audio != null && audio.isPlaying) line += $" playing={audio.clip.name}";
			if (g.animation != null) line += $" playing={string.Join(",", g.animation.lengths.Keys.Where(g.animation.IsPlaying))}";
			Console.WriteLine(line);
		}
	}

	static Texture2D[] Textures(params string[] names) => names.Select(n => new Texture2D { name = n }).ToArray();
	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// Rect.Contains makes the hit area run from (x, y) up to but not including (x + width, y +
	/// height).
	/// </summary>
	static GUITexture Gui(GameObject g, float x, float y, float width, float height)
	{
		var gui = g.AddComponent<GUITexture>();
		gui.pixelInset = new Rect(x, y, width, height);
		return gui;
	}

	static void Menu()
	{
		var music = new GameObject("music");
		music.AddComponent<AudioSource>().clip = Clip("menu_music");
		music.AddComponent<musicplay>();
		var loading = new GameObject("loading") { active = false };
		var score = new GameObject("ScorePanel") { active = false };
		var credit = new GameObject("CreditPanel") { active = false };
		// Buttons stack down by 60 per enum value: value 0 spans y 500 to 550, value 2 spans 380
		// to 430.
		foreach (Btn type in Enum.GetValues<Btn>())
		{
			var button = new GameObject(type.ToString());
			button.AddComponent<AudioSource>();
			var script = button.AddComponent<menubtns>();
			script.BtnType = type;
			script.level_guitexture = Gui(button, 300, 500 - 60 * (int)type, 200, 50);
			// Index 0 is the normal picture and 1 the highlighted one.
			script.level_tex2d = Textures(type + "_normal", type + "_highlighted");
			script.level_guitexture.texture = script.level_tex2d[0];
			script.click_BtnSound = Clip("click");
			script.gameobject = type switch { Btn.Play => loading, Btn.Score => score, Btn.Credit => credit, Btn.Speaker or Btn.sound => music, _ => null };
		}
	}

	static void TeamSelect()
	{
		var flags = Textures(Enumerable.Range(0, 6).Select(i => "flag_" + i).ToArray());
		var menu = new GameObject("selectionmenu");
		// Each side is a child of selectionmenu, so it is found as "selectionmenu/player"; its out
		// and in clips last 0.5 s, 25 frames each.
		GUITexture Side(string name, float x)
		{
			var side = new GameObject(name, menu.transform);
			side.AddComponent<Animation>().lengths = new Dictionary<string, float> { [name + "_out"] = 0.5f, [name + "_in"] = 0.5f };
			return Gui(side, x, 250, 200, 100);
		}
		var player = Side("player", 100);
		var opponent = Side("opponent", 500);
		var flag = new GameObject("flag").AddComponent<playerflag>();
		flag.flag_guitexture = Gui(flag.gameObject, 350, 500, 100, 60);
		flag.flages_texture2d = flags;
		foreach (click_state type in Enum.GetValues<click_state>())
		{
			var arrow = new GameObject(type.ToString());
			arrow.AddComponent<AudioSource>();
			var script = arrow.AddComponent<TeamSelectButton>();
			script.BtnType = type;
			// Enum values below op_up go left at x 150, the others right at 550; even values sit
			// at y 400, odd ones at 150.
			Gui(arrow, type < click_state.op_up ? 150 : 550, (int)type % 2 == 0 ? 400 : 150, 100, 50);
			script.playerflages_guitexture = player;
			script.oppontflages_guitexture = opponent;
			script.flages_texture2d = flags;
			script.click_BtnSound = Clip("click");
			script.swipeSound = Clip("swipe");
		}
	}

	/// <summary>A camera and a backdrop box: its front face stands at z 10 up to y 30, its top runs from z 10 far back.</summary>
	static void Court()
	{
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 40, -60);
		// Centre (0, -10, 510) and size (400, 80, 1000) give y -50 to 30 and z 10 to 1010.
		Box("court", new Vector3(0, -10, 510), new Vector3(400, 80, 1000));
	}

	static GameObject Box(string name, Vector3 position, Vector3 size)
	{
		var box = new GameObject(name);
		box.transform.position = position;
		box.AddComponent<Collider>().size = size;
		return box;
	}

	static GameObject Ball(string name, float x)
	{
		// Each ball is a 2 by 2 by 2 box centred at y 10, z 0, just in front of the court's face
		// at z 10.
		var ball = Box(name, new Vector3(x, 10, 0), new Vector3(2, 2, 2));
		ball.AddComponent<Rigidbody>();
		return ball;
	}

	static void GamePlay()
	{
		Court();
		new GameObject("clock").AddComponent<TimeController>();
		var game = new GameObject("controller").AddComponent<throwAllBall>();
		game.power = 20;
		game.speed = 10;
		game.basketballObject1 = Ball("Basketball_1", -8);
		game.basketballObject2 = Ball("Basketball_2", -4);
		game.basketballObject3 = Ball("Basketball_3", 0);
		game.basketballObject4 = Ball("Basketball_4", 4);
		game.basketballObject5 = Ball("Basketball_5", 8);
	}

	static void OneBall()
	{
		Court();
		var ball = Ball("Basketball_2", 0);
		new GameObject("touch").AddComponent<touchonfootball>();
		var thrower = new GameObject("thrower").AddComponent<throwball>();
		thrower.power = 20;
		thrower.speed = 10;
		thrower.basketballObject = ball;
	}
}
