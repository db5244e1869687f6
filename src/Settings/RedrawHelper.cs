using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Settings;

// Suspends a control's painting while batched UI updates run, repainting once on dispose.
// Invisible controls skip the suspend: a hidden window cannot redraw, so WM_SETREDRAW
// against it would arm a pending repaint that re-draws the whole window on first show.
internal static class RedrawHelper
{
    private sealed class RedrawScope : IDisposable
    {
        private readonly Control control;
        private readonly bool suspended;

        public RedrawScope(Control control)
        {
            this.control = control;
            // Without a handle there is no window to send the message to, so the scope becomes a
            // no-op and Dispose does nothing.
            suspended = control != null && control.IsHandleCreated && control.Visible;
            if (suspended) _ = SendMessage(control.Handle, 0x0b, nint.Zero, nint.Zero); // WM_SETREDRAW off
        }

        public void Dispose()
        {
            // If the control lost its handle or was disposed during the batch, there is no window
            // left to re-enable.
            if (!suspended || control.IsDisposed || !control.IsHandleCreated) return;
            _ = SendMessage(control.Handle, 0x0b, 1, nint.Zero); // WM_SETREDRAW
            // Re-enabling redraw does not repaint by itself; this forces the frame, background and
            // all children to paint now.
            _ = RedrawWindow(control.Handle, 0, 0, 0x0001 | 0x0004 | 0x0080 | 0x0100 | 0x0400); // RDW_INVALIDATE | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW | RDW_FRAME
        }
    }

    /// <summary>
    /// Meant for a using block; each call needs its own matching Dispose.
    /// </summary>
    public static IDisposable SuspendDrawing(Control control) => new RedrawScope(control);

    [DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern nint SendMessage(nint hWnd, int msg, nint wParam, nint lParam);

    [DllImport("user32.dll", EntryPoint = "RedrawWindow")]
    private static extern bool RedrawWindow(nint hWnd, nint updateRect, nint updateRegion, uint flags);
}
