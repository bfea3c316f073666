// The scenes, in Unity's build order, built as Unity's scene loader would: the objects the scripts look
// up or are wired to, with their fields and data. Art is blank, named after the field that holds it.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds a scene per call by creating objects and adding scripts through Add. Shapes are given
/// only as position and scale, which Engine's trigger test reads as a box's centre and size.
/// </summary>
public static class Scenes {
	public static bool web;

	/// <summary>
	/// Indexed by level number, since Engine.Load runs scenes[level]. The entries are: 0 the menu;
	/// 1, 3 and 5 intros with start delays 3, 4 and 5; 2, 4 and 6 the three levels; 7 the win
	/// screen; 8 the end. Moving an entry changes which number loads it.
	/// </summary>
	public static readonly Action[] All = {
		Menu, () => Intro(3, "level1"), Level1Scene, () => Intro(4, "level2"), Level2Scene,
		() => Intro(5, "level3"), Level3Scene, Win, End
	};

	const string Site = "https://example.org/crane-training/";

	static void Menu() {
		GameObject camera = MainCamera(Vector3.zero);
		// Read when the scene is built, so Player.Start has to set web before Engine.Load runs.
		// Both menu scripts get the same three addresses.
		if(web) {
			Add<startWeb>(camera, s => { s.usURL = Site + "us"; s.themURL = Site + "them"; s.abtURL = Site + "about"; });
		} else {
			Add<start>(camera, s => { s.usURL = Site + "us"; s.themURL = Site + "them"; s.abtURL = Site + "about"; });
		}
		Sound("BoxGrabbed");
		Add<NoDestroy>(Sound("Music"));
	}

	static void Intro(float startDelay, string page) {
		GameObject camera = MainCamera(Vector3.zero);
		Anims[] slides = new Anims[3];
		for(int i = 0; i < slides.Length; i++) {
			// Names run Slide1, Slide1Text, Slide2 and so on. The first text sits at y -300 and
			// the second and third at 84; for example, i = 1 gives Slide2Text at 84.
			slides[i] = new Anims { IMG = Slide("Slide" + (i + 1), 0), Text = Slide("Slide" + (i + 1) + "Text", i == 0 ? -300 : 84) };
		}
		Add<LoadScreen>(camera, s => { s.anim = slides; s.ContentBar = Slide("ContentBar", 0); s.URL = Site + page; s.startDelay = startDelay; });
		Add<AnimTime>(camera);
		Sound("BoxGrabbed");
	}

	/// <summary>
	/// Alpha starts at 0, so a slide shows nothing until a script raises it. The player's screen
	/// command prints that alpha, rounded to two places, for each GUITexture.
	/// </summary>
	static GUITexture Slide(string name, float textY) {
		GUITexture texture = new GameObject(name).AddComponent<GUITexture>();
		texture.color = new Color(1, 1, 1, 0);
		texture.pixelInset = new Rect(5, textY, 400, 100);
		return texture;
	}

	static void Win() {
		Add<WinScreen>(MainCamera(Vector3.zero), s => s.URL = Site + "thanks");
	}

	static void End() {
		Add<LoadScreenEnd>(MainCamera(Vector3.zero));
	}

	// Level 1: a bridge crane, two boxes, two drop points.
	static void Level1Scene() {
		GameObject camera = Level();
		BridgeCrane bridge = Bridge(new Vector3(0, 3, 0), false);
		// Box1 and DropPoint1 share x -1, and Box2 and DropPoint2 share x 1, with the drops 1.5
		// further along z.
		BoxScript[] boxes = { Box("Box1", new Vector3(-1, 0.25f, 0), 1), Box("Box2", new Vector3(1, 0.25f, 0), 1) };
		DropPoint[] drops = { Drop("DropPoint1", new Vector3(-1, 1.5f, 1.5f), 1, 1), Drop("DropPoint2", new Vector3(1, 1.5f, 1.5f), 1, 1) };
		Things[] steps = {
			new Things { text = "This is the bridge crane. Forward and Back run the bridge along its rails.", glo = new[] { Lamp("Light1", -4) }, Forward = true, Back = true },
			new Things { text = "Left and Right move the cab along the bridge.", glo = new[] { Lamp("Light2", 4) }, Left = true, Right = true },
			new Things { text = "Down lowers the hook, Up raises it. Connect takes a box, and lets it go over a drop point.", glo = new[] { bridge.GetComponent<Glow>() }, Up = true, Down = true, Connect = true }
		};
		Add<LevelText>(camera, t => { t.things = steps; t.bridge = bridge; });
		Add<InGameHUD>(camera, h => { h.bActive = true; h.bridge = bridge; h.selected = "bridge"; h.sparkles = Sparkles(); });
		Add<Level1>(camera, l => { l.boxes = boxes; l.drops = drops; l.textTime = 3; l.randomTexts = new[] { "Nice and steady.", "That's how it's done.", "" }; });
		// Linked once both scripts exist, since Level1 is added after LevelText. Levels 2 and 3 do
		// the same with l2 and l3.
		camera.GetComponent<LevelText>().l1 = camera.GetComponent<Level1>();
		Views(camera);
		Objectives(drops);
	}

