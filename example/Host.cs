// The example host: does Unity's part for the game's scripts. It builds the objects of each scene
// from the game's classes with the values a scene would set, registers the resources that the
// scripts load, then reads commands, one a line, and runs frames of 1/60 s.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// The one name is both this scene's key in Start and the Play button's target in Home, so the
	/// two stay in step.
	/// </summary>
	public const string LevelSelect = "LevelSelect";

	public static void Main()
	{
		// Start has to come first: it registers every scene and resource and runs the first frame,
		// which builds Home. After that, each input line is one command until input ends.
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>Registers the scenes and resources, then loads Home.</summary>
	public static void Start()
	{
		Engine.AddScene("Home", Home);
		Engine.AddScene("loading", () => new GameObject("Loading").AddComponent<DelayedLoad>());
		Engine.AddScene(LevelSelect, Select);
		// Level1 to Level30 all share the Level builder, so every level scene holds the same
		// objects.
		for (int i = 1; i <= 30; i++) Engine.AddScene("Level" + i, Level);
		Engine.AddScene("EndGame", () => Gui<HomeSimple>("Home", 430, 270));
		// The children are attached before AddResource because Prefab takes out of the scene only
		// the children the object has at that moment. The template then lives only among the
		// resources, for scripts to load.
		GameObject container = new GameObject("BtContainer");
		Child(container, "Locked");
		Child(container, "BtBase").AddComponent<Collider>().size = new Vector3(12, 18, 1);
		Child(container, "Stars").AddComponent<Renderer>();
		Child(container, "A_LevelText").AddComponent<TextMesh>();
		Child(container, "Score").AddComponent<TextMesh>();
		Engine.AddResource("BtContainer", container);
		Engine.AddResource("CFX2_Blood_Add", new GameObject("CFX2_Blood_Add"));
		for (int i = 0; i <= 3; i++) Engine.AddResource("stars_" + i, new Texture { name = "stars_" + i });
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.Android;
		// LoadLevel only records the name. The Frame after it builds Home and, in that same frame,
		// gives the new scripts their Start.
		Application.LoadLevel("Home");
		Frame();
	}

	/// <summary>Runs one command; what happens is printed to Engine.Out.</summary>
	public static void Run(string line)
	{
		// Runs of spaces count as one, so a blank line has no words and does nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// A missing count gives 1: "wait" runs one frame and "wait 5" runs five. A word that is
		// not a whole number throws and lands in the catch below.
		int Count(int i) => w.Length > i ? int.Parse(w[i]) : 1;
		// This is parsed with the invariant culture, so "1.5" reads the same on any machine. A
		// missing word throws.
		float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		// Any failure, such as a bad number, a missing word or a missing Rigidbody, prints one
		// line and ends the command. Frames already run are kept.
		try
		{
			switch (w[0])
			{
				// touch x y [n]: one touch at x,y for n frames, with phase Began on the first
				// frame and Stationary after it.
				case "touch":
					for (int i = 0; i < Count(3); i++)
					{
						Input.touches = new[] { new Touch { position = new Vector2(Number(1), Number(2)), phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary } };
						Frame();
					}
					break;
				// mouse x y [n]: the button is held for n frames, down only on the first, then one
				// more frame reports the release with mouseUp set and the button no longer held.
				case "mouse":
					Input.mousePosition = new Vector3(Number(1), Number(2), 0);
					for (int i = 0; i < Count(3); i++)
					{
						Input.mouseHeld = true;
						Input.mouseDown = i == 0;
						Frame();
					}
					Input.mouseUp = true;
					Frame();
					break;
				case "key":
					// GetKeyUp with this name is true for the next frame only.
					Input.keyUp = w[1];
					Frame();
					break;
				case "wait":
					for (int i = 0; i < Count(1); i++) Frame();
					break;
				case "platform":
					// The name must match a RuntimePlatform member exactly. No frame runs.
					Application.platform = Enum.Parse<RuntimePlatform>(w[1]);
					break;
				case "trigger":
					// trigger name phase tag: "trigger player enter Coin" sends OnTriggerEnter to
					// player with the Collider of a new object named and tagged Coin. Prefab keeps
					// that object out of the scene, so it joins neither the frame loop nor Named.
					GameObject other = Engine.Prefab(new GameObject(w[3]) { tag = w[3] });
					// A missing target prints a line from Named and nothing is sent, yet the frame
					// below still runs.
					Named(w[1])?.SendMessage("OnTrigger" + char.ToUpper(w[2][0]) + w[2].Substring(1), other.AddComponent<Collider>());
					Frame();
					break;
				case "collide":
					GameObject hit = Named(w[1]);
					// Unlike trigger, a missing object ends the command without running a frame.
					if (hit == null) break;
					Transform t = hit.transform;
					// The contact sits half the collider's depth ahead along forward, or at the
					// position if there is no collider. For player at the origin facing +z with
					// depth 2, "collide player 10" gives point (0,0,1), normal (0,0,-1) and
					// relativeVelocity (0,0,-10).
					Vector3 front = t.position + t.forward * (hit.collider == null ? 0 : hit.collider.size.z / 2);
					hit.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { point = front, normal = -t.forward } }, relativeVelocity = t.forward * -Number(2) });
					Frame();
					break;
				case "velocity":
					// No frame runs, so the new velocity is first read in the next command's
					// frames.
					Named(w[1]).rigidbody.velocity = new Vector3(Number(2), Number(3), Number(4));
					break;
				case "show":
					Show(Named(w[1]));
					break;
				default:
					Engine.Out.WriteLine("unknown command: " + w[0]);
					break;
			}
		}
		catch (Exception e)
		{
			Engine.Out.WriteLine("cannot run '" + line + "': " + e.Message);
		}
	}

	static void Frame()
	{
		// Commands set input just before Frame and it is cleared right after, so each value is
		// seen by one frame only. Commands that span several frames set it again each time.
		Engine.Frame();
		Input.touches = new Touch[0];
		Input.mouseHeld = Input.mouseDown = Input.mouseUp = false;
		Input.keyUp = null;
	}

	static GameObject Named(string name)
	{
		// This returns the first object still in the scene with exactly that name, active or not.
		// Objects taken out by Prefab are not found.
		GameObject found = Engine.Objects.FirstOrDefault(o => o.name == name);
		if (found == null) Engine.Out.WriteLine("no object named " + name);
		return found;
	}

	/// <summary>The object's active flag, pose, each component's public fields of plain values and objects, and a mesh's vertices.</summary>
	static void Show(GameObject go)
	{
		if (go == null) return;
		Engine.Out.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
		// The Transform is left out because its pose is already printed on the line above.
		foreach (Component c in go.Components.Where(c => !(c is Transform)))
		{
			// Fields holding a UnityEngine.Object print that object's name or "none". Value types
			// and strings print as text. Other fields, such as arrays, print nothing.
			string fields = string.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f =>
				typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) ? " " + f.Name + "=" + (((UnityEngine.Object)f.GetValue(c))?.name ?? "none")
				: f.FieldType.IsValueType || f.FieldType == typeof(string) ? " " + f.Name + "=" + Convert.ToString(f.GetValue(c), CultureInfo.InvariantCulture)
				: ""));
			// Reading mesh makes the filter's own copy of the shared mesh if it has none yet, so
			// showing a MeshFilter can create it.
			if (c is MeshFilter filter) fields += " vertices=" + string.Join(" ", filter.mesh.vertices);
			Engine.Out.WriteLine("  " + c.GetType().Name + ":" + fields);
		}
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		return go;
	}

	/// <summary>A screen button: a GUITexture at these pixels, with the script T.</summary>
	static T Gui<T>(string name, float x, float y, float width = 100, float height = 100, GameObject parent = null) where T : Component, new()
	{
		GameObject go = Child(parent, name);
		// The object stays at the origin, so HitTest takes this inset as plain pixels of the 960
		// by 640 screen.
		go.AddComponent<GUITexture>().pixelInset = new Rect(x, y, width, height);
		return go.AddComponent<T>();
	}

	static void Home()
	{
		BT_Play play = Gui<BT_Play>("Play", 190, 140, 100, 40);
		play.gameObject.AddComponent<ResizeGUI>();
		play.SceneToLoad = LevelSelect;
		play.ClickSound = play.gameObject.AddComponent<AudioSource>();
		Gui<RateBT>("Rate", 190, 80, 100, 40).gameObject.AddComponent<ResizeGUI>();
		ResizeGUI background = Gui<ResizeGUI>("Background", 0, 0, 480, 320);
		// At (0.5, 0.5), HitTest shifts the inset by half the screen, so the background's box
		// starts at (480, 320).
		background.transform.position = new Vector3(0.5f, 0.5f, 0);
		GUIText title = new GameObject("Title").AddComponent<GUIText>();
		FontSize size = title.gameObject.AddComponent<FontSize>();
		size._oldWidth = 480;
		size.theText = new[] { title };
	}

	static void Select()
	{
		// Tagged MainCamera so that Camera.main finds it. An orthographicSize of 25 spans 50 units
		// over the 640-pixel height.
		GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 11, -10);
		camera.AddComponent<Camera>().orthographicSize = 25;
		new GameObject("Menu").AddComponent<MenuCreator>();
		new GameObject("Panel").AddComponent<LevelBT>();
		// moin, Start and plus get only 12 by 6 boxes, 20 units apart at y -8, for raycasts to
		// hit. They carry no scripts.
		foreach ((string name, float x) in new[] { ("moin", -20f), ("Start", 0f), ("plus", 20f) })
		{
			GameObject button = new GameObject(name);
			button.transform.position = new Vector3(x, -8, 0);
			button.AddComponent<Collider>().size = new Vector3(12, 6, 1);
		}
		Gui<HomeSimple>("Home", 0, 540);
	}

	static void Level()
	{
		// The panels and their buttons exist before the first frame, in which LevelManager.Start
		// hides the panels. The buttons, as their children, go inactive with them.
		LevelManager manager = new GameObject("LevelManager").AddComponent<LevelManager>();
		manager.pausePanel = new GameObject("PausePanel");
		Gui<HomeBt>("PauseHome", 330, 270, parent: manager.pausePanel);
		Gui<Bt_Restart>("PauseRestart", 530, 270, parent: manager.pausePanel);
		manager.crashPanel = new GameObject("CrashPanel");
		Gui<HomeSimple>("CrashHome", 330, 270, parent: manager.crashPanel);
		Gui<Bt_Restart>("CrashRestart", 530, 270, parent: manager.crashPanel);

		LeftBT left = Gui<LeftBT>("Left", 0, 0);
		RightBT right = Gui<RightBT>("Right", 120, 0);
		BrakeBt brake = Gui<BrakeBt>("Brake", 860, 0);
		GameObject car = new GameObject("player");
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>().size = new Vector3(2, 1, 2);
		carMotor motor = car.AddComponent<carMotor>();
		motor.leftBT = left;
		motor.rightBT = right;
		motor.brakeBt = brake;
		// The first letter picks the role: FL and FR steer, and RL and RR drive.
		motor.wheels = new[] { "FL", "FR", "RL", "RR" }.Select(n => new Wheels { collider = Child(car, n).AddComponent<WheelCollider>(), steerWheel = n[0] == 'F', driveWheel = n[0] == 'R' }).ToArray();
		GameObject body = Child(car, "Body");
		Vector3[] normals = Enumerable.Repeat(Vector3.up, 4).ToArray();
		// One Mesh, with four vertices and four up normals, is both the filter's shared mesh and
		// carRepair's sourceMesh.
		Mesh mesh = new Mesh { name = "Body", vertices = new[] { new Vector3(0, 0, 1), new Vector3(0, 0, -1), new Vector3(1, 0, 0), new Vector3(-1, 0, 0) }, normals = normals };
		body.AddComponent<MeshFilter>().sharedMesh = mesh;
		body.AddComponent<carRepair>().sourceMesh = mesh;
		car.AddComponent<carDamage>().meshes = new[] { body.GetComponent<MeshFilter>() };
		Child(car, "AirDetector").AddComponent<AirDetector>().car = motor;
		GameObject roof = Child(car, "Roof");
		roof.transform.localPosition = new Vector3(0, 1, 0);
		roof.AddComponent<RoofCollide>().levelmanager = manager;

		// Only this camera carries the MainCamera tag, so Camera.main is the chase camera. Camera2
		// starts inactive.
		GameObject chase = new GameObject("Camera1") { tag = "MainCamera" };
		chase.AddComponent<Camera>();
		cameraController follow = chase.AddComponent<cameraController>();
		follow.target = car.transform;
		follow.carScript = motor;
		GameObject side = new GameObject("Camera2");
		side.AddComponent<Camera>();
		side.transform.position = new Vector3(10, 3, 0);
		side.SetActive(false);
		ScreenCamSwitcher switcher = new GameObject("Cameras").AddComponent<ScreenCamSwitcher>();
		// The two cameras' names are the values set below as each button's direction, which
		// switchTo compares against.
		switcher.cameras = new[] { chase, side };
		for (int i = 1; i <= 2; i++)
		{
			BtCamPan pan = Gui<BtCamPan>("CamBt" + i, 120 * (i - 1), 540);
			pan.direction = "Camera" + i;
			pan.camScript = switcher;
		}

		Gui<ResetCar>("Reset", 860, 540).car = car.transform;
		Gui<PauseBT>("Pause", 430, 540).levelmanager = manager;
		TextGui dots = new GameObject("Dots").AddComponent<TextGui>();
		dots.car = car.transform;
		// The Gate object is kept out of the scene as a template.
		dots.prefabGATE = Engine.Prefab(new GameObject("Gate")).transform;
		Gui<DotMaker>("Dot", 740, 540).sortie = dots;
		Gui<Gauge>("Gauge", 300, 500, 200, 20).carscript = motor;

		Looping loop = new GameObject("Looping").AddComponent<Looping>();
		loop.entrer = new GameObject("LoopEntry");
		// The entry's collider starts disabled, so raycasts skip it, while the exit's collider is
		// enabled.
		loop.entrer.AddComponent<Collider>().enabled = false;
		loop.Sortie = new GameObject("LoopExit");
		loop.Sortie.AddComponent<Collider>();
		new GameObject("Coin").AddComponent<CoinRotate>();
		new GameObject("Can").AddComponent<CanRotate>();
		new GameObject("Windmill").AddComponent<AutoRot>();
	}
}
