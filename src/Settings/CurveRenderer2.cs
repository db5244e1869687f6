using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Settings;

internal static class CurveRenderer2
{
    /// <summary>
    /// Draws a freehand stroke through points with round caps and joins. Null or no points draw
    /// nothing. The width is clamped to 1..maxWidth. smoothing averages each point with that many
    /// neighbours on each side (0 draws the points as given); the first and last points stay where
    /// the stroke began and ended.
    /// </summary>
    public static void DrawStroke(Graphics graphics, IList<PointF> points, Color color, int width, float maxWidth, int smoothing)
    {
        if (graphics is null || points is null || points.Count == 0)
        {
            return;
        }
        float penWidth = Math.Max(1f, Math.Min(maxWidth, width));
        // Thins the input to at most about 8000 points: 9000 points give step 2, so 4500 are
        // drawn. The last point is always kept.
        int step = Math.Max(1, (points.Count + 7999) / 8000);
        int count = (points.Count + step - 1) / step;
        PointF[] drawn = new PointF[count];
        for (int i = 0; i < count; ++i)
        {
            int index = i == count - 1 ? points.Count - 1 : i * step;
            if (smoothing <= 0 || i == 0 || i == count - 1)
            {
                drawn[i] = points[index];
                continue;
            }
            float x = 0f;
            float y = 0f;
            int n = 0;
            for (int j = Math.Max(0, index - smoothing * step); j <= Math.Min(points.Count - 1, index + smoothing * step); j += step, ++n)
            {
                x += points[j].X;
                y += points[j].Y;
            }
            drawn[i] = new PointF(x / n, y / n);
        }
        SmoothingMode previousMode = graphics.SmoothingMode;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        using (Pen pen = new Pen(color, penWidth))
        {
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Round;
            pen.LineJoin = LineJoin.Round;
            // DrawCurve needs at least 3 points. One point is drawn as a dot of the pen's width,
            // and two points as a line. The curve's tension 0.5 bends it at most a third of the
            // longest step away from the points.
            if (drawn.Length == 1)
            {
                using SolidBrush brush = new SolidBrush(color);
                graphics.FillEllipse(brush, drawn[0].X - penWidth / 2f, drawn[0].Y - penWidth / 2f, penWidth, penWidth);
            }
            else if (drawn.Length == 2)
            {
                graphics.DrawLine(pen, drawn[0], drawn[1]);
            }
            else
            {
                graphics.DrawCurve(pen, drawn, 0.5f);
            }
        }
        graphics.SmoothingMode = previousMode;
    }
}
