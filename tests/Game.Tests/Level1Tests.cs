/*
 * Drives scene "2" through console commands and checks both the printed screen lines and the live
 * scene objects. Most tests build a fresh Game, run the shared tutorial through Play, then chain
 * the pick and deliver strings below, so each step starts where the last one left the crane. The
 * tests read scene objects through static lookups by name, and Game sends all console output to
 * one writer, so they run one at a time.
 */
using UnityEngine;
using Xunit;

public class Level1Tests {
	// Box 1 up from its place, then over drop point 1; then box 2 to drop point 2.
	const string PickBox1 = "axis Vertical -1 50;press Fire1 100;press Jump;wait 110";
	/// <summary>
	/// Deliver1 ends by running the cab back the other way. TakingADeliveredBoxAway repeats that
	/// same tail to lift the delivered box off again.
	/// </summary>
	const string Deliver1 = PickBox1 + ";axis Horizontal -1 75;press Jump;wait 2;axis Horizontal 1 75";
	const string PickBox2 = "axis Vertical 1 100;press Fire1 100;press Jump;wait 110";
	const string Deliver2 = PickBox2 + ";axis Horizontal -1 75;press Jump;wait 2";

	/// <summary>
	/// The output of the tutorial and the commands is dropped, but Run still fails the test if a
	/// script printed an error.
	/// </summary>
	static Game Play(string commands) {
		Game g = new Game("2");
		g.Run(Game.Tutorial + ";" + commands);
		return g;
	}

	[Fact]
	public void TutorialWalksInShowsEachStepThenStartsPlay() {
		// Steps the tutorial one page at a time. Each click or Fire1 moves the highlight and the
		// glow from one light to the next, and the last step hands the glow to the crane. Jump
		// ends the tutorial with the Go image and the crane selected.
		Game g = new Game("2");
		string walking = g.Screen("wait 104");
		Assert.Contains(",648,72,144 walk", walking);
		Assert.DoesNotContain("speechBubble", walking);
		string first = g.Screen("wait 2");
		Assert.Contains("This is the bridge crane. Forward and Back run the bridge along its rails.", first);
		Assert.Contains("repeat 923,670,40,40 forwardHL", first);
		Assert.True(Game.Get<Glow>("Light1").glow);
		string second = g.Screen("click 577 718;press Fire1"); // a click with the left button, which is Fire1 too
		Assert.Contains("Left and Right move the cab along the bridge.", second);
		Assert.Contains("repeat 923,670,40,40 forwardUS", second);
		Assert.Contains("repeat 965,628,40,40 rightHL", second);
		Assert.False(Game.Get<Glow>("Light1").glow);
		Assert.True(Game.Get<Glow>("Light2").glow);
		Assert.Contains("button 924,603,80,30 connectHL", g.Screen("press Fire1;wait"));
		Assert.True(Game.Get<Glow>("BridgeCrane").glow);
		string go = g.Screen("press Jump;wait");
		Assert.DoesNotContain("speechBubble", go);
		Assert.DoesNotContain("Continue", go);
		Assert.Contains("GoIMG", go);
		Assert.True(Game.Get<BridgeCrane>("BridgeCrane").selected);
	}

