/*
 * Each test runs the player through Game.Run, usually once and sometimes twice, with a prefs file
 * of its own, and checks what the look commands printed. A missing line (null) means that object
 * or one of its parents is inactive, since Look prints only objects active in the hierarchy.
 * Numbers takes a line's numbers in order: three for position, three for euler angles, three for
 * scale, then those of whatever follows. Each key, axis or contact command runs one frame of
 * 1/Application.targetFrameRate seconds.
 */
using System.IO;
using Xunit;

// One test a job of the game.
public class JobTests {

	[Fact]
	public void SplashScreenShowsTheGrowingLogoThenStartsTheGame() {
		// At 3 s the splash screen is expected to be up, with the logo's x scale (number 6, after
		// position and angles) above 1; by 5 s both are inactive, so they have no line.
		string[] looks = Game.Looks(Game.Run(Game.Prefs(""), "wait 3", "look", "wait 2", "look"));
		Assert.NotNull(Game.Line(looks[0], "splashScreen"));
		Assert.True(Game.Numbers(Game.Line(looks[0], "logo"))[6] > 1);
		Assert.Null(Game.Line(looks[1], "splashScreen"));
		Assert.Null(Game.Line(looks[1], "logo"));
	}

	[Fact]
	public void ResumedGamePutsThePartsOnTheirSlotsInColour() {
		// PlayerPrefs reads this file once, when it is first used, so these flags are what the
		// scene is expected to resume from after only 0.1 s.
		string prefs = Game.Prefs("gotGPU=1\nplacedGPU=1\ninColor=1\ngotCDDrive=1\nplacedCDDrive=1\n");
		string look = Game.Looks(Game.Run(prefs, "wait 0.1", "look"))[0];
		Assert.StartsWith("GPUs (0.0134, 0.778, -0.221) (0, 0, 0)", Game.Line(look, "GPUs"));
		Assert.StartsWith("CDDrive (0.007, 0.8335, -0.21) (0, 0, 0)", Game.Line(look, "CDDrive"));
		Assert.EndsWith("RGBA(1, 1, 1, 0.67)", Game.Line(look, "CDDrive"));
		Assert.Contains("material motherBoard2Material", Game.Line(look, "motherboardRenderer"));
		Assert.Contains("material tileMaterial", Game.Line(look, "Tile"));
	}

	[Fact]
	public void PauseMenuAndFootnotesToggle() {
		// The booleans follow C, F, F, C, C: C opens the pause menu, F swaps it for the footnotes,
		// F again leaves neither, and C opens and then closes the pause menu.
		string[] looks = Game.Looks(Game.Run(Game.Prefs(""), "C", "look", "F", "look", "F", "look", "C", "look", "C", "look"));
		Assert.Equal(new[] { true, false, false, true, false }, System.Array.ConvertAll(looks, look => Game.Line(look, "pause") != null));
		Assert.Equal(new[] { false, true, false, false, false }, System.Array.ConvertAll(looks, look => Game.Line(look, "footnotes") != null));
	}

	[Fact]
	public void RestartWipesTheSaveAndBuildsTheLevelAnew() {
		string prefs = Game.Prefs("gotGPU=1\nplacedGPU=1\ninColor=1\n");
		// R comes after C because R alone does nothing (see RuleTests). A fresh Program.Build is
		// expected: the prefs are emptied, the splash is back, GPUs is at its built spot (5, 1.5,
		// 5), and Tile's Renderer has no material again.
		string look = Game.Looks(Game.Run(prefs, "wait 5", "C", "R", "wait 0.1", "look"))[0];
		Assert.Equal("", File.ReadAllText(prefs));
		Assert.NotNull(Game.Line(look, "splashScreen"));
		Assert.StartsWith("GPUs (5, 1.5, 5)", Game.Line(look, "GPUs"));
		Assert.DoesNotContain("material", Game.Line(look, "Tile"));
	}