	// Level 2: a monorail on a track with a switch; Level2 picks the drop point and spawns the boxes.
	static void Level2Scene() {
		GameObject camera = Level();
		WayPoint[] track = Track(new Vector3(-3, 3, 0), new Vector3(0, 3, 0), new Vector3(3, 3, 0));
		// Waypoint3 is a dead-end branch off the middle waypoint. The middle node's right-hand
		// next leads to it, it leads back there, and its own next is itself. Track's names stop at
		// Waypoint2, so this name is not shared.
		WayPoint branch = Waypoint("Waypoint3", new Vector3(2, 3, -2.5f));
		track[1].NextNoderight = branch.gameObject;
		branch.PrevNode = branch.NodePrev = track[1].gameObject;
		branch.NextNode = branch.NodeNext = branch.gameObject;
		branch.neutralEnd = true;
		Monorail mono = Mono(new Vector3(-2.6f, 3, 0), track[0], false);
		Add<Switch>(Mesh(Obj("SwitchTrack", new Vector3(0.3f, 3, -0.3f), Vector3.one), "Track"));
		Add<Reset>(Trigger(Obj("ResetZone", new Vector3(1.2f, 0.5f, 0), Vector3.one)));
		DropPoint[] drops = { Drop("DropPointA", new Vector3(2.55f, 1.5f, 0), 2, 2), Drop("DropPointB", new Vector3(1.64f, 1.5f, -2.05f), 1, 2) };
		// Built like any box and then unlisted, so it is not in the scene and serves only as the
		// prefab Level2 gets in its Box field.
		GameObject prefab = Box("Box", Vector3.zero, 2).gameObject;
		Engine.MakePrefab(prefab);
		Thingsy[] steps = {
			new Thingsy { text = "The glowing drop point is where the box goes.", glo = new[] { drops[0].GetComponent<Glow>(), drops[1].GetComponent<Glow>() } },
			new Thingsy { text = "Right sets the switch to the other branch, Left sets it straight again." }
		};
		// things is left null here, so Fill gives LevelText an empty array; this level's steps go
		// to LevelText2 below.
		Add<LevelText>(camera, t => { t.mPrimary = true; t.mono = mono; });
		Add<InGameHUD>(camera, h => { h.mActive = true; h.mono = mono; h.selected = "mono"; h.sparkles = Sparkles(); });
		Add<Level2>(camera, l => {
			l.dropPoints = drops; l.Box = new[] { prefab }; l.position = new[] { Obj("Spawn", new Vector3(-2.55f, 0.25f, 0), Vector3.one).transform };
			l.randomText = new[] { "Keep them coming.", "Another one for the shelves." }; l.textTime = 3; l.firstPointGlowTime = 2;
		});
		camera.GetComponent<LevelText>().l2 = camera.GetComponent<Level2>();
		Add<LevelText2>(camera, t => t.things = steps);
		Views(camera);
		Objectives(drops);
	}

