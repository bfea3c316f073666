/*
 * Plays scene "6", where a bridge crane, a jib crane and a monorail relay each box, plus a zone
 * that only allows raising. The tests switch cranes with the HUD buttons and follow which crane is
 * selected and which zone glows.
 */
using UnityEngine;
using Xunit;

public class Level3Tests {
	/// <summary>
	/// This level's tutorial has one Jump page fewer than the shared Game.Tutorial.
	/// </summary>
	const string Tutorial = "wait 106;press Jump;wait;press Jump;wait 2";
	const string PickBox1 = "axis Vertical -1 50;press Fire1 100;press Jump;wait 110";

	[Fact]
	public void JibCraneTurnsAndWorksItsWinch() {
		Game g = new Game("6");
		g.Run(Tutorial);
		// 884 743 is inside the jib button 864,728,40,30, so the jib becomes selected.
		string screen = g.Screen("click 884 743;wait 2");
		Assert.Contains("button 864,728,40,30 jibHL", screen);
		Assert.Contains("button 864,668,40,30 bridgeUS", screen);
		FullCrane jib = Game.Get<FullCrane>("FullCrane");
		Assert.True(jib.selected);
		g.Run("axis Horizontal 1 50;hold 943 690 20;hold 985 690 20");
		Assert.Equal(45f, jib.transform.rotation.eulerAngles.y, 1);
		g.Run("hold 943 648 10");
		// From 45, ten steps on one key turn the jib to 36 and twenty on the other turn it to 54.
		// That is 0.9 degrees per step.
		Assert.Equal(36f, jib.transform.rotation.eulerAngles.y, 1);
		g.Run("hold 985 648 20");
		Assert.Equal(54f, jib.transform.rotation.eulerAngles.y, 1);
		g.Run("press Fire1 10;press Fire2 5;press Jump");
		Assert.Equal(-0.6f, jib.winch.transform.localPosition.y, 3);
	}

	[Fact]
	public void RelayHandsEachBoxFromBridgeToJibToMonorail() {
		Game g = new Game("6");
		g.Run(Tutorial);
		InGameHUD hud = Game.Get<InGameHUD>("Main Camera");
		Glow jibZone = Game.Get<Glow>("JibZone"), monoZone = Game.Get<Glow>("MonoZone"), jibGlow = Game.Get<Glow>("FullCrane");
		Glow[] drops = { Game.Get<Glow>("DropPoint1"), Game.Get<Glow>("DropPoint2") };
		Transform bridge = GameObject.Find("BridgeCrane").transform, jib = GameObject.Find("FullCrane").transform;
		Assert.True(Game.Get<BridgeCrane>("BridgeCrane").selected);
		Assert.True(jibZone.glow);
		// The jib's paint is set to Specular before the relay, and the test later checks it is
		// still Specular after the jib's glow ends.
		Material jibPaint = jib.gameObject.renderer.materials[0];
		jibPaint.shader = Shader.Find("Specular");
		Assert.Contains("Good grab. Over to the jib crane now.", g.Screen(PickBox1));
		g.Run("axis Vertical 1 50;axis Horizontal 1 175;press Jump;wait 2");
		// Dropping into the jib zone hands control to the jib and moves the glow on to the jib and
		// the monorail zone.
		Assert.Equal("jib", hud.selected);
		Assert.True(jibGlow.glow && monoZone.glow);
		Assert.False(jibZone.glow);
		Assert.Contains("Swing it round to the monorail.", g.Screen("press Jump;wait 60"));
		Assert.False(jibGlow.glow);
		Assert.Equal("Specular", jibPaint.shader.name);
		Assert.Equal("Diffuse", GameObject.Find("FullCraneHook").renderer.materials[0].shader.name);
		g.Run("axis Horizontal 1 100;press Jump;wait 60");
		Assert.InRange(bridge.position.z, 2f, 2.03f);
		Assert.Equal("mono", hud.selected);
		Assert.InRange(jib.rotation.eulerAngles.y, 39f, 40f);
		Assert.True(drops[0].glow && drops[1].glow);
		Assert.False(monoZone.glow);
		Assert.Contains("Now run it down the line.", g.Screen("press Jump;wait 2"));
		// A delivery on the monorail puts the glow back on the jib zone and clears both drop
		// points.
		Assert.Contains("play BoxDropped", g.Run("axis Vertical 1 220;press Jump;wait 2"));
		Assert.True(jibZone.glow);
		Assert.False(drops[0].glow || drops[1].glow);
		Assert.Contains("label 0,0,200,40 1/2 Boxes", g.Screen("press Pause;wait"));
		g.Run("press Pause;wait;axis Vertical -1 220");
		string bridgeAgain = g.Screen("click 884 683;wait 2");
		Assert.Contains("button 864,668,40,30 bridgeHL", bridgeAgain);
		Assert.Contains("button 864,698,40,30 monoUS", bridgeAgain);
		g.Run("axis Vertical 1 50;press Fire1 100;press Jump;wait 110;axis Vertical -1 50;axis Horizontal 1 175;press Jump;wait 2");
		g.Run("axis Horizontal -1 44;press Jump;wait 2;axis Horizontal 1 100;press Jump;wait 60");
		g.Run("press Jump;wait 2;axis Vertical 1 101;press Jump;wait 2");
		Assert.Contains("GoodJobIMG", g.Screen());
		Assert.Contains("texture 0,0,1024,768 ScoreIMG", g.Screen("wait 75"));
		Assert.Contains("load 7", g.Run("click 989 733;wait 2"));
	}

	[Fact]
	public void RaiseOnlyZoneLetsTheCraneOnlyRaiseTheBox() {
		Game g = new Game("6");
		g.Run(Tutorial + ";" + PickBox1 + ";axis Vertical 1 50;axis Horizontal 1 75");
		Transform bridge = GameObject.Find("BridgeCrane").transform, hook = GameObject.Find("BridgeCraneHook").transform;
		Assert.Contains("There is something in the way, you'll have to raise the box over it.", g.Screen("press Fire1 60"));
		float z = bridge.position.z, y = hook.position.y;
		// Inside the zone, Horizontal, a held key and Fire1 leave the bridge and the hook where
		// they were. After Fire2 raises the box, Horizontal moves the bridge again.
		g.Run("axis Horizontal 1 20;hold 985 690 10;press Fire1 10");
		Assert.Equal(z, bridge.position.z);
		Assert.Equal(y, hook.position.y);
		Assert.Contains("There you go!", g.Screen("press Fire2 20"));
		g.Run("axis Horizontal 1 20");
		Assert.Equal(z - 0.4f, bridge.position.z, 3);
	}
}
