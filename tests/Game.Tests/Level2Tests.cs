/*
 * Runs the monorail level from scene "4": the monorail's moves along its track and the switch, the
 * drop points chosen at random, box spawning, and the second level's dialogue. Because the chosen
 * drop point differs between runs, the tests read the selected flags and pick their commands from
 * them.
 */
using UnityEngine;
using Xunit;

public class Level2Tests {
	[Fact]
	public void MonorailRunsTheTrackAndTakesTheSwitch() {
		Game g = new Game("4");
		g.Run("wait 110");
		Monorail mono = Game.Get<Monorail>("Monorail");
		Transform switchTrack = GameObject.Find("SwitchTrack").transform;
		float x = mono.transform.position.x;
		g.Run("axis Vertical 1 40;hold 943 690 10");
		// One forward run moves the monorail +1 in x, and its forward vector points along +x.
		Assert.Equal(x + 1, mono.transform.position.x, 2);
		Assert.Equal(1f, mono.transform.TransformDirection(Vector3.forward).x, 3);
		// Horizontal right lights the right key, moves SwitchTrack to z -0.38 and links Waypoint1
		// to Waypoint3. Left, sent from the remote below, restores -0.3 and Waypoint2.
		Assert.Contains("repeat 965,628,40,40 rightHL", g.Screen("axis Horizontal 1 1;wait"));
		Assert.Equal(-0.38f, switchTrack.position.z, 3);
		Assert.Same(GameObject.Find("Waypoint3"), Game.Get<WayPoint>("Waypoint1").NodeNext);
		g.Run("axis Vertical 1 300");
		Assert.True(mono.atEnd);
		Assert.True(Vector3.Distance(mono.transform.position, GameObject.Find("Waypoint3").transform.position) < 0.7f);
		g.Run("axis Vertical -1 20");
		Assert.False(mono.atEnd);
		Assert.Contains("repeat 965,628,40,40 rightUS", g.Screen("hold 985 648 1;hold 943 648 20;wait"));
		Assert.Equal(-0.3f, switchTrack.position.z, 3);
		Assert.Same(GameObject.Find("Waypoint2"), Game.Get<WayPoint>("Waypoint1").NodeNext);
		g.Run("axis Vertical -1 400");
		Assert.True(mono.atBeginning);
		// Both ends sit near ±2.56 on the straight branch, and both set the atBeginning or atEnd
		// flag.
		Assert.InRange(mono.transform.position.x, -2.58f, -2.54f);
		g.Run("axis Vertical 1 300");
		Assert.True(mono.atEnd);
		Assert.InRange(mono.transform.position.x, 2.54f, 2.58f);
		g.Run("press Fire1 10;press Fire2 5");
		Assert.Equal(-0.6f, mono.winch.transform.localPosition.y, 3);
	}

	[Fact]
	public void Level2ChoosesPointsSpawnsBoxesAndEndsOnItsScorePage() {
		Game g = new Game("4");
		Assert.Contains("All right, so let's get this product to the right place.", g.Screen("wait 110"));
		DropPoint a = Game.Get<DropPoint>("DropPointA"), b = Game.Get<DropPoint>("DropPointB");
		Assert.NotEqual(a.selected, b.selected);
		Assert.True((a.selected ? a : b).GetComponent<Glow>().glow);
		Assert.Single(GameObject.FindGameObjectsWithTag("Box"));
		string said = g.Screen("press Fire1 100;press Jump;wait 110;axis Vertical 1 188;press Fire1 70");
		// Moving the first box away spawns a second one.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Box").Length);
		said += g.Run("press Fire2 70;axis Vertical -1 400");
		DropPoint other = a.selected ? b : a;
		g.Run((other == b ? "axis Horizontal 1 1" : "axis Horizontal -1 1") + ";axis Vertical 1 400;press Jump;wait 2");
		// A box dropped on the unselected point is not counted.
		Assert.Equal(0, other.objects);
		InGameHUD hud = Game.Get<InGameHUD>("Main Camera");
		// Trips are capped at six, and the loop stops as soon as the HUD reports a win. From the
		// second trip on, a new box is picked up first, and every drop must add exactly one object
		// to the selected point.
		for(int trip = 0; trip < 6 && !hud.win; trip++) {
			g.Run("axis Horizontal -1 1;axis Vertical -1 400");
			if(trip > 0) g.Run("press Fire1 100;press Jump;wait 110");
			DropPoint target = a.selected ? a : b;
			if(target.objects > 0) g.Run("press Fire1 30"); // under the box already there
			said += g.Screen((target == b ? "axis Horizontal 1 1" : "axis Horizontal -1 1") + ";axis Vertical 1 400");
			int before = target.objects;
			said += g.Screen("press Jump;wait 2");
			Assert.Equal(before + 1, target.objects);
			said += g.Screen("wait 80");
		}
		Assert.True(a.done && b.done);
		Assert.Contains("Almost done! Let's put this one over here.", said);
		Assert.Contains(Game.Get<Level2>("Main Camera").randomText, text => said.Contains(text));
		Assert.Contains("texture 0,0,1024,768 ScoreIMG", g.Screen());
		Assert.Contains("load 5", g.Run("click 989 733;wait 2"));
	}

	[Fact]
	public void LevelText2StepsThroughItsDialogue() {
		Game g = new Game("4");
		g.Run("wait 110");
		DropPoint a = Game.Get<DropPoint>("DropPointA"), b = Game.Get<DropPoint>("DropPointB");
		Glow chosen = (a.selected ? a : b).GetComponent<Glow>();
		Assert.Contains("The glowing drop point is where the box goes.", g.Screen("press Jump;wait"));
		Assert.True(chosen.glow);
		// 15 50 lies inside the Continue button 0,0,30,100, the button that the last assertion
		// expects to be gone.
		Assert.Contains("Right sets the switch to the other branch, Left sets it straight again.", g.Screen("click 15 50;press Fire1"));
		Assert.False(chosen.glow);
		string end = g.Screen("press Fire1;wait");
		Assert.DoesNotContain("speechBubble", end);
		Assert.DoesNotContain("button 0,0,30,100 Continue", end);
	}
}