	// Level 3: the bridge crane hands the box to the jib crane, the jib to the monorail.
	static void Level3Scene() {
		GameObject camera = Level();
		BridgeCrane bridge = Bridge(new Vector3(0, 3, 2), true);
		Box("Box1", new Vector3(-1, 0.25f, 2), 3);
		Box("Box2", new Vector3(1, 0.25f, 2), 3);
		// RaiseZone encloses the obstacle with room above it. As boxes, RaiseZone spans y 0 to
		// 1.2, x ±0.75 and z 0 to 1; the obstacle spans y 0 to 0.8, x ±0.5 and z 0.25 to 0.75. The
		// obstacle has a mesh but no collider.
		Add<RaiseOnly>(Trigger(Obj("RaiseZone", new Vector3(0, 0.6f, 0.5f), new Vector3(1.5f, 1.2f, 1))));
		Mesh(Obj("Obstacle", new Vector3(0, 0.4f, 0.5f), new Vector3(1, 0.8f, 0.5f)), "Obstacle");
		// JibZone lies between the bridge at z 2 and the jib crane at z -4. MonoZone below lies by
		// the monorail's start at x 2.45.
		Glow jibZone = Zone("JibZone", new Vector3(0, 1.5f, -1.5f), "jib");
		GameObject jibCrane = Mesh(Obj("FullCrane", new Vector3(0, 3, -4), Vector3.one), "Jib");
		// The jib crane serves as the hook's parent, its crane and its chain parent. With no
		// rotation and scale one, local (0, -0.5, 2.5) puts the hook at (0, 2.5, -1.5), straight
		// over JibZone.
		Winch jibWinch = Hook(jibCrane, new Vector3(0, -0.5f, 2.5f), jibCrane, jibCrane, true);
		Add<Glow>(jibCrane);
		FullCrane jib = Add<FullCrane>(jibCrane, j => { j.rSpeed = 45; j.winch = jibWinch; });
		Glow monoZone = Zone("MonoZone", new Vector3(2.5f, 1.5f, -4), "mono");
		WayPoint[] track = Track(new Vector3(2.05f, 3, -4), new Vector3(4.5f, 3, -4), new Vector3(7, 3, -4));
		Monorail mono = Mono(new Vector3(2.45f, 3, -4), track[0], true);
		DropPoint[] drops = { Drop("DropPoint1", new Vector3(6.55f, 1.5f, -4), 1, 3), Drop("DropPoint2", new Vector3(4.5f, 1.5f, -4), 1, 3) };
		Things[] steps = {
			new Things { text = "Three cranes work together here: the bridge crane, the jib crane and the monorail.", glo = new[] { Lamp("Light1", -4) } },
			new Things { text = "Hand each box on to the next crane, and watch your height over the obstacle.", glo = new[] { Lamp("Light2", 4) } }
		};
		Add<LevelText>(camera, t => { t.things = steps; t.bPrimary = true; t.bridge = bridge; t.jib = jib; t.mono = mono; });
		Add<InGameHUD>(camera, h => {
			h.bActive = h.jActive = h.mActive = true; h.bridge = bridge; h.jib = jib; h.mono = mono; h.selected = "bridge"; h.sparkles = Sparkles();
		});
		Add<Level3>(camera, l => {
			l.jibStations = drops; l.bridgeDropGlow = jibZone; l.jibDropGlow = monoZone;
			l.monoDropGlow = new[] { drops[0].GetComponent<Glow>(), drops[1].GetComponent<Glow>() }; l.textTime = 3;
			l.randomBridgeTexts = new[] { "Good grab. Over to the jib crane now." };
			l.randomJibTexts = new[] { "Swing it round to the monorail." };
			l.randomMonoTexts = new[] { "Now run it down the line." };
		});
		camera.GetComponent<LevelText>().l3 = camera.GetComponent<Level3>();
		Views(camera);
		Objectives(drops);
	}

	// What every level holds: the camera, the sounds, the floor, the walls and the views.
	static GameObject Level() {
		GameObject camera = MainCamera(new Vector3(1, 5, -7));
		Sound("BoxGrabbed");
		Sound("BoxDropped");
		GameObject floor = Mesh(Obj("Floor", Vector3.zero, new Vector3(10, 0.1f, 10)), "Floor");
		floor.renderer.sharedMaterials[0].shader = Shader.Find("Transparent/Diffuse");
		Add<Diffusion>(floor);
		return camera;
	}

	static void Views(GameObject camera) {
		Material default1 = new Material("Wall01-01 - Default"), default2 = new Material("Wall02-01 - Default");
		Wall("WallSouth", new Vector3(0, 1.5f, -5), default1);
		Wall("WallNorth", new Vector3(0, 1.5f, 5), default1);
		Wall("WallEast", new Vector3(5, 1.5f, 0), default2);
		Wall("WallWest", new Vector3(-5, 1.5f, 0), default2);
		// The four viewpoints circle the centre at height 5, each a quarter turn from the last in
		// x and z: (1, -7), (7, 1), (-1, 7), (-7, -1). Every look point is the same spot.
		Vector3[] points = { new Vector3(1, 5, -7), new Vector3(7, 5, 1), new Vector3(-1, 5, 7), new Vector3(-7, 5, -1) };
		for(int i = 0; i < 4; i++) {
			Obj("Point" + (i + 1), points[i], Vector3.one);
			Obj("CAMERALOOKPOINT" + (i + 1), new Vector3(0, 0.5f, 0), Vector3.one);
		}
		// South and north walls use default1, east and west default2; CameraChange receives both,
		// each with its transparent counterpart.
		Add<CameraChange>(camera, c => {
			c.default1 = default1; c.default2 = default2;
			c.transparent1 = new Material("Wall01-01 - DefaultTrans"); c.transparent2 = new Material("Wall02-01 - DefaultTrans");
		});
	}

