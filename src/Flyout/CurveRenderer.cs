/*
 * Draws a series of points as an antialiased, round-capped stroke after thinning and smoothing it.
 * Points are sampled with a stride so that at most 2500 remain. Each sample is box-averaged with
 * its neighbours, or, when smooth is set, replaced by a distance-weighted average with its ends
 * pinned. The result is drawn as a dot, a line or a cardinal curve, depending on how many samples
 * remain. A null graphics, null points or an empty array draws nothing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Flyout;

public static class CurveRenderer
{
    public static void DrawSmoothCurve(Graphics? graphics, Point[]? points, Color color, float width, bool smooth)
    {
        if (graphics is null || points is null || points.Length == 0)
        {
            return;
        }
        // Pen width is clamped to the range 1 to 60.
        width = Math.Max(1f, Math.Min(60f, width));
        // The stride is the ceiling of Length/2500. For example, 6000 points give step 3 and count
        // 2000, while 100 points give step 1 and count 100.
        int step = Math.Max(1, (points.Length + 2499) / 2500);
        int count = (points.Length + step - 1) / step;
        PointF[] smoothed = new PointF[count];
        for (int i = 0; i < count; ++i)
        {
            int index = Math.Min(points.Length - 1, i * step);
            float x = 0f;
            float y = 0f;
            // The box average covers up to five samples: the point itself and two strided
            // neighbours on each side, with fewer near either end.
            int from = Math.Max(0, index - 2 * step);
            int to = Math.Min(points.Length - 1, index + 2 * step);
            int n = 0;
            for (int j = from; j <= to; j += step, ++n)
            {
                x += points[j].X;
                y += points[j].Y;
            }
            if (n > 0)
            {
                x /= n;
                y /= n;
            }
            // In smooth mode, the box average is discarded. It is replaced by an average over up
            // to seven strided neighbours, each weighted by exp(-distance²/220) from the centre
            // point. A neighbour 15 units away gets a weight of about 0.36, and the centre point
            // gets 1.
            if (smooth)
            {
                int radius = 3 * step;
                float weightSum = 0f;
                x = 0f;
                y = 0f;
                for (int k = Math.Max(0, index - radius); k <= Math.Min(points.Length - 1, index + radius); k += step)
                {
                    float dx = points[k].X - points[index].X;
                    float dy = points[k].Y - points[index].Y;
                    float weight = (float)Math.Exp((-(dx * dx) - dy * dy) / 220.0);
                    x += points[k].X * weight;
                    y += points[k].Y * weight;
                    weightSum += weight;
                }
                x = ((weightSum > 0f) ? (x / weightSum) : ((float)points[index].X));
                y = ((weightSum > 0f) ? (y / weightSum) : ((float)points[index].Y));
                // Only in smooth mode, the first and last samples are pinned to the original end
                // points, so the stroke starts and ends exactly where the input does.
                if (i == 0)
                {
                    x = points[0].X;
                    y = points[0].Y;
                }
                else if (i == count - 1)
                {
                    x = points[^1].X;
                    y = points[^1].Y;
                }
            }
            smoothed[i] = new PointF(x, y);
        }
        // The caller's smoothing mode is saved here and put back after drawing.
        SmoothingMode previousMode = graphics.SmoothingMode;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        using (Pen pen = new Pen(color, width))
        {
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Round;
            pen.LineJoin = LineJoin.Round;
            // A single sample is drawn as a filled circle as wide as the pen, and two samples as a
            // straight line.
            if (smoothed.Length == 1)
            {
                using SolidBrush brush = new SolidBrush(color);
                graphics.FillEllipse(brush, smoothed[0].X - width / 2f, smoothed[0].Y - width / 2f, width, width);
            }
            else if (smoothed.Length == 2)
            {
                graphics.DrawLine(pen, smoothed[0], smoothed[1]);
            }
            else
            {
                // Smoothed input uses a lower tension, so the curve bends less between samples
                // that are already smoothed.
                graphics.DrawCurve(pen, smoothed, smooth ? 0.32f : 0.45f);
            }
        }
        graphics.SmoothingMode = previousMode;
    }
}
