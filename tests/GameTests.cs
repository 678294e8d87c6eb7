/*
 * Drives Host through scripted input lines and checks the status text it returns. Each Plays case
 * opens a level, sends each semicolon-separated line as one Step, and requires every
 * semicolon-separated part of the expected text to appear in the last status only. WizardBobs
 * checks the wizard's height over 320 empty steps.
 */
using Xunit;

public class GameTests {

	[Theory]
	[InlineData("Menu", "ButtonA1", "Menu")]
	[InlineData("Menu", "ButtonA1;;ButtonA1", "Arena")]
	[InlineData("Arena", "LeftThumbstickX1=1", "aiming A at (0.24,")]
	[InlineData("Arena", "LeftThumbstickX1=0.1", "aiming A at (0.00,")]
	[InlineData("Arena", "LeftThumbstickX1=1;ButtonB1;", "flying B at (1.21,;sounds 1")]
	[InlineData("Arena", "ButtonA1;;trigger Bolt Wizard;ButtonB1", "aiming A")]
	[InlineData("Arena", "LeftThumbstickX1=1;ButtonB1;;trigger Ball Bolt", "aiming B;Ball force (72.76, 291.04")]
	[InlineData("Arena", "trigger Ball Wizard", "sounds 1")]
	[InlineData("Arena", ";;", "glow 0.19")]
	[InlineData("Arena", ";;;;;;;;;;;;;;;;", "glow 0.97")]
	[InlineData("Arena", "ButtonA1;;trigger Debris Bolt", "Ball force (0.00, -200.00;Debris force (0.00, -200.00")]
	[InlineData("Arena", "ButtonB1;;trigger Debris Bolt", "Ball force (200.00, 0.00;Debris force (200.00, 0.00")]
	[InlineData("Arena", "ButtonX1;;trigger Debris Bolt", "Ball force (-200.00, 0.00;Debris force (-200.00, 0.00")]
	[InlineData("Arena", "ButtonY1;;trigger Debris Bolt", "Ball force (0.00, 200.00;Debris force (0.00, 200.00")]
	[InlineData("Arena", "collide Wizard Ball 2.5", "life 3 flames 3")]
	[InlineData("Arena", "collide Wizard Ball 2.4", "life 4 flames 4;Ball force (0.00, 300.00")]
	[InlineData("Arena", "collide Wizard Ball 3;collide Wizard Ball 3;collide Wizard Ball 3;collide Wizard Ball 3", "End1")]
	public void Plays (string level, string lines, string expected) {
		var host = new Host(level);
		string last = null;
		// An empty segment, as in ;;, is a Step with no words, so every object updates with no
		// keys held.
		foreach(var line in lines.Split(';'))
			last = host.Step(line);
		foreach(var part in expected.Split(';'))
			Assert.Contains(part, last);
	}

	[Fact]
	public void WizardBobs () {
		var host = new Host("Arena");
		var wizard = host.Find("Wizard").transform;
		// Each empty step must move the wizard's height and keep it within 0.1 of zero.
		for(int i = 0; i < 320; i++)
		{
			var before = wizard.position.y;
			host.Step("");
			Assert.InRange(wizard.position.y, -0.1f, 0.1f);
			Assert.NotEqual(before, wizard.position.y);
		}
	}
}
