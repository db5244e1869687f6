/*
 * Checks HexColor parsing and two image effects on 40x40 bitmaps: BitmapPixelator averaging an
 * area in blocks and BlurEffect softening a hard edge.
 */
using System.Drawing;
using App.Flyout;
using Xunit;

namespace App.Tests;

public class RulesTests
{
	[Fact]
	public void HexColorParsesSixAndThreeDigitFormsAndRefusesOthers()
	{
		// Surrounding spaces and the # are optional and case does not matter. In the three-digit
		// form each digit doubles, so f80 becomes FF8800. Five digits or a non-hex digit fail, and
		// null returns false instead of throwing.
		Assert.True(HexColor.TryParseHex(" #1A2b3C ", out Color color));
		Assert.Equal(Color.FromArgb(255, 0x1A, 0x2B, 0x3C), color);
		Assert.True(HexColor.TryParseHex("f80", out color));
		Assert.Equal(Color.FromArgb(255, 0xFF, 0x88, 0x00), color);
		Assert.False(HexColor.TryParseHex("#12345", out _));
		Assert.False(HexColor.TryParseHex("#12345G", out _));
		Assert.False(HexColor.TryParseHex(null, out _));
	}

	[Fact]
	public void PixelatingAnAreaAveragesItsBlocksAndLeavesTheRestAlone()
	{
		using var source = new Bitmap(40, 40);
		using (Graphics g = Graphics.FromImage(source))
		{
			g.Clear(Color.White);
			// One-pixel black stripes at every even x make a half-black pattern. A 2-pixel block
			// average then lands in mid-grey, while (30,20), on a stripe outside the pixelated x
			// 0..19, stays black.
			for (int x = 0; x < 40; x += 2) g.FillRectangle(Brushes.Black, x, 0, 1, 40);
		}
		using var target = new Bitmap(source);
		using (Graphics g = Graphics.FromImage(target)) BitmapPixelator.DrawPixelated(g, source, new Rectangle(0, 0, 20, 40), 2);
		Color inside = target.GetPixel(8, 20);
		Assert.InRange(inside.R, 60, 200);
		Assert.Equal(Color.Black.ToArgb(), target.GetPixel(30, 20).ToArgb());
	}

	[Fact]
	public void SofteningBlendsAHardEdge()
	{
		using var source = new Bitmap(40, 40);
		using (Graphics g = Graphics.FromImage(source))
		{
			g.Clear(Color.White);
			g.FillRectangle(Brushes.Black, 0, 0, 20, 40);
		}
		using Bitmap soft = BlurEffect.SoftenBitmap(source, 4);
		Assert.Equal(source.Size, soft.Size);
		Assert.InRange(soft.GetPixel(20, 20).R, 30, 225);
		Assert.True(soft.GetPixel(2, 20).R < 60);
	}
}
