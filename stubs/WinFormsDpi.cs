// Stand-in for the per-monitor DPI members of .NET Framework 4.7+ WinForms that Mono's
// System.Windows.Forms lacks (Control.LogicalToDeviceUnits, Control.DeviceDpi,
// SystemInformation.GetVerticalScrollBarWidthForDpi, DpiChangedEventArgs). The DPI is the
// screen's: one value for every control, as on a single-monitor system.
global using static WinFormsDpi;

using System.Drawing;
using System.Windows.Forms;

internal static class WinFormsDpi
{
	private static readonly int screenDpi = ReadScreenDpi();

	private static int ReadScreenDpi()
	{
		try
		{
			using Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
			return (int)Math.Round(graphics.DpiX);
		}
		catch
		{
			return 96;
		}
	}

	public static int DeviceDpi => screenDpi;

	public static int LogicalToDeviceUnits(int value) => (int)Math.Round(screenDpi / 96f * value);

	public static Size LogicalToDeviceUnits(Size value) => new Size(LogicalToDeviceUnits(value.Width), LogicalToDeviceUnits(value.Height));
}

internal static class WinFormsDpiExtensions
{
	extension(Control control)
	{
		public int DeviceDpi => WinFormsDpi.DeviceDpi;

		public int LogicalToDeviceUnits(int value) => WinFormsDpi.LogicalToDeviceUnits(value);

		public Size LogicalToDeviceUnits(Size value) => WinFormsDpi.LogicalToDeviceUnits(value);
	}

	extension(SystemInformation)
	{
		public static int GetVerticalScrollBarWidthForDpi(int dpi) => (int)Math.Round(SystemInformation.VerticalScrollBarWidth * dpi / (float)WinFormsDpi.DeviceDpi);
	}
}

namespace System.Windows.Forms
{
	internal sealed class DpiChangedEventArgs : EventArgs
	{
	}
}