	static void Wall(string name, Vector3 position, Material material) {
		GameObject wall = Obj(name, position, Vector3.one);
		// Walls get a tag and a mesh but no collider, so they take no part in triggers.
		wall.tag = "Wall";
		wall.AddComponent<MeshRenderer>().material = material;
	}

	static void Objectives(DropPoint[] drops) {
		Add<ObjHandler>(Obj("Objectives", Vector3.zero, Vector3.one), o => o.points = drops);
	}

	static GameObject Sparkles() {
		GameObject sparkles = Obj("Sparkles", Vector3.zero, Vector3.one);
		sparkles.AddComponent<ParticleSystem>();
		Engine.MakePrefab(sparkles);
		return sparkles;
	}

	static BridgeCrane Bridge(Vector3 position, bool level3) {
		// The cab starts at the bridge's own position, parented at local zero. The hook hangs
		// under the cab, while the winch counts the bridge as its crane and the cab as its chain
		// parent.
		GameObject crane = Mesh(Obj("BridgeCrane", position, Vector3.one), "Bridge");
		GameObject cab = Mesh(Obj("Cab", position, Vector3.one), "Cab");
		cab.transform.parent = crane.transform;
		cab.transform.localPosition = Vector3.zero;
		Winch winch = Hook(cab, new Vector3(0, -0.5f, 0), crane, cab, level3);
		Add<Glow>(crane);
		return Add<BridgeCrane>(crane, b => { b.cab = cab; b.winch = winch; b.Zmax = 2; b.Zmin = 2; b.Xmin = 2; b.Xmax = 2; });
	}

	static Monorail Mono(Vector3 position, WayPoint start, bool level3) {
		GameObject monorail = Mesh(Obj("Monorail", position, new Vector3(0.4f, 0.4f, 0.4f)), "Monorail");
		// The monorail is tagged Crane and has a solid collider; it gets a Glow only in Level 3.
		monorail.tag = "Crane";
		monorail.AddComponent<Collider>();
		Winch winch = Hook(monorail, new Vector3(0, -0.5f, 0), monorail, monorail, level3);
		if(level3) Add<Glow>(monorail);
		return Add<Monorail>(monorail, m => { m.winch = winch; m.start = start; });
	}

	// The hook under a crane, with the chain above it.
	static Winch Hook(GameObject under, Vector3 localPosition, GameObject crane, GameObject chainParent, bool level3) {
		// Names follow the crane, as in BridgeCraneHook. The hook is a trigger, made at the origin
		// and then moved under its parent by local position.
		GameObject hook = Mesh(Trigger(Obj(crane.name + "Hook", Vector3.zero, new Vector3(0.3f, 0.3f, 0.3f))), "Hook");
		hook.transform.parent = under.transform;
		hook.transform.localPosition = localPosition;
		// Four chain links, tagged Chain, stacked above the hook at local y 0.5, 1, 1.5 and 2.
		for(int i = 1; i <= 4; i++) {
			GameObject chain = Mesh(Obj(crane.name + "Chain" + i, Vector3.zero, Vector3.one), "Chain");
			chain.tag = "Chain";
			chain.transform.parent = hook.transform;
			chain.transform.localPosition = new Vector3(0, 0.5f * i, 0);
		}
		return Add<Winch>(hook, w => { w.minLength = 0.5f; w.maxLength = 2.6f; w.parent = crane; w.chainParent = chainParent; w.level3 = level3; });
	}

	// A straight track of waypoints, beginning to end.
	static WayPoint[] Track(params Vector3[] positions) {
		WayPoint[] track = new WayPoint[positions.Length];
		for(int i = 0; i < track.Length; i++) track[i] = Waypoint("Waypoint" + i, positions[i]);
		for(int i = 0; i < track.Length; i++) {
			// Ends are clamped. With three positions, waypoint 0's previous is itself
			// (Math.Max(-1, 0) = 0) and waypoint 2's next is itself (Math.Min(3, 2) = 2). An empty
			// list makes track[0] throw.
			track[i].PrevNode = track[i].NodePrev = track[Math.Max(i - 1, 0)].gameObject;
			track[i].NextNode = track[i].NodeNext = track[Math.Min(i + 1, track.Length - 1)].gameObject;
		}
		track[0].SwitchBeginning = true;
		track[track.Length - 1].SwitchEnd = true;
		return track;
	}