	[Fact]
	public void SaveAndQuitEndsTheGameAndTheNextStartResumes() {
		string prefs = Game.Prefs("");
		// Q in the pause menu sets Application.quit, which ends the command loop before the final
		// look, so nothing is printed. The second run then resumes from the saved placedGPU.
		Assert.Empty(Game.Looks(Game.Run(prefs, "enter Player GPUs", "wait 4", "C", "Q", "look")));
		Assert.Contains("placedGPU=1", File.ReadAllText(prefs));
		string look = Game.Looks(Game.Run(prefs, "wait 0.1", "look"))[0];
		Assert.StartsWith("GPUs (0.0134, 0.778, -0.221)", Game.Line(look, "GPUs"));
	}

	[Fact]
	public void SavePointSavesOnReturnAndShowsItOnTheBlock() {
		string prefs = Game.Prefs("");
		// The looks come after pressing Return away from the block (0), after stepping onto the
		// SaveBlock (1), after Return there (2), and after entering and leaving it (3).
		string[] looks = Game.Looks(Game.Run(prefs, "enter Player GPUs", "wait 4", "Return", "look", "enter Player SaveBlock", "look",
			"Return", "look", "enter Player SaveBlock", "exit Player SaveBlock", "look"));
		Assert.Contains("material HordeSaveMaterial", Game.Line(looks[0], "renderer4"));
		Assert.NotNull(Game.Line(looks[1], "pressEnterSave"));
		Assert.Null(Game.Line(looks[2], "pressEnterSave"));
		Assert.Contains("material SteveSaveMaterial", Game.Line(looks[2], "renderer4"));
		Assert.Contains("gameSaved=1", File.ReadAllText(prefs));
		Assert.Null(Game.Line(looks[3], "pressEnterSave"));
	}

	[Fact]
	public void GPUSlidesOntoTheMotherboardUnderTheCloseUpCamera() {
		// Entering runs one frame, so the first look already has the GPU at its slot's x and z,
		// partway down in y, under getCam at depth 2. The camera is still at depth 2 at 2 s and
		// back at 0 by 4 s, and a second contact moves nothing.
		string[] looks = Game.Looks(Game.Run(Game.Prefs(""), "enter Player GPUs", "look", "wait 2", "look", "wait 2", "look",
			"enter Player GPUs", "look"));
		float[] gpu = Game.Numbers(Game.Line(looks[0], "GPUs"));
		Assert.Equal(new[] { 0.0134f, -0.221f, 0, 0, 0 }, new[] { gpu[0], gpu[2], gpu[3], gpu[4], gpu[5] });
		Assert.InRange(gpu[1], 1.25f, 1.3f);
		Assert.EndsWith("depth 2", Game.Line(looks[0], "getCam"));
		Assert.StartsWith("GPUs (0.0134, 0.778, -0.221)", Game.Line(looks[1], "GPUs"));
		Assert.EndsWith("depth 2", Game.Line(looks[1], "getCam"));
		Assert.EndsWith("depth 0", Game.Line(looks[2], "getCam"));
		Assert.StartsWith("GPUs (0.0134, 0.778, -0.221)", Game.Line(looks[3], "GPUs"));
		Assert.EndsWith("depth 0", Game.Line(looks[3], "getCam"));
	}

	[Fact]
	public void PlacedGPUBringsColour() {
		// "Size: 4" is printed by the game, not by the host.
		string output = Game.Run(Game.Prefs("gotGPU=1\nplacedGPU=1\n"), "wait 0.1", "look");
		string look = Game.Looks(output)[0];
		Assert.Contains("Size: 4", output);
		foreach (string[] painted in new[] { new[] { "Tile", "tileMaterial" }, new[] { "Wall", "wallMaterial" }, new[] { "Sky", "skyMaterial" },
			new[] { "Grass", "grassMaterial" }, new[] { "poster2", "posterMaterial" }, new[] { "TDOBottom", "TDOMaterial" },
			new[] { "AnimWall", "animWallMaterial" }, new[] { "Football", "footballMaterial" }, new[] { "fieldGoal5", "fieldGoalMaterial" },
			new[] { "CDDriveSign1", "CDDriveSign1Material" } }) {
			// The trailing space ends the name, so a name that is only the start of a longer one
			// does not match.
			Assert.Contains("material " + painted[1] + " ", Game.Line(look, painted[0]));
		}
	}

