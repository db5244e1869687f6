/*
 * Thin wrappers over Win32 calls that set and read a window's display affinity and copy a screen
 * rectangle into a Graphics with BitBlt. The affinity methods first read the current value and
 * skip the set if the window already has the wanted value. Otherwise they set it and read it back
 * to confirm. They return false on a zero handle or a failed call instead of throwing. The two
 * copy methods differ only in the raster operation code and throw on failure.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Resources;

namespace App.Flyout;

public static class NativeWindowMethods
{
    [DllImport("user32.dll", EntryPoint = "SetWindowDisplayAffinity", SetLastError = true)]
    private static extern bool SetWindowDisplayAffinity(IntPtr hWnd, uint affinity);

    [DllImport("user32.dll", EntryPoint = "GetWindowDisplayAffinity", SetLastError = true)]
    private static extern bool GetWindowDisplayAffinity(IntPtr hWnd, out uint affinity);

    [DllImport("user32.dll", EntryPoint = "GetDC")]
    private static extern IntPtr GetDC(IntPtr hWnd);

    [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
    private static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);

    [DllImport("gdi32.dll", EntryPoint = "BitBlt", SetLastError = true)]
    private static extern bool BitBlt(IntPtr hdcDest, int x, int y, int width, int height, IntPtr hdcSrc, int srcX, int srcY, uint rop);

    [DllImport("dwmapi.dll", EntryPoint = "DwmFlush")]
    public static extern int DwmFlush();

    public static bool ExcludeFromCapture(IntPtr handle)
    {
        return TryExcludeFromCapture(handle);
    }

    public static bool ClearCaptureExclusion(IntPtr handle)
    {
        if (handle == IntPtr.Zero)
        {
            return false;
        }
        uint affinity;
        // If the first read fails, the set is still attempted.
        if (GetWindowDisplayAffinity(handle, out affinity) && affinity == 0)
        {
            return true;
        }
        if (!SetWindowDisplayAffinity(handle, 0u))
        {
            return false;
        }
        // The result comes from the read-back, so a set call that reports success but leaves a
        // different value returns false.
        if (GetWindowDisplayAffinity(handle, out affinity))
        {
            return affinity == 0;
        }
        return false;
    }

    public static bool TryExcludeFromCapture(IntPtr handle)
    {
        if (handle == IntPtr.Zero)
        {
            return false;
        }
        uint affinity;
        // 17 is the affinity value this method both writes and verifies; ClearCaptureExclusion
        // does the same with 0.
        if (GetWindowDisplayAffinity(handle, out affinity) && affinity == 17)
        {
            return true;
        }
        if (!SetWindowDisplayAffinity(handle, 17u))
        {
            return false;
        }
        if (GetWindowDisplayAffinity(handle, out affinity))
        {
            return affinity == 17;
        }
        return false;
    }

    public static void CopyScreenRegion(Graphics graphics, Rectangle region)
    {
        // A zero window handle gives a device context for the whole screen. It is released in the
        // outer finally, and the Graphics HDC in the inner one, because the Graphics cannot be
        // drawn on while its HDC is held.
        IntPtr screenDc = GetDC(IntPtr.Zero);
        if (screenDc == IntPtr.Zero)
        {
            throw new InvalidOperationException(LazyStringTable.GetString24());
        }
        try
        {
            IntPtr hdc = graphics.GetHdc();
            try
            {
                // Copies region.Size pixels from screen position (region.X, region.Y) to the
                // target's top-left corner, so the target should be at least that large. A failure
                // becomes a Win32Exception carrying the last error.
                if (!BitBlt(hdc, 0, 0, region.Width, region.Height, screenDc, region.X, region.Y, 13369376u))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            finally
            {
                graphics.ReleaseHdc(hdc);
            }
        }
        finally
        {
            ReleaseDC(IntPtr.Zero, screenDc);
        }
    }

    public static void CopyScreenRegionIncludingLayered(Graphics graphics, Rectangle region)
    {
        IntPtr screenDc = GetDC(IntPtr.Zero);
        if (screenDc == IntPtr.Zero)
        {
            throw new InvalidOperationException(LazyStringTable.GetString24());
        }
        try
        {
            IntPtr hdc = graphics.GetHdc();
            try
            {
                // This matches CopyScreenRegion except for the raster operation code passed to
                // BitBlt.
                if (!BitBlt(hdc, 0, 0, region.Width, region.Height, screenDc, region.X, region.Y, 1087111200u))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
            finally
            {
                graphics.ReleaseHdc(hdc);
            }
        }
        finally
        {
            ReleaseDC(IntPtr.Zero, screenDc);
        }
    }
}
