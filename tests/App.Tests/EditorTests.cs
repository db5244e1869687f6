/*
 * Drives the canvas control directly on small in-memory pages. NewCanvas sizes a canvas to its
 * page, Drag replays a left-button press, move and release through the canvas's protected mouse
 * handlers, and Changed scans a rendered bitmap for any pixel that is not opaque white. The tests
 * draw with several tools, then select, duplicate, delete and crop, and walk the page's undo
 * history back and forth. Other tests check hit-testing and remapping on the shape classes alone,
 * and the zoom limits and fit. EditorJobTests reuses Drag and Changed.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using App.Settings;
using Resources;
using Shadows;
using Shapes;
using Xunit;

namespace App.Tests;

public class EditorTests
{
	/// <summary>
	/// Setting the canvas to the source's size before SetDocument lets the page fit at 100% with
	/// nothing to scroll, which Drag's page coordinates depend on.
	/// </summary>
	private static CanvasControl NewCanvas(PageCache page)
	{
		var canvas = new CanvasControl { Size = page.GetSource().Size };
		canvas.SetDocument(page);
		return canvas;
	}

	// The canvas shows the 200x100 page at 100%, unscrolled, so control and page points coincide.
	internal static void Drag(CanvasControl canvas, Point from, Point to)
	{
		// The handlers are protected, so each is found and invoked by reflection, in press, move,
		// release order. The single move goes straight to the end point, so a drag is one step,
		// and equal from and to points give a drag of zero length.
		foreach ((string name, Point at) in new[] { ("OnMouseDown", from), ("OnMouseMove", to), ("OnMouseUp", to) })
			typeof(CanvasControl).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(canvas, [new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0)]);
	}

	/// <summary>
	/// Stops at the first pixel that differs from opaque white. Because ToArgb values are compared,
	/// a transparent pixel, as in a new Bitmap, also counts as changed. The area must lie inside
	/// the bitmap, because GetPixel throws outside it.
	/// </summary>
	internal static bool Changed(Bitmap bitmap, Rectangle area)
	{
		for (int x = area.Left; x < area.Right; x++)
			for (int y = area.Top; y < area.Bottom; y++)
				if (bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) return true;
		return false;
	}

	[Fact]
	public void EachToolDrawsWhereItIsDraggedAndAZeroDragDrawsNothing()
	{
		var source = new Bitmap(200, 100);
		using (Graphics g = Graphics.FromImage(source))
		{
			g.Clear(Color.White);
			// The black bar covers x 150..153 and y 60..89, inside the last tool's area of
			// 140..165 by 55..95, so that tool has a hard edge to work on.
			g.FillRectangle(Brushes.Black, 150, 60, 4, 30);
		}
		using var page = new PageCache(source, "page");
		using CanvasControl canvas = NewCanvas(page);
		// Each tool is dragged from its area's top-left to its bottom-right corner. The entry with
		// a 0x0 area is a press and release at (60,60), yet the expected item list below still
		// holds all seven tools.
		var tools = new (string Tool, Rectangle Area)[]
		{
			(LazyStringTable.GetString491(), new Rectangle(5, 5, 30, 20)), (LazyStringTable.GetString493(), new Rectangle(40, 5, 30, 20)),
			(LazyStringTable.GetString13(), new Rectangle(75, 5, 30, 20)), (LazyStringTable.GetString495(), new Rectangle(110, 5, 30, 20)),
			(LazyStringTable.GetString894(), new Rectangle(5, 60, 30, 20)), (LazyStringTable.GetString895(), new Rectangle(60, 60, 0, 0)),
			(LazyStringTable.GetString5(), new Rectangle(140, 55, 25, 40))
		};
		foreach (var (tool, area) in tools)
		{
			canvas.SetTool(tool);
			Drag(canvas, area.Location, new Point(area.Right, area.Bottom));
		}
		// A press and release at one point with this tool opens a TextBox on the canvas, and
		// CommitTextEdit turns its text into the last item.
		canvas.SetTool(LazyStringTable.GetString8());
		Drag(canvas, new Point(150, 10), new Point(150, 10));
		canvas.Controls.OfType<TextBox>().Single().Text = "Ab";
		canvas.CommitTextEdit();
		// This one-pixel drag adds no item, because the expected list ends with the text item.
		canvas.SetTool(LazyStringTable.GetString491());
		Drag(canvas, new Point(100, 80), new Point(101, 80));

		// Items come back in drawing order, and each records the tool that made it.
		Assert.Equal(tools.Select(t => t.Tool).Append(LazyStringTable.GetString8()), page.GetItems().Select(item => item.Tool));
		using Bitmap rendered = page.Render();
		// Each area is widened by 3 on every side so that strokes along its edges still count. The
		// area of the tool drawn last is checked by the pixel tests further down.
		foreach (var (tool, area) in tools.Where(t => t.Tool != LazyStringTable.GetString5()))
			Assert.True(Changed(rendered, Rectangle.Inflate(area, 3, 3)), tool);
		Assert.True(Changed(rendered, new Rectangle(150, 10, 30, 30)));
		// The pixelated region blends the black bar into its neighbours; nothing lands elsewhere.
		Assert.NotEqual(Color.Black.ToArgb(), rendered.GetPixel(150, 75).ToArgb());
		// Column 147 was white in the source, three pixels left of the bar, so any colour there
		// has spread from the bar.
		Assert.NotEqual(Color.White.ToArgb(), rendered.GetPixel(147, 75).ToArgb());
		// The band x 90..129, y 40..51 touches none of the dragged areas, the text or the bar.
		Assert.False(Changed(rendered, new Rectangle(90, 40, 40, 12)));
	}

	[Fact]
	public void SelectMoveDuplicateDeleteAndCropAreUndoneAndRedoneStepByStep()
	{
		using var page = new PageCache(new Bitmap(200, 100), "page");
		using CanvasControl canvas = NewCanvas(page);
		canvas.SetTool(LazyStringTable.GetString491());
		Drag(canvas, new Point(10, 10), new Point(50, 40));
		canvas.SetTool(LazyStringTable.GetString1652());
		// (10,20) lies on the rectangle's left edge, so this drag selects it and moves it by
		// (20,10), from (10,10,40,30) to (30,20,40,30).
		Drag(canvas, new Point(10, 20), new Point(30, 30));
		var rect = (RectangleShape)canvas.SelectedShape;
		Assert.Equal(new RectangleF(30, 20, 40, 30), rect.Bounds);
		Shape copy = canvas.DuplicateSelected();
		Assert.Equal(new[] { 1, 2 }, page.GetItems().Select(item => item.Id));
		canvas.DeleteSelected();
		Assert.Null(canvas.SelectedShape);
		canvas.SetTool(LazyStringTable.GetString1());
		// The crop changes the viewport to (20,10,100,80), and Render then produces only that
		// size. Undoing it restores the full 200x100.
		Drag(canvas, new Point(20, 10), new Point(120, 90));
		Assert.Equal(new Rectangle(20, 10, 100, 80), page.GetViewport());
		Assert.Equal(new Size(100, 80), page.Render().Size);

		// Trace: the steps are draw, move, duplicate, delete, crop. Four undos leave only the
		// draw, with the original bounds. Redo brings back the move, and Checkpoint clears the
		// remaining redo steps.
		page.Undo();
		Assert.Equal(new Rectangle(0, 0, 200, 100), page.GetViewport());
		page.Undo();
		Assert.Equal(2, page.GetItems().Count);
		page.Undo();
		page.Undo();
		Assert.Equal(new RectangleF(10, 10, 40, 30), ((Shape)page.GetItems().Single()).Bounds);
		page.Redo();
		Assert.Equal(new RectangleF(30, 20, 40, 30), ((Shape)page.GetItems().Single()).Bounds);
		page.Checkpoint();
		Assert.False(page.CanRedo());
		// After DropLastUndo, two more undos take away the move and the draw, which leaves an
		// empty page with nothing left to undo.
		page.DropLastUndo();
		Assert.Single(page.GetItems());
		page.Undo();
		page.Undo();
		Assert.Empty(page.GetItems());
		Assert.False(page.CanUndo());
	}

	[Fact]
	public void ShapesHitTheirOutlineAndRemapIntoANewBox()
	{
		var rect = new RectangleShape { Start = new PointF(0, 0), End = new PointF(100, 50) };
		// With a tolerance of 4, only points near the outline hit: (103,25) is 3 right of the
		// rectangle's edge, and the centre (50,25) misses.
		Assert.True(rect.HitTest(new PointF(103, 25), 4));
		Assert.False(rect.HitTest(new PointF(50, 25), 4));
		var ellipse = new EllipseShape { Start = new PointF(0, 0), End = new PointF(100, 50) };
		Assert.True(ellipse.HitTest(new PointF(50, 1), 4));
		Assert.False(ellipse.HitTest(new PointF(50, 25), 4));
		// (13,5) is 3 from the vertical segment at x 10 and hits. (2,9) is 8 from that segment and
		// 9 from the first one, so it misses.
		var stroke = new ShadowPolyline { Points = { new PointF(0, 0), new PointF(10, 0), new PointF(10, 10) } };
		Assert.True(stroke.HitTest(new PointF(13, 5), 4));
		Assert.False(stroke.HitTest(new PointF(2, 9), 4));
		// Radius 10 plus tolerance 4 gives 14: (33,20) is 13 from the centre and hits, while
		// (35,20) is 15 away and misses.
		var badge = new BadgeShape { Center = new PointF(20, 20), Diameter = 20 };
		Assert.True(badge.HitTest(new PointF(33, 20), 4));
		Assert.False(badge.HitTest(new PointF(35, 20), 4));

		// Remap scales a shape from one box into another. Doubling (0,0,10,10) into (0,0,20,20)
		// moves the stroke's (10,10) to (20,20).
		rect.Remap(new RectangleF(0, 0, 100, 50), new RectangleF(10, 10, 200, 100));
		Assert.Equal(new RectangleF(10, 10, 200, 100), rect.Bounds);
		stroke.Remap(new RectangleF(0, 0, 10, 10), new RectangleF(0, 0, 20, 20));
		Assert.Equal(new PointF(20, 20), stroke.Points[2]);
		badge.Remap(new RectangleF(10, 10, 20, 20), new RectangleF(10, 10, 40, 40));
		Assert.Equal(new RectangleF(10, 10, 40, 40), badge.Bounds);
		var text = new TextShape { Text = "Ab", Position = new PointF(10, 10), FontSize = 20 };
		// Doubling the text's bounds in both directions doubles FontSize from 20 to 40, which is
		// checked to three decimals.
		RectangleF box = text.Bounds;
		text.Remap(box, new RectangleF(box.X, box.Y, box.Width * 2, box.Height * 2));
		Assert.Equal(40, text.FontSize, 3);
	}

	[Fact]
	public void ZoomStaysBetweenTenAndEightHundredPercentAndFitsWithinOneHundred()
	{
		using var page = new PageCache(new Bitmap(400, 200), "page");
		using var canvas = new CanvasControl { Size = new Size(200, 200) };
		canvas.SetDocument(page);
		// A 400x200 page in a 200x200 canvas fits at 50%. SetZoom(100f) clamps to 800%, and a step
		// up from there stays at 800.
		Assert.Equal(50, canvas.ZoomPercent());
		canvas.SetZoom(100f, null);
		Assert.Equal(800, canvas.ZoomPercent());
		canvas.StepZoom(1, null);
		Assert.Equal(800, canvas.ZoomPercent());
		// SetZoom(0.01f) and a further step down both stay at 10%, and one step up from 10 gives
		// 25.
		canvas.SetZoom(0.01f, null);
		canvas.StepZoom(-1, null);
		Assert.Equal(10, canvas.ZoomPercent());
		canvas.StepZoom(1, new Point(10, 10));
		Assert.Equal(25, canvas.ZoomPercent());
		// In a 1000x1000 canvas, SetZoom(0f) fits the page again, but stops at 100% instead of
		// enlarging it.
		canvas.Size = new Size(1000, 1000);
		canvas.SetZoom(0f, null);
		Assert.Equal(100, canvas.ZoomPercent());
	}
}