	[Fact]
	public void KickedFootballScoresAndComesBack() {
		// hit gives OnCollisionEnter to both objects in the same frame. 8 s after the goal
		// contact, the ball is expected back at its built spot, kinematic, and the CPU down from y
		// 31.5 to 1.5.
		string[] looks = Game.Looks(Game.Run(Game.Prefs(""), "hit Player Football", "look", "enter Football Goal", "wait 8", "look"));
		Assert.EndsWith("velocity (0, 15, 10)", Game.Line(looks[0], "Football"));
		Assert.StartsWith("Football (14.82, 0.5, 60) (0, 0, 0)", Game.Line(looks[1], "Football"));
		Assert.EndsWith(" kinematic", Game.Line(looks[1], "Football"));
		Assert.StartsWith("CPU (14.82, 1.5, 75.8)", Game.Line(looks[1], "CPU"));
	}

	[Fact]
	public void CPUFallsAfterTheGoalAndIsPlaced() {
		string[] looks = Game.Looks(Game.Run(Game.Prefs(""), "enter Football Goal", "wait 10", "look", "enter Player CPU", "wait 4", "enter Player CPU", "look"));
		Assert.StartsWith("CPU (14.82, 1.5, 75.8)", Game.Line(looks[0], "CPU"));
		Assert.StartsWith("CPU (0.143, 0.778, -0.201) (0, 0, 0) (0.0294, 0.005, 0.0426)", Game.Line(looks[1], "CPU"));
		Assert.EndsWith("depth 0", Game.Line(looks[1], "getCam"));
	}

	[Fact]
	public void ShiftSwitchesRetroAndModernModes() {
		// The expected lines end in the refresh rate. The stub's currentResolution reports
		// Application.targetFrameRate there, and that same value sets how long each host frame
		// lasts.
		string output = Game.Run(Game.Prefs("gotCPU=1\nplacedCPU=1\n"), "LeftShift", "look", "RightShift", "look");
		string[] looks = Game.Looks(output);
		Assert.Contains("ModernMode = False\n427 x 240 - 15\n", output);
		Assert.NotNull(Game.Line(looks[0], "leftBar"));
		Assert.NotNull(Game.Line(looks[0], "rightBar"));
		Assert.Contains("ModernMode = True\n1920 x 1080 - 60\n", output);
		Assert.Null(Game.Line(looks[1], "leftBar"));
		Assert.Null(Game.Line(looks[1], "rightBar"));
	}

	[Fact]
	public void NVRAMFallsAfterTheSaveAndIsPlaced() {
		string[] looks = Game.Looks(Game.Run(Game.Prefs(""), "enter Player SaveBlock", "Return", "wait 10", "look", "enter Player NVRAM", "wait 4", "enter Player NVRAM", "look"));
		Assert.StartsWith("NVRAM (40.41, 1.5, 4.95)", Game.Line(looks[0], "NVRAM"));
		Assert.StartsWith("NVRAM (0.194, 0.778, -0.282) (0, 0, 0) (0.0192, 0.005, 0.0392)", Game.Line(looks[1], "NVRAM"));
		Assert.EndsWith("depth 0", Game.Line(looks[1], "getCam"));
	}

