namespace App.Flyout;

/// <summary>
/// Decides how the program's own helper windows (colour picker, prompts, recording toolbar) treat
/// screen capture: normally they are kept out of captures; in fallback mode they are not, for
/// systems where that exclusion misbehaves.
/// </summary>
public static class ModeRouter
{
    private static volatile bool fallbackEnabled;

    public static bool GetFallbackEnabled()
    {
        return fallbackEnabled;
    }

    public static void SetFallbackEnabled(bool value)
    {
        fallbackEnabled = value;
    }

    public static void RouteHandle(IntPtr handle)
    {
        if (fallbackEnabled)
        {
            NativeWindowMethods.ClearCaptureExclusion(handle);
        }
        else
        {
            NativeWindowMethods.ExcludeFromCapture(handle);
        }
    }
}