	[Fact]
	public void RemoteMovesTheCraneAndShowsItsKeysAndHelp() {
		Game g = Play("wait");
		string hover = g.Screen("mouse 943 732;wait");
		Assert.Contains("repeat 923,712,40,40 upHL", hover);
		Assert.Contains("texture 944,20,56,65 eHL", hover);
		Assert.Contains("label 915,716,70,40 upText", hover);
		Assert.Contains("texture -10,0,128,128 compass1", hover);
		Assert.Contains("texture 460,736,104,24 backBar", hover);
		string connect = g.Screen("mouse 964 618;wait");
		Assert.Contains("button 924,603,80,30 connectHL", connect);
		Assert.Contains("texture 899,125,124.5,27.75 spaceHL", connect);
		BridgeCrane bridge = Game.Get<BridgeCrane>("BridgeCrane");
		// The holds fall inside the remote keys whose rects are asserted above: 943 690 is inside
		// the forward key 923,670,40,40, and 943 732 is inside the up key. Each pair then holds a
		// neighbouring key for half as long.
		g.Run("hold 943 690 10;hold 985 690 5");
		Assert.Equal(0.1f, bridge.transform.position.z, 3);
		g.Run("hold 943 648 10;hold 985 648 5");
		Assert.Equal(-0.1f, bridge.cab.transform.position.x, 3);
		g.Run("hold 985 732 10;hold 943 732 5");
		Assert.Equal(-0.6f, bridge.winch.transform.localPosition.y, 3);
		// Grabs by clicking 964 618, which is inside the connect button 924,603,80,30, instead of
		// pressing Jump.
		Assert.Contains("play BoxGrabbed", g.Run("axis Vertical -1 45;press Fire1 100;click 964 618;wait"));
		Assert.True(Game.Get<BoxScript>("Box1").locked);
	}

	[Fact]
	public void PauseStopsTheCraneAndOffersItsButtons() {
		Game g = Play("press Pause;wait");
		// Each pair hovers one pause button and expects its highlighted texture. The pause
		// background and the 0/2 box count must show on every pass.
		foreach((string mouse, string shown) in new[] {
			("500 300", "button 416,284,192,31 returnHL"), ("512 349", "button 448,334,128,31 nextHL"),
			("518 399", "button 422,384,192,31 prevHL"), ("520 449", "button 432,434,177,31 restartHL"),
			("511 248", "button 412,224,199,49 mainHL"), ("512 498", "button 412,474,200,49 exitHL") }) {
			string screen = g.Screen("mouse " + mouse + ";wait");
			Assert.Contains(shown, screen);
			Assert.Contains("texture 0,0,1024,768 pauseBG", screen);
			Assert.Contains("label 0,0,200,40 0/2 Boxes", screen);
		}
		Transform cab = Game.Get<BridgeCrane>("BridgeCrane").cab.transform;
		// While paused, neither the axis nor a held remote key moves the cab. After 512 299, which
		// is inside the return button, closes the pause, the same axis takes the cab to x 0.4.
		g.Run("axis Vertical 1 20;hold 943 690 10");
		Assert.Equal(0f, cab.position.x);
		Assert.Equal(0f, cab.position.z);
		Assert.DoesNotContain("pauseBG", g.Screen("click 512 299;wait;axis Vertical 1 20"));
		Assert.Equal(0.4f, cab.position.x, 3);
		foreach((string click, string result) in new[] {
			("520 449", "load 2"), ("512 349", "load 3"), ("518 399", "load 0"), ("511 248", "load 0"), ("512 498", "quit") }) {
			Assert.Contains(result, new Game("2").Run("wait;press Pause;click " + click + ";wait 2"));
		}
	}

	[Fact]
	public void BridgeCraneKeepsToItsLimitsAndTheWinchTakesAndLeavesBoxes() {
		Game g = Play("axis Vertical 1 150");
		BridgeCrane bridge = Game.Get<BridgeCrane>("BridgeCrane");
		Transform cab = bridge.cab.transform, hook = bridge.winch.transform;
		// The range 2 to 2.03, and its mirror, checks that the long axis runs leave the cab
		// resting at 2 or -2.
		Assert.InRange(cab.localPosition.x, 2f, 2.03f);
		g.Run("axis Vertical -1 300;axis Horizontal -1 150");
		Assert.InRange(cab.localPosition.x, -2.03f, -2f);
		Assert.InRange(cab.position.z, 2f, 2.03f);
		g.Run("axis Horizontal 1 300;press Fire1 200");
		Assert.InRange(cab.position.z, -2.03f, -2f);
		Assert.InRange(hook.localPosition.y, -2.62f, -2.6f);
		g.Run("press Fire2 200");
		Assert.InRange(hook.localPosition.y, -0.5f, -0.48f);
		g.Run("axis Vertical 1 50;axis Horizontal -1 100;press Fire1 100;press Jump");
		BoxScript box = Game.Get<BoxScript>("Box1");
		Assert.True(box.locked);
		// With Box1 locked, Vertical no longer changes the cab's x. The hook's height moves
		// instead, to about -1.5.
		float x = cab.position.x;
		g.Run("axis Vertical 1 50");
		Assert.Equal(x, cab.position.x);
		Assert.InRange(hook.localPosition.y, -1.5f, -1.46f);
		// Jump at this spot leaves the box locked. Jump only lets it go after the further
		// Horizontal move.
		g.Run("wait 60;press Jump;wait");
		Assert.True(box.locked);
		g.Run("axis Horizontal -1 75;press Jump;wait");
		Assert.False(box.locked);
	}

