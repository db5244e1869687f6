using System.Drawing;
using System.Windows.Forms;
using App.Flyout;
using Xunit;

namespace App.Tests;

public class NativeHostTests
{
	[Fact]
	public void ScreenRegionCaptureCopiesAShownForm()
	{
		Color green = Color.FromArgb(0, 200, 0);
		using var form = new Form { FormBorderStyle = FormBorderStyle.None, BackColor = green, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 200, 150), TopMost = true };
		form.Show();
		for (int i = 0; i < 10; i++) Application.DoEvents();
		NativeWindowMethods.DwmFlush();
		using var shot = new Bitmap(100, 60);
		using (Graphics g = Graphics.FromImage(shot)) NativeWindowMethods.CopyScreenRegionIncludingLayered(g, new Rectangle(250, 200, 100, 60));
		Assert.Equal(green.ToArgb(), shot.GetPixel(10, 10).ToArgb());
		Assert.NotEqual(green.ToArgb(), shot.GetPixel(90, 10).ToArgb());
	}
}
