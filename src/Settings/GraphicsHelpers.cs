using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Settings;

internal static class GraphicsHelpers
{
    /// <summary>
    /// A rectangle with round corners of the given radius; the radius is limited to half the
    /// shorter side, and a radius of zero or less gives plain corners.
    /// </summary>
    public static GraphicsPath CreateRoundedRectPath(RectangleF rect, float radius)
    {
        var path = new GraphicsPath();
        float diameter = Math.Min(2f * radius, Math.Min(rect.Width, rect.Height));
        if (diameter <= 0f)
        {
            path.AddRectangle(rect);
            return path;
        }
        path.AddArc(rect.X, rect.Y, diameter, diameter, 180f, 90f);
        path.AddArc(rect.Right - diameter, rect.Y, diameter, diameter, 270f, 90f);
        path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0f, 90f);
        path.AddArc(rect.X, rect.Bottom - diameter, diameter, diameter, 90f, 90f);
        path.CloseFigure();
        return path;
    }
}
