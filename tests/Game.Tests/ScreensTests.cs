/*
 * Checks the slide, win and end screens reached from scenes "3", "5", "7" and "8": their buttons,
 * links and scene loads, and the timed page turns. Each load is checked after a couple of waits,
 * so the load can print.
 */
using Xunit;

public class ScreensTests {
	[Fact]
	public void IntroSlidesFadeInTurnAndLeadToTheLevel() {
		Game g = new Game("3");
		string first = g.Screen("wait 26;mouse 120 340;wait");
		Assert.Contains("guitexture Slide1 0.5", first);
		Assert.Contains("guitexture Slide1Text 0.5", first);
		Assert.Contains("guitexture Slide2 0", first);
		Assert.Contains("button 102,330,50,50 Next2HL", first);
		Assert.Equal(4, AnimTime.time);
		string second = g.Screen("click 120 340;wait 30");
		Assert.Contains("play BoxGrabbed", second);
		// The newline makes this match only the alpha 0, never the 0.5 that starts the same way.
		Assert.Contains("guitexture Slide1 0\n", second);
		Assert.Contains("guitexture Slide2 0.5", second);
		Assert.Contains("button 205,713,50,50 NextUS", g.Screen("click 120 340;wait 30"));
		string end = g.Screen("click 230 740;wait;mouse 460 740;wait");
		Assert.Contains("texture 0,0,1024,768 LS", end);
		Assert.Contains("button 448,723,256,64 LinkHL", end);
		Assert.Contains("open https://example.org/crane-training/level2", g.Run("click 460 740;wait"));
		Assert.Contains("load 3", g.Run("click 860 740;wait 2"));
		Assert.Contains("button 964,723,50,50 NextHL", g.Screen("mouse 990 740;wait"));
		Assert.Contains("texture 0,0,1024,768 LS", g.Screen("click 990 740;wait"));
		Assert.Contains("load 4", g.Run("click 990 740;wait 2"));
		// Scene 5 returns to the menu by itself, since its button is clicked without any setup.
		Assert.Contains("load 0", new Game("5").Run("wait;click 930 740;wait 2"));
	}

	[Fact]
	public void WinScreenLeadsToTheMenuOrBackToLevel3() {
		Game g = new Game("7");
		string screen = g.Screen("mouse 990 740;wait");
		Assert.Contains("texture 0,0,1024,768 win", screen);
		Assert.Contains("button 964,723,50,50 NextHL", screen);
		Assert.Contains("button 844,723,50,50 BackUS", screen);
		Assert.Contains("button 448,723,256,64 linkHL", g.Screen("mouse 460 740;wait"));
		Assert.Contains("open https://example.org/crane-training/thanks", g.Run("click 460 740;wait"));
		Assert.Contains("load 5", g.Run("click 860 740;wait 2"));
		Assert.Contains("load 0", new Game("7").Run("wait;click 990 740;wait 2"));
	}

	[Fact]
	public void EndScreenTurnsItsPagesAndReturnsToTheMenu() {
		Game g = new Game("8");
		Assert.Contains("texture 0,0,1024,768 LS01", g.Screen("wait"));
		Assert.Contains("texture 0,0,1024,768 LS02", g.Screen("wait 500"));
		Assert.Contains("aboutScreen", g.Screen("click 600 460;wait"));
		Assert.Contains("LS02", g.Screen("click 970 745;wait"));
		Assert.Contains("creditsScreen", g.Screen("click 600 520;wait"));
		Assert.Contains("LS02", g.Screen("click 970 745;wait"));
		Assert.Contains("load 1", g.Run("click 600 380;wait 2"));
		g = new Game("8");
		// The end screen's automatic return to the menu falls after 1499 waits and within the next
		// three.
		Assert.DoesNotContain("load 0", g.Run("wait 1499"));
		Assert.Contains("load 0", g.Run("wait 3"));
	}
}
