/*
 * Drives the capture forms and helpers with simulated mouse input and a real desktop, then checks
 * the resulting pixels, sizes and file names. Input reaches the forms through Mouse, which sets
 * the pointer and invokes a protected handler. The scrolling tests use ShowPage and ScrollTo to
 * shift a known image under a ScrollCapture between frames. The save test seeds the sequence file
 * first, because the names that SaveBitmap returns follow from that counter.
 */
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using App.Flyout;
using App.Settings;
using Resources;
using Xunit;
using static App.Tests.Ui;

namespace App.Tests;

public class CaptureTests
{
	// The pointer moves there, then the form's own handler runs, as for the user's mouse.
	private static void Mouse(Form form, string handler, Point at)
	{
		Cursor.Position = at;
		// The handler is found by name on Control, so a misspelt name makes GetMethod return null
		// and Invoke throw. The event args are a left click at 0,0, so the point set above reaches
		// the form only through Cursor.Position.
		typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
	}

	// Rows of random colours, each row its own, with a second colour on its left part.
	private static Bitmap Rows(int width, int height)
	{
		// The fixed seed gives the same image on every run. Because each row is random, a wrong
		// offset in a crop or stitch shows up as a pixel mismatch.
		var random = new Random(7);
		var image = new Bitmap(width, height);
		using Graphics graphics = Graphics.FromImage(image);
		for (int y = 0; y < height; y++)
		{
			graphics.FillRectangle(new SolidBrush(Color.FromArgb(random.Next(256), random.Next(256), random.Next(256))), 0, y, width, 1);
			// random.Next(width) lies between 0 and width - 1, so on some rows the second colour
			// covers nothing.
			graphics.FillRectangle(new SolidBrush(Color.FromArgb(random.Next(256), random.Next(256), random.Next(256))), 0, y, random.Next(width), 1);
		}
		return image;
	}

	[Fact]
	public void AreaSelectionCropsToTheDragAndStaysOpenOnATinyOne()
	{
		var bounds = new Rectangle(0, 0, 400, 300);
		using Bitmap screen = Rows(400, 300);
		using (var overlay = new RegionSelectorForm(bounds, screen, "prompt"))
		{
			Mouse(overlay, "OnMouseDown", new Point(50, 40));
			Mouse(overlay, "OnMouseMove", new Point(249, 139));
			Mouse(overlay, "OnMouseUp", new Point(249, 139));
			Assert.Equal(DialogResult.OK, overlay.DialogResult);
			using Bitmap crop = overlay.CropSelection();
			// Both ends of the drag are included: 249 - 50 + 1 = 200 and 139 - 40 + 1 = 100.
			Assert.Equal(new Size(200, 100), crop.Size);
			Assert.Equal(screen.GetPixel(50, 40), crop.GetPixel(0, 0));
			Assert.Equal(screen.GetPixel(249, 139), crop.GetPixel(199, 99));
		}
		using (var overlay = new RegionSelectorForm(bounds, screen, "prompt"))
		{
			Mouse(overlay, "OnMouseDown", new Point(50, 40));
			Mouse(overlay, "OnMouseMove", new Point(56, 46));
			Mouse(overlay, "OnMouseUp", new Point(56, 46));
			// A 7 by 7 drag leaves DialogResult at None, so the overlay stays open for another
			// try.
			Assert.Equal(DialogResult.None, overlay.DialogResult);
		}
	}

	[Fact]
	public void WindowPickerReturnsThePickedWindowOfTheFrozenScreen()
	{
		Rectangle bounds = Screen.PrimaryScreen.Bounds;
		using Process other = Process.Start(new ProcessStartInfo("xmessage", "-bg #00c800 -geometry 240x160+700+500 picked") { UseShellExecute = false });
		try
		{
			// Waits at most 100 × 50 ms = 5 s for a window covering (720, 520), which lies inside
			// the 240x160 window placed at 700,500.
			for (int i = 0; i < 100 && !RegionSelectorForm.EnumerateWindows(bounds).Any(w => w.Item2.Contains(720, 520)); i++)
				Thread.Sleep(50);
			// Gives the new window time to paint before the screen is copied.
			Thread.Sleep(300);
			using var frozen = new Bitmap(bounds.Width, bounds.Height);
			using (Graphics graphics = Graphics.FromImage(frozen))
				NativeWindowMethods.CopyScreenRegionIncludingLayered(graphics, bounds);
			using var picker = new WindowPickerForm(bounds, frozen);
			Mouse(picker, "OnMouseMove", new Point(720, 520));
			Mouse(picker, "OnMouseUp", new Point(720, 520));
			Assert.Equal(DialogResult.OK, picker.DialogResult);
			using Bitmap window = picker.GetSelectedBitmap();
			// The ranges allow a few pixels of window frame beyond the requested 240x160.
			Assert.InRange(window.Width, 240, 250);
			Assert.InRange(window.Height, 160, 170);
			Assert.Equal(Color.FromArgb(0, 200, 0).ToArgb(), window.GetPixel(150, 80).ToArgb());
		}
		finally
		{
			// Runs even when an assertion fails, so the test window never outlives the test.
			other.Kill();
		}
	}

