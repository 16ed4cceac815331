/*
 * Wrong-state inputs are expected to change nothing: no looks are lost, no prefs are rewritten,
 * and no part moves.
 */
using System.IO;
using Xunit;

// The rules the jobs rest on: the harmless mistakes the scripts check for.
public class RuleTests {

	[Fact]
	public void ShiftDoesNothingBeforeTheCPUIsPlaced() {
		string output = Game.Run(Game.Prefs(""), "LeftShift", "RightShift", "look");
		Assert.DoesNotContain("ModernMode", output);
		Assert.Null(Game.Line(Game.Looks(output)[0], "leftBar"));
	}

	[Fact]
	public void RestartAndQuitActOnlyInThePauseMenu() {
		string prefs = Game.Prefs("placedGPU=1\n");
		Assert.Single(Game.Looks(Game.Run(prefs, "R", "Q", "F", "R", "Q", "look")));
		Assert.Equal("placedGPU=1\n", File.ReadAllText(prefs));
	}

	[Fact]
	public void OnlyThePlayerCollectsAPart() {
		string output = Game.Run(Game.Prefs(""), "enter Football GPUs", "wait 4", "look");
		string look = Game.Looks(output)[0];
		Assert.StartsWith("GPUs (5, 1.5, 5)", Game.Line(look, "GPUs"));
		Assert.EndsWith("depth 0", Game.Line(look, "getCam"));
		Assert.DoesNotContain("Size:", output);
	}

	[Fact]
	public void NoSecondJumpBeforeLanding() {
		string[] looks = Game.Looks(Game.Run(Game.Prefs(""), "axis Jump 1", "wait 0.5", "look", "hit Player Floor", "wait 0.1", "look"));
		// The stub body has no gravity, so holding Jump for 0.5 s must add just one 300. Only
		// after a Floor contact does a second jump raise the velocity to 600.
		Assert.EndsWith("velocity (0, 300, 0)", Game.Line(looks[0], "Player"));
		Assert.EndsWith("velocity (0, 600, 0)", Game.Line(looks[1], "Player"));
	}
}
