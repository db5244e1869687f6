/*
 * Runs OcrService on text drawn in DejaVu Sans and on a blank image. It then reaches
 * ReceiptParser's private rules through Rule, which invokes a static method by name and casts the
 * result. The rule tests cover the Luhn check and card grouping, turning misread characters into
 * digits, trimming noise, fixing an IBAN prefix, and merging overlapping fields.
 */
using System.Drawing;
using System.Reflection;
using App.Settings;
using Xunit;
using static App.Settings.ReceiptParser.FieldKind;

namespace App.Tests;

public class OcrTests
{
	[Fact]
	public async Task RecognisesARenderedEnglishLineWithWordBoxesInImagePixels()
	{
		using var image = new Bitmap(360, 50);
		using (Graphics g = Graphics.FromImage(image))
		{
			g.Clear(Color.White);
			using var font = new Font("DejaVu Sans", 16);
			g.DrawString("Invoice total 56.78", font, Brushes.Black, 10, 10);
		}
		// RecognizeAsync returns one result whose groups are lines. A single line is expected
		// here, with one region per word.
		RegionGroup line = Assert.Single(Assert.Single(await OcrService.RecognizeAsync(image)).GetGroups());
		Assert.Equal("Invoice total 56.78", line.GetName());
		RectangleF first = line.GetRegions()[0].GetBounds(), second = line.GetRegions()[1].GetBounds();
		Assert.Equal("total", line.GetRegions()[1].GetName());
		// The text is drawn at (10,10), so the ranges leave room for font rendering. The first
		// word starts between x 5 and 20, and the second word ends before x 200 on the 360-wide
		// image.
		Assert.InRange(first.X, 5, 20);
		Assert.InRange(second.Y, 5, 25);
		Assert.True(first.Right < second.Left && second.Right < 200);
	}

	[Fact]
	public async Task AnEmptyImageGivesNoLines()
	{
		using var image = new Bitmap(300, 200);
		using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.White);
		Assert.Empty(Assert.Single(await OcrService.RecognizeAsync(image)).GetGroups());
	}

	/// <summary>
	/// The args must match the private method's parameters, because Invoke throws if they differ.
	/// </summary>
	private static T Rule<T>(string name, params object[] args) => (T)typeof(ReceiptParser).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);

	/// <summary>
	/// Asks about the whole list, from index 0 to the last part.
	/// </summary>
	private static bool Grouping(params string[] parts) => Rule<bool>("IsCardGrouping", parts.ToList(), 0, parts.Length - 1);

	[Fact]
	public void CardNumbersNeedTheLuhnChecksumOrACardGrouping()
	{
		// 79927398713 is the usual Luhn example. The 16-digit number ending in 9 passes Luhn and
		// is classified as a card number, while changing the last digit to 8 breaks the checksum
		// and gives null.
		Assert.True(Rule<bool>("PassesLuhn", "79927398713"));
		Assert.Equal(CardNumber, Rule<ReceiptParser.FieldKind?>("ClassifyNumber", "2221000000000009", false));
		Assert.Null(Rule<ReceiptParser.FieldKind?>("ClassifyNumber", "2221000000000008", false));
		// Groups of 4-4-4-4 and 4-6-5 count as card groupings. 4-3-4 does not, and neither does a
		// group that holds a letter O.
		Assert.True(Grouping("2221", "0000", "0000", "0001"));
		Assert.True(Grouping("2221", "000000", "00001"));
		Assert.False(Grouping("2221", "000", "0000"));
		Assert.False(Grouping("2221", "O000", "0000", "0001"));
	}

	[Fact]
	public void OcrConfusionsInMostlyNumericTextBecomeDigits()
	{
		// In a mostly numeric token, a letter O becomes 0, while a word such as Sale is left
		// alone. TrimNoise strips the stray l and ] around digits but keeps brackets around
		// letters. FixIbanPrefix turns the misread 68 into GB.
		Assert.Equal("501", Rule<string>("NormalizeDigits", "5O1"));
		Assert.Equal("Sale", Rule<string>("NormalizeDigits", "Sale"));
		Assert.Equal("1234", Rule<string>("TrimNoise", "l1234]"));
		Assert.Equal("[ab]", Rule<string>("TrimNoise", "[ab]"));
		Assert.Equal("GB82WEST", Rule<string>("FixIbanPrefix", "68B2WEST"));
	}

	[Fact]
	public void OverlappingFieldsMergeIntoTheLargerOnesKind()
	{
		// The phone box (x 0..10) overlaps the card box (x 5..45), so they merge into (0,0,45,10)
		// with the wider box's kind. The e-mail box touches neither and stays as it is.
		List<(ReceiptParser.FieldKind, RectangleF)> found = [(Phone, new RectangleF(0, 0, 10, 10)), (CardNumber, new RectangleF(5, 0, 40, 10)), (Email, new RectangleF(100, 0, 10, 10))];
		List<(ReceiptParser.FieldKind, RectangleF)> merged = Rule<List<(ReceiptParser.FieldKind, RectangleF)>>("MergeOverlapping", found);
		Assert.Equal([(CardNumber, new RectangleF(0, 0, 45, 10)), (Email, new RectangleF(100, 0, 10, 10))], merged);
	}
}
