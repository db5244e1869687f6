/*
 * Raises a form's window through SetWindowPos with insert-after -1, zero position and size, and
 * flags 19, but only when the form is visible and not disposed.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Flyout;

public static class TopmostHelper
{
    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(nint hWnd, nint insertAfter, int x, int y, int width, int height, uint flags);

public static void RaiseTopmost(Form form)
{
    if (form is not null && form.Visible && !form.IsDisposed)
        SetWindowPos(form.Handle, new IntPtr(-1), 0, 0, 0, 0, 19);
}
}