	[Fact]
	public void CountdownFiresOnceThenCloses()
	{
		var countdown = new CountdownForm(1);
		int fired = 0;
		countdown.AddExpired(() => fired++);
		countdown.Show();
		// Runs the message loop for 2.5 s so the countdown's timer can tick and expire.
		Pump(2500);
		Assert.Equal(1, fired);
		Assert.True(countdown.IsDisposed);
	}

	private static Form ShowPage(Bitmap page, Rectangle bounds)
	{
		// A borderless topmost form at exact bounds puts the picture in that screen area
		// unobstructed.
		var form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = bounds, TopMost = true, ShowInTaskbar = false };
		form.Controls.Add(new PictureBox { Image = page, Size = page.Size });
		form.Show();
		Pump(300);
		return form;
	}

	private static void ScrollTo(Form form, int top)
	{
		// Shifting the picture up by top pixels stands in for the page scrolling down by that
		// much.
		form.Controls[0].Top = -top;
		Pump(300);
	}

	[Fact]
	public void ScrollingCaptureStitchesTwoFramesIntoOneTallerImage()
	{
		using Bitmap page = Rows(300, 900);
		using Form form = ShowPage(page, new Rectangle(700, 60, 300, 400));
		using var capture = new ScrollCapture(form.Bounds);
		// The first frame counts all 400 rows as new; after an 80-pixel scroll only 80 rows are
		// new, so the stitch is 400 + 80 = 480 tall.
		Assert.Equal(400, capture.CaptureFrame());
		ScrollTo(form, 80);
		Assert.Equal(80, capture.CaptureFrame());
		using Bitmap stitched = capture.GetStitchedImage();
		Assert.Equal(new Size(300, 480), stitched.Size);
		// Rows 400 and 479 come only from the second frame, so they check that it was placed at
		// the right offset.
		foreach (int y in new[] { 0, 200, 399, 400, 479 })
			Assert.Equal(page.GetPixel(150, y).ToArgb(), stitched.GetPixel(150, y).ToArgb());
	}

	[Fact]
	public void StitchingNeedsMovementAndOverlapAndTheAreaAMinimumSize()
	{
		using Bitmap page = Rows(300, 900);
		using Form form = ShowPage(page, new Rectangle(700, 60, 300, 400));
		using var capture = new ScrollCapture(form.Bounds);
		capture.CaptureFrame();
		// No scroll gives 0 new rows.
		Assert.Equal(0, capture.CaptureFrame());
		ScrollTo(form, 400);
		// Scrolling a full 400-pixel frame height leaves no shared rows, which yields -1.
		Assert.Equal(-1, capture.CaptureFrame());
		using var session = new RegionCapture((bitmap, message) => { });
		// A 63-pixel-wide area is rejected, and the failed Start leaves no capture running.
		Assert.Throws<InvalidOperationException>(() => session.Start(new Rectangle(700, 60, 63, 400)));
		Assert.False(session.IsCapturing());
	}

	private static ScreenCapture NewCapture(string folder, bool copyToClipboard = false)
	{
		var settings = new AppSettings();
		settings.SetScreenshotFolder(folder);
		settings.SetScreenshotToClipboard(copyToClipboard);
		return new ScreenCapture(settings);
	}

	[Fact]
	public void SavesTakeTheNumberAfterTheCounterAndSkipATakenName()
	{
		string folder = Path.Combine(StoragePaths.BaseDirectory, "sequence");
		// Builds the tail of a saved file's name for a given counter value.
		string Ending(int number) => number.ToString(LazyStringTable.GetString600(), CultureInfo.InvariantCulture) + LazyStringTable.GetString206();
		// Seeds the counter at 40, so the next save takes 41.
		StoragePaths.WriteFileAtomically(StoragePaths.GetSequenceFilePath(), "40", false);
		using ScreenCapture capture = NewCapture(folder);
		using var image = new Bitmap(8, 8);
		string first = capture.SaveBitmap(image);
		Assert.EndsWith(Ending(41), first);
		// Creates the file that number 42 would use, so the next save must skip to 43 and leave it
		// untouched.
		string taken = first.Substring(0, first.Length - Ending(41).Length) + Ending(42);
		File.WriteAllText(taken, "kept");
		Assert.EndsWith(Ending(43), capture.SaveBitmap(image));
		// Saves may finish on background tasks, so the files are only read after this wait.
		ScreenCapture.WaitForTasks();
		Assert.Equal("kept", File.ReadAllText(taken));
		Assert.Equal("43", File.ReadAllText(StoragePaths.GetSequenceFilePath()));
		// A save copies the image to the clipboard, on idle, only while the setting is on.
		void SaveAndIdle(ScreenCapture saving)
		{
			saving.SaveBitmap(image);
			using var idle = new System.Windows.Forms.Timer { Interval = 300 };
			// Ends the message loop after 300 ms, giving idle-time work a chance to run.
			idle.Tick += delegate { Application.ExitThread(); };
			idle.Start();
			Application.Run();
		}
		Clipboard.SetText("kept");
		SaveAndIdle(capture);
		Assert.Equal("kept", Clipboard.GetText());
		using ScreenCapture copying = NewCapture(folder, true);
		SaveAndIdle(copying);
		ScreenCapture.WaitForTasks();
		Assert.NotEqual("kept", Clipboard.GetText());
	}
}