	[Fact]
	public void BoxesFollowTheHookChangeColourAndKeepApart() {
		Game g = Play("axis Vertical -1 50;press Fire1 100");
		BoxScript box1 = Game.Get<BoxScript>("Box1");
		Material material = box1.GetComponent<MeshRenderer>().material;
		// Box1 shows its temp colour before the grab, half-transparent light green while carried,
		// and white once set down.
		Assert.Equal(box1.temp, material.color);
		Assert.Contains("play BoxGrabbed", g.Run("press Jump;wait 110;axis Horizontal -1 75"));
		Assert.Equal(Game.Get<Winch>("BridgeCraneHook").transform.position, box1.transform.position);
		Assert.Equal(new Color(0.5f, 1, 0.5f, 0.5f), material.color);
		g.Run("press Jump;wait 2;axis Horizontal 1 75");
		Assert.Equal(Color.white, material.color);
		// Box2 lowered beside the delivered Box1 draws the fragile warning. Releasing it there is
		// refused, so it stays on the hook.
		Assert.Contains("Careful now, those are fragile.", g.Screen("axis Vertical 1 100;press Fire1 100;press Jump;wait 110;axis Vertical -1 100;axis Horizontal -1 75"));
		string refused = g.Screen("press Jump;wait");
		Assert.Contains("That's a little bit too close now, move it a bit and try again.", refused);
		Assert.True(Game.Get<BoxScript>("Box2").locked);
	}

	[Fact]
	public void DeliveredBoxesCountUntilTheScorePage() {
		Game g = new Game("2");
		Assert.Contains("play BoxDropped", g.Run(Game.Tutorial + ";" + Deliver1));
		string first = g.Screen();
		// Each drop point has its own n/1 counter. After one delivery one counter reads 1/1 and
		// the other 0/1, and the glow passes to DropPoint2.
		Assert.Contains(",30,20 1/1", first);
		Assert.Contains(",30,20 0/1", first);
		Assert.Contains("texture 462,738,50,20 frontBar", first);
		Assert.False(Game.Get<Glow>("DropPoint1").glow);
		Assert.True(Game.Get<Glow>("DropPoint2").glow);
		Assert.Contains("GoodJobIMG", g.Screen(Deliver2));
		string score = g.Screen("wait 75");
		Assert.Contains("texture 0,0,1024,768 ScoreIMG", score);
		Assert.Contains("button 964,708,50,50 nextBTNUS", score);
		// Here 989 733 lies in the next button 964,708,50,50. The other score buttons need fresh
		// runs, because each click loads a scene.
		Assert.Contains("load 3", g.Run("click 989 733;wait 2"));
		Assert.Contains("load 0", Play(Deliver1 + ";" + Deliver2 + ";wait 75").Run("click 929 733;wait 2"));
		Assert.Contains("load 2", Play(Deliver1 + ";" + Deliver2 + ";wait 75").Run("click 869 733;wait 2"));
	}

