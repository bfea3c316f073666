/*
 * Walks the menu scenes, "0" and "web" alike, through their pages, links and level buttons, and
 * checks that the menu music starts only once across scene loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// 600 370 is inside the start button 568.44,324,256,64 asserted below, and 990 740 then opens
	/// the level list.
	/// </summary>
	const string ToLevels = "click 600 370;wait;click 990 740;wait";

	[Theory]
	[InlineData("0")]
	[InlineData("web")]
	public void MainMenuOpensItsPagesLinksAndLevels(string start) {
		Game g = new Game(start);
		Assert.Contains("button 568.44,324,256,64 GSHL", g.Screen("mouse 600 370;wait"));
		string intro = g.Screen("click 600 370;wait;mouse 100 740;wait");
		Assert.Contains("play BoxGrabbed", intro);
		Assert.Contains("texture 0,0,1024,768 notLevels", intro);
		Assert.Contains("button 81,723,50,50 backHL", intro);
		string levels = g.Screen("click 990 740;wait;mouse 400 260;wait");
		Assert.Contains("button 309,236,447,62 lvl1HL", levels);
		Assert.Contains("button 212,364,647,61 lvl2US", levels);
		Assert.Contains("texture 364,532,350,65 L3Descrip", levels);
		Assert.Contains("notLevels", g.Screen("click 100 740;wait"));
		Assert.Contains("mainScreen", g.Screen("click 990 740;wait;click 930 740;wait"));
		string unchanged = g.Screen("wait");
		// A click on an empty spot must leave the printed screen unchanged.
		Assert.Equal(unchanged, g.Screen("click 300 100;wait"));
		Assert.Contains("aboutScreen", g.Screen("click 600 420;wait"));
		Assert.Contains("open https://example.org/crane-training/about", g.Run("click 430 710;wait"));
		string credits = g.Screen("click 100 740;wait;click 600 490;wait;mouse 490 700;wait");
		Assert.Contains("button 480,693,128,32 usHL", credits);
		Assert.Contains("open https://example.org/crane-training/us", g.Run("click 490 700;wait"));
		Assert.Contains("open https://example.org/crane-training/them", g.Run("click 460 740;wait"));
		Assert.Contains("mainScreen", g.Screen("click 100 740;wait"));
		Assert.Contains("open https://example.org/crane-training/about", g.Run("click 630 740;wait"));
		foreach((string click, string load) in new[] { ("400 260", "load 1"), ("300 390", "load 3"), ("400 520", "load 5"), ("990 740", "load 1") }) {
			// Each level button needs its own fresh run, because a click loads a scene.
			g = new Game(start);
			Assert.Contains(load, g.Run(ToLevels + ";click " + click + ";wait 2"));
		}
		Assert.Contains("quit", new Game(start).Run("click 600 550;wait"));
	}

	[Fact]
	public void MusicPlaysOnceAndOutlivesSceneLoads() {
		Game g = new Game("0");
		Assert.Contains("play Music", g.Run("wait"));
		string back = g.Run(ToLevels + ";click 400 260;wait 2");
		Assert.Contains("load 1", back);
		Assert.NotNull(GameObject.Find("Music"));
		back = g.Run("click 930 740;wait 3");
		Assert.Contains("load 0", back);
		// Music survives the load of scene 1. Returning to scene 0 must not start it again, so the
		// only play Music comes from this run's first wait.
		Assert.DoesNotContain("play Music", back);
	}
}
