/*
 * Covers small shared helpers: the right-to-left switch and digit formatting, NumericSpinner's
 * parsing and clamping, and HexColorTextBox's commit. The right-to-left flag and
 * InvariantDigitsOnly are static, so the first test resets both in finally to keep later tests
 * from running under them.
 */
using App.Access;
using App.Flyout;
using App.Settings;
using System.Drawing;
using Xunit;

namespace App.Tests;

public class InfrastructureTests
{
	[Fact]
	public void DirectionPicksTextsAndDigits()
	{
		try
		{
			LocalizationHelper.SetRightToLeft(true);
			Assert.Equal("rtl", LocalizationHelper.SelectByDirection("rtl", "ltr"));
			// With right-to-left on, -305 comes out in Arabic-Indic digits with the minus sign
			// kept in front. InvariantDigitsOnly switches the output back to ASCII digits.
			Assert.Equal("-\u0663\u0660\u0665", NumberFormatting.ToLocalizedDigits(-305));
			NumberFormatting.InvariantDigitsOnly = true;
			Assert.Equal("305", NumberFormatting.FormatNumber(305));
			NumberFormatting.InvariantDigitsOnly = false;
			LocalizationHelper.SetRightToLeft(false);
			Assert.Equal("ltr", LocalizationHelper.SelectByDirection("rtl", "ltr"));
			Assert.Equal("305", NumberFormatting.FormatNumber(305));
		}
		finally
		{
			NumberFormatting.InvariantDigitsOnly = false;
			LocalizationHelper.SetRightToLeft(false);
		}
	}

	[Fact]
	public void SpinnerParsesLocalDigitsClampsAndKeepsItsValueOnBadInput()
	{
		// Local digits parse like ASCII ones and a trailing percent sign is ignored, but a
		// seven-digit string is refused.
		Assert.True(NumericSpinner.TryParseValue("\u0661\u0662 %", out int value));
		Assert.Equal(12, value);
		Assert.False(NumericSpinner.TryParseValue("1234567", out _));
		var spinner = new NumericSpinner(1, 50, 12);
		int raised = 0;
		spinner.AddValueChanged(v => raised = v);
		// CommitValue clamps 99 to the maximum of 50 and raises the change with the clamped value.
		// Text that does not parse then leaves the value at 50.
		spinner.ValueBox().Text = "99";
		spinner.CommitValue();
		Assert.Equal(50, spinner.Value());
		Assert.Equal(50, raised);
		spinner.ValueBox().Text = "abc";
		spinner.CommitValue();
		Assert.Equal(50, spinner.Value());
	}

	[Fact]
	public void HexBoxCommitsAValidColourOnceAndRevertsAnInvalidOne()
	{
		var box = new HexColorTextBox(Color.Red);
		var changes = new List<Color>();
		box.AddColorChanged(changes.Add);
		// Commit is private. A valid hex raises ColorChanged once, and "zzz" restores the text of
		// the last good colour without raising a second event.
		var commit = typeof(HexColorTextBox).GetMethod("Commit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		box.Text = "#00ff00";
		commit.Invoke(box, null);
		box.Text = "zzz";
		commit.Invoke(box, null);
		Assert.Equal(new[] { Color.FromArgb(255, 0, 255, 0).ToArgb() }, changes.Select(c => c.ToArgb()));
		Assert.Equal(HexColor.ToHexString(Color.FromArgb(255, 0, 255, 0)), box.Text);
	}
}
