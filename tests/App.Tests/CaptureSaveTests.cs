using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using App.Settings;
using Resources;
using Xunit;

namespace App.Tests;

public partial class CaptureTests
{
	private static ScreenCapture NewCapture(string folder)
	{
		var settings = new AppSettings();
		settings.SetScreenshotFolder(folder);
		return new ScreenCapture(settings);
	}

	[Fact]
	public void FullScreenCaptureSavesAPngOfTheScreenInTheConfiguredFolder()
	{
		string folder = Path.Combine(StoragePaths.BaseDirectory, "full");
		Color green = Color.FromArgb(0, 200, 0);
		using var form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(700, 600, 200, 150), BackColor = green, TopMost = true, ShowInTaskbar = false };
		form.Show();
		Pump(300);
		using ScreenCapture capture = NewCapture(folder);
		using Bitmap shot = capture.CaptureAndSave(ScreenCapture.PrimaryScreenBounds(), out string path);
		ScreenCapture.WaitForTasks();
		Assert.Equal(folder, Path.GetDirectoryName(path));
		using var saved = new Bitmap(path);
		Assert.Equal(ImageFormat.Png.Guid, saved.RawFormat.Guid);
		Assert.Equal(Screen.PrimaryScreen.Bounds.Size, saved.Size);
		Assert.Equal(green.ToArgb(), saved.GetPixel(800, 675).ToArgb());
	}

	[Fact]
	public void SavesTakeTheNumberAfterTheCounterAndSkipATakenName()
	{
		string folder = Path.Combine(StoragePaths.BaseDirectory, "sequence");
		string Ending(int number) => number.ToString(LazyStringTable.GetString600(), CultureInfo.InvariantCulture) + LazyStringTable.GetString206();
		StoragePaths.WriteFileAtomically(StoragePaths.GetSecondFilePath(), "40", false);
		using ScreenCapture capture = NewCapture(folder);
		using var image = new Bitmap(8, 8);
		string first = capture.SaveBitmap(image);
		Assert.EndsWith(Ending(41), first);
		string taken = first.Substring(0, first.Length - Ending(41).Length) + Ending(42);
		File.WriteAllText(taken, "kept");
		Assert.EndsWith(Ending(43), capture.SaveBitmap(image));
		ScreenCapture.WaitForTasks();
		Assert.Equal("kept", File.ReadAllText(taken));
		Assert.Equal("43", File.ReadAllText(StoragePaths.GetSecondFilePath()));
	}
}
