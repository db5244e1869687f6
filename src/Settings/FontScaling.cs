using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Resources;

namespace App.Settings;

/// <summary>
/// Creates the interface fonts. Sizes are in points; for a control whose DPI differs from the
/// system DPI the font is sized in pixels for that DPI. Tracked fonts remember their size so
/// ApplyScaling can remake them when a control ends up on a screen of another DPI.
/// </summary>
internal static class FontScaling
{
    private static readonly ConditionalWeakTable<Font, Tuple<float, FontStyle, int>> tracked = new();

    private static int systemDpi;

    public static int SystemDpi()
    {
        if (systemDpi == 0)
        {
            using Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
            systemDpi = (int)Math.Round(graphics.DpiX);
        }
        return systemDpi;
    }

    public static int GetControlDpi(Control control) => control.DeviceDpi;

    public static Font CreateNamedFont(string family, float size, FontStyle style) => new Font(family, size, style);

    public static Font CreateFontForDpi(int dpi, float size, FontStyle style) => CreateNamedFontForDpi(dpi, LazyStringTable.dl(), size, style);

    public static Font CreateFontForControl(Control control, float size, FontStyle style) => CreateFontForDpi(GetControlDpi(control), size, style);

    public static Font CreateNamedFontForControl(Control control, string family, float size, FontStyle style) => CreateNamedFontForDpi(GetControlDpi(control), family, size, style);

    public static Font CreateTrackedFont(float size, FontStyle style) => Track(CreateFontForDpi(SystemDpi(), size, style), size, style, SystemDpi());

    /// <summary>
    /// Remakes every tracked font in the control's tree that was made for another DPI than the
    /// control now has.
    /// </summary>
    public static void ApplyScaling(Control control)
    {
        int dpi = GetControlDpi(control);
        if (tracked.TryGetValue(control.Font, out Tuple<float, FontStyle, int> made) && made.Item3 != dpi)
        {
            control.Font = Track(CreateFontForDpi(dpi, made.Item1, made.Item2), made.Item1, made.Item2, dpi);
        }
        foreach (Control child in control.Controls)
        {
            ApplyScaling(child);
        }
    }

    private static Font CreateNamedFontForDpi(int dpi, string family, float size, FontStyle style)
    {
        // 9 pt at 144 DPI is 18 px.
        return dpi != SystemDpi() ? new Font(family, size * dpi / 72f, style, GraphicsUnit.Pixel) : new Font(family, size, style);
    }

    private static Font Track(Font font, float size, FontStyle style, int dpi)
    {
        tracked.Add(font, Tuple.Create(size, style, dpi));
        return font;
    }
}
