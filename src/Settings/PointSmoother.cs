using System.Drawing;

namespace App.Settings;

/// <summary>
/// Smooths the pointer positions of a freehand stroke: each new position moves the smoothed point
/// half way towards the pointer, so hand jitter is damped while the stroke still follows.
/// </summary>
internal sealed class PointSmoother
{
    private const float Weight = 0.5f;
    private PointF current;
    private bool started;

    /// <summary>Begins a stroke at the pointer; the first point is taken as it is.</summary>
    public PointF Start(Point point)
    {
        current = point;
        started = true;
        return current;
    }

    /// <summary>
    /// The next smoothed point. A smoother that was never started starts at this point, so the
    /// stroke is not pulled towards the origin.
    /// </summary>
    public PointF Smooth(Point point)
    {
        if (!started)
        {
            return Start(point);
        }
        current = new PointF(current.X + (point.X - current.X) * Weight, current.Y + (point.Y - current.Y) * Weight);
        return current;
    }
}
