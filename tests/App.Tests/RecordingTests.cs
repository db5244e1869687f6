using System.Drawing;
using System.Drawing.Drawing2D;
using App.Settings;
using Xunit;

namespace App.Tests;

public class RecordingTests
{
	[Fact]
	public void SmootherStartsAtThePointerThenMovesHalfWayTowardsIt()
	{
		var smoother = new PointSmoother();
		Assert.Equal(new PointF(10, 10), smoother.Start(new Point(10, 10)));
		Assert.Equal(new PointF(20, 15), smoother.Smooth(new Point(30, 20)));
		Assert.Equal(new PointF(25, 17.5f), smoother.Smooth(new Point(30, 20)));
		// A smoother never started begins at its first point instead of the origin.
		Assert.Equal(new PointF(40, 40), new PointSmoother().Smooth(new Point(40, 40)));
	}

	[Fact]
	public void StrokeIsDrawnThroughItsPointsWithTheWidthClamped()
	{
		using var bitmap = new Bitmap(100, 60);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			graphics.Clear(Color.White);
			CurveRenderer2.DrawStroke(graphics, new[] { new PointF(10, 10), new PointF(50, 10), new PointF(90, 10) }, Color.Red, 40, 6f, 0);
			CurveRenderer2.DrawStroke(graphics, new List<PointF> { new PointF(50, 45) }, Color.Blue, 8, 200f, 0);
			CurveRenderer2.DrawStroke(graphics, new List<PointF>(), Color.Blue, 8, 200f, 0);
		}
		Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(50, 10).ToArgb());
		Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(85, 11).ToArgb());
		// Width 40 is clamped to 6, so 10 pixels below the line stays white.
		Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(50, 20).ToArgb());
		// A single point is a dot of the pen's width.
		Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(50, 45).ToArgb());
		Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(50, 52).ToArgb());
	}

	[Fact]
	public void OverlayShowsWhatItsHandlersPaintAndTheKeyColourElsewhere()
	{
		using var overlay = new OverlayForm { Bounds = new Rectangle(0, 0, 80, 60) };
		overlay.AddPaintHandler((graphics, clip) =>
		{
			// Copying transparent pixels over the clip must not leave black behind.
			graphics.CompositingMode = CompositingMode.SourceCopy;
			using (var clear = new SolidBrush(Color.Transparent)) graphics.FillRectangle(clear, clip);
			graphics.FillRectangle(Brushes.Red, 10, 10, 20, 20);
		});
		using var bitmap = new Bitmap(80, 60);
		overlay.DrawToBitmap(bitmap, new Rectangle(0, 0, 80, 60));
		Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(20, 20).ToArgb());
		Assert.Equal(overlay.TransparencyKey.ToArgb(), bitmap.GetPixel(60, 40).ToArgb());
	}
}