	[Fact]
	public void CDDriveGoesClearAndChangesTheMotherboard() {
		string[] looks = Game.Looks(Game.Run(Game.Prefs(""), "enter Player CDDrive", "look", "wait 4", "enter Player CDDrive", "look"));
		Assert.EndsWith("RGBA(1, 1, 1, 0.67)", Game.Line(looks[0], "CDDrive"));
		Assert.EndsWith("depth 2", Game.Line(looks[0], "getCam"));
		Assert.DoesNotContain("material", Game.Line(looks[0], "motherboardRenderer"));
		Assert.StartsWith("CDDrive (0.007, 0.8335, -0.21)", Game.Line(looks[1], "CDDrive"));
		Assert.EndsWith("depth 0", Game.Line(looks[1], "getCam"));
		Assert.Contains("material motherBoard2Material", Game.Line(looks[1], "motherboardRenderer"));
	}

	[Fact]
	public void PlayerWalksLooksJumpsAndLandsWithSound() {
		// Axis values stay until they are set again, so Jump is still 1 when the Floor contact
		// lands the player. The output must show a jump, a landing and a second jump.
		string output = Game.Run(Game.Prefs("placedCDDrive=1\n"), "axis Mouse X 5", "axis Mouse Y 5", "axis Vertical 1", "wait 0.1",
			"axis Mouse X 0", "axis Mouse Y 0", "look", "axis Jump 1", "wait 0.1", "hit Player Floor", "axis Vertical 0", "wait 0.1", "look");
		string[] looks = Game.Looks(output);
		float[] body = Game.Numbers(Game.Line(looks[0], "Player"));
		float[] camera = Game.Numbers(Game.Line(looks[0], "Main Camera"));
		// Numbers 3 to 5 are euler angles and 9 to 11 the Player's velocity. The camera's pitch
		// above 270 is a negative pitch, since angles run from 0 to 360, and the camera shares the
		// body's yaw as its child.
		Assert.True(body[4] > 0 && camera[3] > 270 && camera[4] == body[4]);
		Assert.True(body[9] > 0 && body[11] > body[9]);
		Assert.EndsWith("playing", Game.Line(looks[0], "walkSound"));
		Assert.Contains("Playing jumoSound\nPlaying landSound\nPlaying jumoSound\n", output);
		Assert.DoesNotContain("playing", Game.Line(looks[1], "walkSound"));
		// In retro mode, one frame of each mouse axis at 5 is expected to give yaw 5 and pitch 355
		// (-5 degrees).
		string retro = Game.Looks(Game.Run(Game.Prefs("placedCPU=1\n"), "LeftShift", "axis Mouse X 5", "axis Mouse X 0", "axis Mouse Y 5", "axis Mouse Y 0", "look"))[0];
		Assert.StartsWith("Main Camera (0, 1.6, 0) (355, 5, 0)", Game.Line(retro, "Main Camera"));
	}

	[Fact]
	public void BouncePadThrowsThePlayerUp() {
		string look = Game.Looks(Game.Run(Game.Prefs(""), "hit Player Bounce", "axis Jump 1", "wait 0.5", "look"))[0];
		Assert.EndsWith("velocity (0, 2000, 0)", Game.Line(look, "Player"));
	}

	[Fact]
	public void ButtonRaisesTheWall() {
		string look = Game.Looks(Game.Run(Game.Prefs(""), "enter Player Button", "look"))[0];
		Assert.StartsWith("Wall (0, 1, 0)", Game.Line(look, "Wall"));
	}

	[Fact]
	public void GameOverShowsOnceAllPartsArePlaced() {
		// With all four parts saved as placed, gameOver is expected at the start and gone 1 s
		// after Space.
		string prefs = Game.Prefs("placedGPU=1\nplacedCPU=1\nplacedNVRAM=1\nplacedCDDrive=1\n");
		string[] looks = Game.Looks(Game.Run(prefs, "wait 0.1", "look", "Space", "wait 1", "look"));
		Assert.NotNull(Game.Line(looks[0], "gameOver"));
		Assert.Null(Game.Line(looks[1], "gameOver"));
	}
}
