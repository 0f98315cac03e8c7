/*
 * Builds the level "game" through Program.Build, advances it with Host.Frame in steps of 0.02 s,
 * and checks positions, angles, texts, texture settings and PlayerPrefs after set numbers of
 * frames. xUnit makes a new instance for each test, but the scripts' statics persist between
 * tests, so the constructor reloads the level and resets Time.time, PlayerPrefs, the score and the
 * shield state. Tests cause game events by writing statics such as player.health, or by pressing
 * keys, which act only in the next frame. Named finds an object by name and gives null once the
 * object has been removed.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of shared/JOBS.md in the start's level "game", built from the real scripts of src/ and run frame by frame
// on the engine stand-in. Its camera sees x from -15 to 15 and y from -20 to 20.
public class JobTests {
	public JobTests () {
		Host.levelBuilder = Program.Build;
		Host.Load("game");
		// Load resets only timeSinceLevelLoad, so without this, destroy times and repeat times
		// would carry over from the previous test.
		Time.time = 0;
		PlayerPrefs.DeleteAll();
		scoreDisplayer.score = 0;
		shieldPosition.transisitionState = 0;
	}

	static void Run (int frames) {
		// Each frame is 0.02 s, so Run(50) plays one second.
		for (int i = 0; i < frames; i++) Host.Frame(0.02f);
	}

	static Transform Named (string name) {
		return Host.objects.Find(o => o.name == name)?.transform;
	}

	[Fact]
	public void SceneryScrollsAndGoesOutOfView () {
		Transform tree = Named("tree 1");
		Run(1);
		// Tree 1 starts at y 5, so one 0.02 s frame that moves it 0.6 is a speed of 30 units per
		// second.
		Assert.Equal(4.4f, tree.position.y, 3);
		Run(45);
		Assert.Null(Named("tree 1"));
	}

	[Fact]
	public void BoulderJumpsBackBelowMinus150 () {
		Transform boulder = Named("boulder");
		boulder.position = new Vector3(0, -149.5f, 0);
		Run(1);
		Assert.Equal(new Vector3(3, 100, -17), boulder.position);
	}

	[Fact]
	public void SpeedUpGrowsWhileAliveUpToMinus60 () {
		Run(50);
		// Fifty frames add 0.05 to -30, which is 0.001 a frame. At health 0 the speed must not
		// change, and once it reaches -60 it must stay there.
		Assert.Equal(-30.05f, staticSpeed.scrollingSpeed.y, 3);
		player.health = 0;
		Run(1);
		Assert.Equal(-30.05f, staticSpeed.scrollingSpeed.y, 3);
		player.health = 1;
		staticSpeed.scrollingSpeed = new Vector3(0, -60, 0);
		Run(1);
		Assert.Equal(-60, staticSpeed.scrollingSpeed.y);
		Host.Load("game");
		Run(1);
		// After a reload, one frame must give -30.001 again, so the speed starts over from -30.
		Assert.Equal(-30.001f, staticSpeed.scrollingSpeed.y, 3);
	}

	[Fact]
	public void WallTextureOffsetGrows () {
		Run(3);
		// An offset of 0.06 after three frames is 0.02 a frame, or 1 per second.
		Assert.Equal(0.06f, Named("wall").renderer.material.GetTextureOffset("_MainTex").x, 4);
	}

	[Fact]
	public void ScoreGrowsWithHealthStandsBelow0AndSlidesOutAt0 () {
		TextMesh text = Named("score").GetComponent<TextMesh>();
		Run(4);
		Assert.Equal("10", text.text);
		player.health = -1;
		Run(5);
		Assert.Equal(10, scoreDisplayer.score, 3);
		player.health = 0;
		Host.Frame(0.1f);
		// One frame of 0.1 s must move the score text from its start at x -10 to -6.
		Assert.Equal(-6, text.transform.position.x, 3);
		Run(80);
		Assert.Equal(10, scoreDisplayer.score, 3);
		Assert.Null(Named("score"));
	}

	static void AssertFlies (Transform shuriken, float x, float y, float targetX, int speed, int spin) {
		// The expected position is worked out with the same MoveTowards, from the start toward
		// (targetX, -16), using the last frame's deltaTime.
		Assert.Equal(Vector3.MoveTowards(new Vector3(x, y, -5), new Vector3(targetX, -16, -5), speed * Time.deltaTime), shuriken.position);
		Assert.Equal(spin, shuriken.eulerAngles.z);
	}

	[Fact]
	public void ShurikenFliesDownSpinningByItsSideAndGoesOutOfView () {
		Run(1);
		// Each shuriken heads for the far side: the right one aims at x -16 and turns +10 degrees,
		// the left one aims at 16 and turns -10.
		AssertFlies(Named("shuriken right"), 12, 10, -16, 30, 10);
		AssertFlies(Named("shuriken left"), -12, 10, 16, 30, -10);
		Run(70);
		Assert.Null(Named("shuriken right"));
	}

	[Fact]
	public void ShurikenAtX9GoesRightFasterAbove1000And2000AndLivesFourSeconds () {
		Transform shuriken = null;
		Run(1);
		for (int i = 0; i < 3; i++) {
			shuriken = new GameObject("shuriken").AddComponent<shurikenEnemy>().transform;
			shuriken.position = new Vector3(9, 0, -5);
			// Scores of 1000, 1001 and 2001 expect speeds of 30, 40 and 50, so a speed step
			// happens only when the score is strictly above 1000 and above 2000.
			scoreDisplayer.score = new[] { 1000, 1001, 2001 }[i];
			Run(1);
			AssertFlies(shuriken, 9, 0, 16, 30 + 10 * i, -10);
		}
		// The last shuriken has had 1 + 195 frames, 3.92 s, and must still exist; after 10 more
		// frames, 4.12 s, it must be gone.
		Run(195);
		Assert.Contains(shuriken.gameObject, Host.objects);
		Run(10);
		Assert.DoesNotContain(shuriken.gameObject, Host.objects);
	}

	[Fact]
	public void EnemyStartsAtAWholeXWalksCyclesTexturesTurnsMirroredAndStandsAt0 () {
		verticalMovementEnemy enemy = null;
		for (int i = 0; i < 100; i++) {
			Host.Load("game");
			Run(6);
			enemy = Named("enemy").GetComponent<verticalMovementEnemy>();
			// Six frames at speed -10 move the enemy -1.2 in x, so adding 1.2 recovers its random
			// start. The 100 reloads sample that start.
			float start = enemy.transform.position.x + 1.2f;
			Assert.InRange(start, -6.001f, 5.001f);
			Assert.Equal(Mathf.Round(start), start, 3);
		}
		Assert.Equal("run 1", enemy.mat.mainTexture.name);
		Run(15);
		Assert.Equal("run 0", enemy.mat.mainTexture.name);
		player.health = 0;
		enemy.moveMentSpeed = 10;
		for (int side = -1; side <= 1; side += 2) {
			enemy.transform.position = new Vector3(8.1f * side, 5, -5);
			Run(16);
			// With health 0 the enemy must stand still at ±8.1, with the sign of its speed and of
			// its mirrored x scale set by the side it is on.
			Assert.Equal(8.1f * side, enemy.transform.position.x);
			Assert.Equal(10 * side, enemy.moveMentSpeed);
			Assert.Equal(side * .37627542f, enemy.transform.localScale.x);
		}
	}

	[Fact]
	public void ShieldFollowsGrowsSpinsBySideAndShrinks () {
		Transform shield = Named("shield"), target = Named("player");
		shieldPosition.transisitionState = 1;
		Run(1);
		// State 1 must put the shield on the player in the very first frame.
		Assert.Equal(target.position, shield.position);
		Assert.Equal(0, shield.eulerAngles.z);
		Run(59);
		Assert.InRange(shield.localScale.x, 6.1f, 8.1f);
		float angle = shield.eulerAngles.z;
		Assert.True(angle < 0);
		target.position = new Vector3(6, 3, 0);
		Run(1);
		// With the target now to the right of the shield, a single frame must add 60 degrees.
		Assert.Equal(angle + 60, shield.eulerAngles.z);
		shieldPosition.transisitionState = 0;
		Run(70);
		Assert.Equal(0, shield.localScale.x);
	}

	[Fact]
	public void PowerIndicatorSetsItsCellPulsesWhileShownAndGoesOnWithNoMaterial () {
		powerIndicatorItem indicator = Named("indicator").GetComponent<powerIndicatorItem>();
		indicator.speed = 0;
		Time.time = 3;
		// Speed 0 keeps the indicator still, and the frame of 0.1 s takes the time from 3 to 3.1.
		Host.Frame(0.1f);
		Assert.Equal(1.058f, indicator.backGround.localScale.x, 3);
		Run(10);
		// A texture scale of (0.25, 0.5) selects one cell of a 4 by 2 grid, and the offset chooses
		// the cell.
		Assert.Equal(new Vector2(0.75f, 0.5f), indicator.mat.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0.25f, 0.5f), indicator.mat.GetTextureScale("_MainTex"));
		Assert.Equal(2, indicator.backGround.localScale.x, 3);
		indicator.renderer.enabled = false;
		Run(1);
		Assert.False(indicator.backGroundRender.enabled || indicator.backGroundRender2.enabled);
		indicator.renderer.enabled = true;
		// With no material, the script must still turn both background renderers on.
		indicator.mat = null;
		Run(1);
		Assert.True(indicator.backGroundRender.enabled && indicator.backGroundRender2.enabled);
	}

	// The buttons play, Menu and leader are at screen x 150, 300 and 450, y 300.
	static void Click (float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.Press(KeyCode.Mouse0);
		// One frame is needed because a pressed key counts only in the next frame.
		Run(1);
	}

	static gameEndMenu StartMenu () {
		Host.Load("game");
		// The first frame runs the level scripts' Start; the frame after AddMenu runs the menu's
		// Start.
		Run(1);
		Program.AddMenu();
		Run(1);
		return Object.FindObjectOfType<gameEndMenu>();
	}

	[Fact]
	public void EndMenuSavesAHigherBestAndItsButtonsHandOverAndLoad () {
		gameEndMenu menu = StartMenu();
		Assert.Equal(5, PlayerPrefs.GetFloat("gamebestScore"));
		Assert.Equal("best    :  5", menu.bestScoreTxtMesh.text);
		Assert.Equal("Height :  5", menu.currentScoreTxtMesh.text);
		// Pixel (300, 700) maps to world y (2 * 700 / 800 - 1) * 20 = 15, far from the buttons at
		// y -5, so this click must do nothing.
		Click(300, 700);
		Click(150, 300);
		Assert.Equal(5, PlayerPrefs.GetFloat("bestScore"));
		Assert.Null(Object.FindObjectOfType<gameEndMenu>());
		PlayerPrefs.SetFloat("gamebestScore", 200);
		// A stored best of 200 is above the score of 5, so it must be kept and shown.
		Assert.Equal("best    :  200", StartMenu().bestScoreTxtMesh.text);
		Click(300, 300);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		StartMenu();
		// Clearing the PlayerPrefs first shows that the score of 5 is written by the click itself.
		PlayerPrefs.DeleteAll();
		Click(450, 300);
		Assert.Equal(5, PlayerPrefs.GetFloat("score"));
		Assert.Equal("highScores", Application.loadedLevelName);
		StartMenu();
		PlayerPrefs.DeleteAll();
		Input.Press(KeyCode.Space);
		Run(1);
		Assert.Equal(5, PlayerPrefs.GetFloat("score"));
		Assert.Null(Object.FindObjectOfType<gameEndMenu>());
	}

	[Fact]
	public void TheStartBuildsRunsAndTakesTypedInput () {
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		System.Console.SetIn(new StringReader("run 1\nhealth 0\nmenu\nrun 1\nclick 450 300\nrun 1\nbogus\n"));
		Program.Main();
		string shown = output.ToString();
		// One frame moves 30 * 0.02 = 0.6 from (12, 10) toward (-16, -16), a distance of about
		// 38.21, which gives about (11.56, 9.59).
		Assert.Contains("shuriken right  position (11.56, 9.59, -5)", shown);
		Assert.Contains("text \"Height :  5\"", shown);
		Assert.Contains("level highScores: score 5, bestScore 5", shown);
		// The line "bogus" prints the usage line, which ends in "menu". Then the input runs out
		// and Main returns.
		Assert.EndsWith("menu\n", shown);
	}
}