	static WayPoint Waypoint(string name, Vector3 position) {
		return Add<WayPoint>(Trigger(Obj(name, position, new Vector3(0.5f, 0.5f, 0.5f))));
	}

	static BoxScript Box(string name, Vector3 position, int level) {
		GameObject box = Mesh(Obj(name, position, new Vector3(0.5f, 0.5f, 0.5f)), "Crate");
		box.tag = "Box";
		box.AddComponent<MeshCollider>();
		box.AddComponent<Rigidbody>();
		return Add<BoxScript>(box, b => { b.Level = level; b.temp = new Color(1, 0.9f, 0.3f, 1); });
	}

	static DropPoint Drop(string name, Vector3 position, int goal, int level) {
		// As a box of size 1.2 by 3 by 1.2 centred at y 1.5, a drop point spans from the floor up
		// to y 3, so a box anywhere in that column overlaps it.
		GameObject drop = Mesh(Trigger(Obj(name, position, new Vector3(1.2f, 3, 1.2f))), "DropPad");
		DropPoint point = Add<DropPoint>(drop, d => { d.goal = goal; d.Level = level; });
		Add<Glow>(drop); // after the DropPoint that lights it in its Start: Unity keeps no order between them
		return point;
	}

	// Where one crane leaves the box for the next.
	static Glow Zone(string name, Vector3 position, string next) {
		GameObject zone = Mesh(Trigger(Obj(name, position, new Vector3(1.2f, 3, 1.2f))), "DropPad");
		// Shaped like a drop point, but NextCrane names the crane that takes over, and the Glow is
		// returned for Level3's glow fields.
		Glow glow = Add<Glow>(zone);
		Add<NextCrane>(zone, n => n.next = next);
		return glow;
	}

	static Glow Lamp(string name, float x) {
		return Add<Glow>(Mesh(Obj(name, new Vector3(x, 4, 4), Vector3.one), "Lamp"));
	}

	static GameObject MainCamera(Vector3 position) {
		GameObject camera = Obj("Main Camera", position, Vector3.one);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static GameObject Sound(string name) {
		GameObject sound = new GameObject(name);
		sound.AddComponent<AudioSource>();
		return sound;
	}

	static GameObject Obj(string name, Vector3 position, Vector3 scale) {
		GameObject o = new GameObject(name);
		o.transform.position = position;
		o.transform.localScale = scale;
		return o;
	}

	static GameObject Mesh(GameObject o, string material) {
		o.AddComponent<MeshRenderer>().material = new Material(material);
		return o;
	}

	static GameObject Trigger(GameObject o) {
		o.AddComponent<Collider>().isTrigger = true;
		return o;
	}

	// A script added by the scene, its fields set, then filled as Unity's serializer fills what is left null.
	static T Add<T>(GameObject o, Action<T> set = null) where T : MonoBehaviour, new() {
		T script = o.AddComponent<T>();
		// set runs before Fill, so values given here are kept and Fill touches only fields still
		// null.
		if(set != null) set(script);
		Fill(script);
		return script;
	}

	/// <summary>
	/// Fills public fields left null. Arrays become empty arrays of their element type, Texture2D
	/// and MovieTexture fields become new textures, and [Serializable] classes get new instances;
	/// anything else stays null. It then fills each serializable object and each non-null element
	/// of an array of them.
	/// </summary>
	static void Fill(object target) {
		foreach(FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			Type type = field.FieldType;
			object value = field.GetValue(target);
			if(value == null) {
				if(type.IsArray) value = Array.CreateInstance(type.GetElementType(), 0);
				else if(type == typeof(Texture2D) || type == typeof(MovieTexture)) value = Activator.CreateInstance(type);
				else if(Serialized(type)) value = Activator.CreateInstance(type);
				else continue;
				// A created texture is named after its field; for example, a field logo gives the
				// name logo, which the GUI records print in place of the image.
				if(value is Texture texture) texture.name = field.Name;
				field.SetValue(target, value);
			}
			// Also reached for values already set, so objects a scene hands over are filled too.
			if(value is Array items && Serialized(type.GetElementType())) {
				foreach(object item in items) if(item != null) Fill(item);
			} else if(Serialized(type)) {
				Fill(value);
			}
		}
	}

	static bool Serialized(Type type) {
		return type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute), false);
	}
}
