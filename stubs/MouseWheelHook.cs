// Stand-in for the low-level mouse hook through which the recording's annotation overlay reads
// the wheel (to change the tool size) while it draws. This host has no global mouse hook: the
// stand-in keeps whether it is enabled and never calls its handler.
using System.Drawing;
using System.Windows.Forms;

namespace App.Settings;

internal sealed class MouseWheelHook : IDisposable
{
	private bool enabled;

	/// <param name="overlay">The overlay the wheel acts on.</param>
	/// <param name="onWheel">Gets the wheel turn in notches, signed.</param>
	/// <param name="area">The screen area the hook listens over.</param>
	/// <param name="toolbar">The toolbar, over which the wheel is left alone.</param>
	public MouseWheelHook(OverlayForm overlay, Action<int> onWheel, Rectangle area, Func<Form> toolbar)
	{
	}

	public void SetEnabled(bool value) => enabled = value;

	public void Dispose() => enabled = false;
}