	[Fact]
	public void TakingADeliveredBoxAwayTakesItsCountBack() {
		Game g = Play(Deliver1);
		DropPoint drop = Game.Get<DropPoint>("DropPoint1");
		Assert.True(drop.done);
		// Lifting the box off a done drop point takes its counter back to 0/1, empties it and
		// clears done.
		string taken = g.Screen("axis Horizontal -1 75;press Jump;wait 2;axis Horizontal 1 75");
		Assert.Contains(",30,20 0/1", taken);
		Assert.Equal(0, drop.objects);
		Assert.False(drop.done);
	}

	[Fact]
	public void PickUpsSayTheLevelTexts() {
		Game g = new Game("2");
		g.Run(Game.Tutorial);
		Assert.Contains("Yes! That's the way. Now bring it over there.", g.Screen(PickBox1));
		Level1 level = Game.Get<Level1>("Main Camera");
		string second = g.Screen("axis Horizontal -1 75;press Jump;wait 2;axis Horizontal 1 75;" + PickBox2);
		Assert.Equal("Yeah, good job. Just 1 more.", level.randomTexts[2]);
		// Only randomTexts[2] is checked by value. The second pickup must print one of the list,
		// and whichever it is must end a screen line.
		Assert.Contains(level.randomTexts, text => second.Contains("60 " + text + "\n"));
	}

	[Fact]
	public void CameraViewsCycleMoveLookAndClearTheNearestWalls() {
		Game g = new Game("2");
		Camera camera = Camera.main;
		string[] views = { "compass2", "compass3", "compass4", "compass1" };
		for(int i = 0; i < 4; i++) {
			// Four clicks step the compass through views 2, 3, 4 and back to 1. The click at 51
			// 535 then steps the other way, ending on Point4.
			Assert.Contains("texture -10,0,128,128 " + views[i], g.Screen("click 973 535;wait 150"));
		}
		g.Run("click 51 535;wait 150");
		Assert.True(Vector3.Distance(camera.transform.position, GameObject.Find("Point4").transform.position) < 0.01f);
		Vector3 look = camera.WorldToScreenPoint(GameObject.Find("CAMERALOOKPOINT4").transform.position);
		// The look point projects to 512, 384, the centre of the 1024 by 768 screen the
		// full-screen textures use.
		Assert.Equal(512f, look.x, 1);
		Assert.Equal(384f, look.y, 1);
		Assert.StartsWith("Wall02-01 - DefaultTrans", GameObject.Find("WallWest").renderer.material.name);
		Assert.StartsWith("Wall01-01 - DefaultTrans", GameObject.Find("WallSouth").renderer.material.name);
		Assert.Equal("Wall02-01 - Default (Instance)", GameObject.Find("WallEast").renderer.material.name);
		Assert.Equal("Wall01-01 - Default (Instance)", GameObject.Find("WallNorth").renderer.material.name);
	}

	[Fact]
	public void GlowLightsAndSparklesThenGivesColoursBack() {
		Game g = new Game("2");
		g.Run("wait");
		// Right after the first wait, DropPoint1 already glows with a transparent shader in
		// defaultGlow, and its sparkles emit. Delivering a box turns the glow off and gives back
		// Diffuse, white and no sparkles.
		Glow glow = Game.Get<Glow>("DropPoint1");
		Material material = glow.GetComponent<MeshRenderer>().materials[0];
		Assert.Equal("Transparent/Diffuse", material.shader.name);
		Assert.Equal(glow.defaultGlow, material.color);
		Assert.True(glow.sparkles.GetComponent<ParticleSystem>().enableEmission);
		Material floor = GameObject.Find("Floor").renderer.materials[0];
		Assert.Equal("Transparent/Diffuse", floor.shader.name);
		g.Run(Game.Tutorial);
		Assert.Equal("Diffuse", floor.shader.name);
		g.Run(Deliver1);
		Assert.False(glow.glow);
		Assert.Equal("Diffuse", material.shader.name);
		Assert.Equal(Color.white, material.color);
		Assert.False(glow.sparkles.GetComponent<ParticleSystem>().enableEmission);
	}
}
