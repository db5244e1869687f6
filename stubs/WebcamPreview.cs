// Stand-in for the webcam preview window shown over a recording (camera frames through Media
// Foundation on Windows). This build opens none (the recording's webcam key only creates its
// event relay); the stand-in is the window with the members the recorder calls: the device it
// shows, drawing itself into a screen capture, and its capture-exclusion handle.
using System.Drawing;
using System.Windows.Forms;
using App.Flyout;

namespace App.Settings;

internal sealed class WebcamPreview : Form
{
	/// <summary>The device id when no camera is shown; the settings store "none" the same way.</summary>
	public static readonly string NoDevice = string.Empty;

	private readonly string deviceId = NoDevice;

	/// <summary>The id of the camera shown.</summary>
	public string DeviceId() => deviceId;

	/// <summary>The camera's name: the window's title.</summary>
	public string DeviceName() => Text;

	/// <summary>Draws the window into a capture of the screen area 'area', where it sits.</summary>
	public void DrawForm(Graphics graphics, Rectangle area)
	{
		if (!Visible || Width <= 0 || Height <= 0)
		{
			return;
		}
		using var image = new Bitmap(Width, Height);
		DrawToBitmap(image, new Rectangle(Point.Empty, Size));
		graphics.DrawImage(image, Left - area.X, Top - area.Y);
	}

	/// <summary>Routes the window's handle to the capture-exclusion mode again.</summary>
	public void RouteHandle()
	{
		if (IsHandleCreated)
		{
			ModeRouter.RouteHandle(Handle);
		}
	}
}
