/*
 * Draws toolbar graphics with GDI+. IconPainter maps an item string to vector shapes on a 24-unit
 * square grid, scaled and centred in the target rectangle. Strings it does not recognise go to
 * SymbolRenderer. ButtonPainter2 paints a rounded button face in one of four styles, picked by a
 * second item string. It then calls IconPainter.DrawIcon one or more times on an inset rectangle
 * to place the icon inside, and can add an outer ring for the active state. The caller supplies
 * the Graphics; DrawIcon restores its transform afterwards, but DrawButton's smoothing setting is
 * left in place.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Settings;
using Resources;

namespace App.Access;

// Central icon renderer. Each call draws a 24x24 design grid scaled to the
// target rectangle, filled with [color], with a [plate] color used as
// cut-outs (eyes, holes, knockouts).
internal static class IconPainter
{
    /// <summary>
    /// Forwards grid-unit coordinates to the shared rounded-rectangle helper. The returned path
    /// must be disposed by the caller, which Fill and FillPlate do.
    /// </summary>
    private static GraphicsPath Rounded(float x, float y, float w, float h, float radius)
    {
        return GraphicsHelpers.CreateRoundedRectPath(new RectangleF(x, y, w, h), radius);
    }

    /// <summary>
    /// Reads the arguments as x,y pairs, so (2,3,4,5) gives points (2,3) and (4,5). With an odd
    /// count, the integer division drops the last value.
    /// </summary>
    private static GraphicsPath Polygon(params float[] xy)
    {
        PointF[] points = new PointF[xy.Length / 2];
        for (int i = 0; i < points.Length; i++)
            points[i] = new PointF(xy[2 * i], xy[2 * i + 1]);
        GraphicsPath path = new GraphicsPath();
        path.AddPolygon(points);
        return path;
    }

    /// <summary>
    /// Nothing is drawn when item is null or the rectangle is 2 units wide or less. Only width is
    /// checked, so a zero-height rectangle gives a scale of 0.
    /// </summary>
    public static void DrawIcon(Graphics g, string item, RectangleF r, Color color, Color plate)
    {
        if (item == null || r.Width <= 2) return;
        // One grid unit in target pixels, taken from the shorter side so the icon stays square.
        // For a 48x32 rectangle, u is 32/24, about 1.33.
        float u = Math.Min(r.Width, r.Height) / 24f;
        // The state is saved before any transform, so the Restore calls undo the translation,
        // scale and smoothing change together.
        GraphicsState save = g.Save();
        g.SmoothingMode = SmoothingMode.AntiAlias;
        // Centres the 24u square inside r. In the 48x32 example, the offset is (48-32)/2 = 8 on x
        // and 0 on y.
        g.TranslateTransform(r.X + (r.Width - 24 * u) / 2, r.Y + (r.Height - 24 * u) / 2);
        // From here on, every coordinate and pen width is in grid units. A width of 3.4 becomes
        // about 4.5 pixels when u is 1.33.
        g.ScaleTransform(u, u);
        using var brush = new SolidBrush(color);
        using var plateBrush = new SolidBrush(plate);
        // The pen is created for each call, so the branches that change pen.Width only affect
        // strokes within that branch.
        using (Pen pen = new Pen(color, 3.4f) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round })
        {
            // C# == on strings compares by value, so any equal string matches, not just the same
            // instance. The branches are tested in order, and the first match wins.
            if (item == LazyStringTable.sb())
            {
                Fill(Rounded(7.6f, 3, 3.2f, 11, 1.6f), g, brush);
                Fill(Rounded(10.8f, 2, 3.2f, 11, 1.6f), g, brush);
                Fill(Rounded(14, 3.2f, 3.2f, 10, 1.6f), g, brush);
                Fill(Rounded(17.2f, 6, 3, 9, 1.5f), g, brush);
                Fill(Rounded(7.6f, 10, 12.6f, 11.5f, 5), g, brush);
                // Four upright rounded bars and a wide base are drawn first. This last bar is
                // rotated -40 degrees about (8,15) by transforming the path's points before
                // filling.
                using (var tip = Rounded(3, 13, 7, 3.3f, 1.65f))
                {
                    using (Matrix m = new Matrix())
                    {
                        m.RotateAt(-40, new PointF(8, 15));
                        tip.Transform(m);
                        g.FillPath(brush, tip);
                    }
                }
            }
            else if (item == LazyStringTable.Ee())
            {
                using (var wave = new GraphicsPath())
                {
                    // Three cubic Béziers, each starting where the last ended, form a single open
                    // stroke from (2.5,17) to (21.5,6.5).
                    wave.AddBezier(2.5f, 17, 4, 8, 8, 6.5f, 10, 12);
                    wave.AddBezier(10, 12, 11.8f, 17, 15.2f, 18.5f, 17.3f, 12.6f);
                    wave.AddBezier(17.3f, 12.6f, 18.6f, 9, 19.8f, 6.5f, 21.5f, 6.5f);
                    pen.Width = 3.8f;
                    g.DrawPath(pen, wave);
                }
            }
            else if (item == LazyStringTable.pR())
            {
                // GDI+ dash lengths are multiples of the pen width. Here a 1.6 dash and 1.4 gap
                // become 3.84 and 3.36 grid units.
                using (var sq = Rounded(3, 3, 18, 18, 2.5f))
                using (Pen dash = new Pen(color, 2.4f) { DashPattern = new float[] { 1.6f, 1.4f } })
                    g.DrawPath(dash, sq);
                g.FillEllipse(brush, 9, 6.6f, 6, 6);
                using (var body = new GraphicsPath())
                {
                    body.AddBezier(6.6f, 18, 7.2f, 15.2f, 9.4f, 13.6f, 12, 13.6f);
                    body.AddBezier(12, 13.6f, 14.6f, 13.6f, 16.8f, 15.2f, 17.4f, 18);
                    // CloseFigure joins the end of the second curve back to (6.6,18). The two
                    // curves then enclose a filled shape with a straight bottom edge.
                    body.CloseFigure();
                    g.FillPath(brush, body);
                }
            }
            else if (item == LazyStringTable.Rb())
            {
                pen.Width = 3.6f;
                g.DrawLine(pen, 20.6f, 3.4f, 13.6f, 10.4f);
                // The four points form a small square tilted 45 degrees. It touches the end of the
                // stroke drawn just before it.
                Fill(Polygon(11.4f, 9, 15, 12.6f, 12.6f, 15, 9, 11.4f), g, brush);
                using (var tail = new GraphicsPath())
                {
                    tail.AddLine(9, 11.4f, 12.6f, 15);
                    tail.AddBezier(12.6f, 15, 12.1f, 19.2f, 8.4f, 21.9f, 2.5f, 21.5f);
                    tail.AddBezier(2.5f, 21.5f, 5.2f, 19.4f, 4.4f, 13.4f, 9, 11.4f);
                    tail.CloseFigure();
                    g.FillPath(brush, tail);
                }
            }
            else if (item == LazyStringTable.eL())
            {
                // The seven points make an arrow pointing right along y = 12. Rotating it -45
                // degrees about the grid centre (12,12) turns it to point up and to the right.
                using (var ln = Polygon(2.5f, 10.2f, 13, 10.2f, 13, 5.5f, 21.5f, 12f, 13, 18.5f, 13, 13.8f, 2.5f, 13.8f))
                using (Matrix m = new Matrix())
                {
                    m.RotateAt(-45, new PointF(12, 12));
                    ln.Transform(m);
                    g.FillPath(brush, ln);
                }
            }
            else if (item == LazyStringTable.eM())
            {
                Fill(Rounded(3, 5, 18, 14, 3), g, brush);
                // The plate colour paints over the earlier fill, so a cut-out only looks like a
                // hole when plate matches the background behind the icon.
                FillPlate(g, Rounded(6.6f, 8.6f, 10.8f, 6.8f, 1f), plateBrush);
            }
            else if (item == LazyStringTable.eN())
            {
                g.FillEllipse(brush, 2.5f, 2.5f, 19, 19);
                // The smaller concentric disc in plate colour leaves a ring 3.8 units thick.
                g.FillEllipse(plateBrush, 6.3f, 6.3f, 11.4f, 11.4f);
            }
            else if (item == LazyStringTable.eo())
            {
                Fill(Polygon(3.5f, 3, 20.5f, 3, 20.5f, 8, 14.4f, 8, 14.4f, 21, 9.6f, 21, 9.6f, 8, 3.5f, 8), g, brush);
            }
            else if (item == LazyStringTable.sC())
            {
                g.FillEllipse(brush, 2.5f, 2.5f, 19, 19);
                Fill(Polygon(9.6f, 9.4f, 12.9f, 7.4f, 14.4f, 7.4f, 14.4f, 17.2f, 11.6f, 17.2f, 11.6f, 11.2f, 9.6f, 12.2f), g, brush);
                // The same polygon is filled first in colour and then in plate colour, so the
                // second fill covers the first wherever plate is opaque.
                FillPlate(g, Polygon(9.6f, 9.4f, 12.9f, 7.4f, 14.4f, 7.4f, 14.4f, 17.2f, 11.6f, 17.2f, 11.6f, 11.2f, 9.6f, 12.2f), plateBrush);
            }
            else if (item == LazyStringTable.eO())
            {
                Fill(Polygon(15f, 2.5f, 21.5f, 9f, 12f, 18.5f, 5.5f, 12f), g, brush);
                Fill(Polygon(5f, 13.5f, 10.5f, 19f, 7f, 21.5f, 2.5f, 21.5f, 2.5f, 17f), g, brush);
            }
            else if (item == LazyStringTable.GetString271())
            {
                for (int col = 0; col < 3; col++)
                {
                    for (int row = 0; row < 3; row++)
                    {
                        // Cells are 5.4 units wide on a 6.2 pitch, leaving 0.8-unit gaps. The grid
                        // spans 3 to 20.8. Cells where col+row is even are opaque, and the rest
                        // use alpha 150, giving a checker pattern.
                        using (var cell = Rounded(3 + col * 6.2f, 3 + row * 6.2f, 5.4f, 5.4f, 1.4f))
                        using (SolidBrush cellBrush = new SolidBrush(Color.FromArgb((col + row) % 2 == 0 ? 255 : 150, color)))
                            g.FillPath(cellBrush, cell);
                    }
                }
            }
            else if (item == LazyStringTable.py())
            {
                using (var sq = Rounded(3, 3, 18, 18, 2.5f))
                using (Pen dash = new Pen(color, 2.6f) { DashPattern = new float[] { 1.6f, 1.4f } })
                    g.DrawPath(dash, sq);
                Fill(Polygon(8.5f, 8f, 8.5f, 19f, 11.4f, 16.3f, 13.4f, 20.6f, 15.6f, 19.6f, 13.6f, 15.4f, 17.4f, 15f), g, brush);
            }
            else if (item == LazyStringTable.du())
            {
                Fill(Rounded(2.5f, 7, 19, 13.5f, 3), g, brush);
                Fill(Rounded(8, 4, 8, 5, 1.5f), g, brush);
                // The plate disc and the smaller colour disc are concentric, at centre (12,13.8),
                // leaving a dot inside a knocked-out circle.
                g.FillEllipse(plateBrush, 7.6f, 9.4f, 8.8f, 8.8f);
                g.FillEllipse(brush, 9.8f, 11.6f, 4.4f, 4.4f);
            }
            else if (item == LazyStringTable.pP())
            {
                pen.Width = 3.6f;
                // The two L-shaped polylines cross each other. Each ends 2.5 units from an edge,
                // so the round caps stay inside the grid.
                g.DrawLines(pen, new[] { new PointF(7, 2.5f), new PointF(7, 17), new PointF(21.5f, 17) });
                g.DrawLines(pen, new[] { new PointF(2.5f, 7), new PointF(17, 7), new PointF(17, 21.5f) });
            }
            else if (item == LazyStringTable.GetString248())
            {
                g.FillEllipse(brush, 2.5f, 2.5f, 19, 19);
                g.FillEllipse(plateBrush, 5.5f, 5.5f, 13, 13);
                g.FillEllipse(brush, 8, 8, 8, 8);
            }
            else if (item == LazyStringTable.GetString263())
            {
                Fill(Rounded(8, 2.5f, 8, 12.5f, 4), g, brush);
                pen.Width = 2.8f;
                // GDI+ angles run clockwise from the x-axis with y pointing down, so a sweep from
                // 0 to 180 draws the lower half of the 15x11 ellipse.
                g.DrawArc(pen, 4.5f, 7, 15, 11, 0, 180);
                g.DrawLine(pen, 12, 18, 12, 21.5f);
            }
            else if (item == LazyStringTable.qj())
            {
                g.FillEllipse(brush, 2.5f, 9.5f, 5, 5);
                g.FillEllipse(brush, 9.5f, 9.5f, 5, 5);
                g.FillEllipse(brush, 16.5f, 9.5f, 5, 5);
            }
            else if (item == LazyStringTable.GetString277())
            {
                Fill(Rounded(3, 3, 8, 8, 2), g, brush);
                Fill(Rounded(13, 3, 8, 8, 2), g, brush);
                Fill(Rounded(3, 13, 8, 8, 2), g, brush);
                Fill(Rounded(13, 13, 8, 8, 2), g, brush);
            }
            else if (item == LazyStringTable.dV())
            {
                Fill(Rounded(9.8f, 2.5f, 4.4f, 11, 1.5f), g, brush);
                Fill(Polygon(4.5f, 11.5f, 19.5f, 11.5f, 12, 21.5f), g, brush);
            }
            else if (item == LazyStringTable.GetString303())
            {
                Fill(Rounded(2.5f, 4, 19, 16, 3), g, brush);
                FillPlate(g, Rounded(5, 9.5f, 14, 8, 1.2f), plateBrush);
            }
            else if (item == LazyStringTable.GetString253())
            {
                Fill(Rounded(3.5f, 3, 17, 18, 2.5f), g, brush);
                FillPlate(g, Rounded(7, 3, 10, 5.5f, 0.6f), plateBrush);
                FillPlate(g, Rounded(7, 12.5f, 10, 6, 1), plateBrush);
            }
            else if (item == LazyStringTable.pQ())
            {
                Fill(Rounded(8, 8, 13, 13, 2.5f), g, brush);
                Fill(Rounded(3, 3, 13, 13, 2.5f), g, brush);
                FillPlate(g, Rounded(6, 6, 7, 7, 1), plateBrush);
            }
            else if (item == LazyStringTable.qh())
            {
                Fill(Rounded(2.5f, 4, 19, 16, 3), g, brush);
                FillPlate(g, Rounded(5, 6.5f, 14, 11, 1.2f), plateBrush);
                Fill(Polygon(5f, 17.5f, 10f, 11.5f, 13.5f, 15, 15.5f, 13, 19f, 17.5f), g, brush);
                g.FillEllipse(brush, 13.5f, 7.8f, 3.4f, 3.4f);
            }
            else if (item == LazyStringTable.GetString274())
            {
                using (var ring = new GraphicsPath())
                {
                    ring.AddEllipse(2.5f, 2.5f, 19, 19);
                    g.FillPath(brush, ring);
                }
                // All four dots are in plate colour on top of the filled circle, so they show as
                // holes.
                g.FillEllipse(plateBrush, 6, 9, 3.2f, 3.2f);
                g.FillEllipse(plateBrush, 9.5f, 5.6f, 3.2f, 3.2f);
                g.FillEllipse(plateBrush, 14, 6.2f, 3.2f, 3.2f);
                g.FillEllipse(plateBrush, 13.2f, 13.6f, 5, 5);
            }
            else if (item == LazyStringTable.GetString268())
            {
                pen.Width = 3;
                // Each polyline is a corner bracket that runs 4.5 units along two edges. Together
                // the four frame the three bars below them.
                g.DrawLines(pen, new[] { new PointF(3.5f, 8), new PointF(3.5f, 3.5f), new PointF(8, 3.5f) });
                g.DrawLines(pen, new[] { new PointF(16, 3.5f), new PointF(20.5f, 3.5f), new PointF(20.5f, 8) });
                g.DrawLines(pen, new[] { new PointF(20.5f, 16), new PointF(20.5f, 20.5f), new PointF(16, 20.5f) });
                g.DrawLines(pen, new[] { new PointF(8, 20.5f), new PointF(3.5f, 20.5f), new PointF(3.5f, 16) });
                Fill(Rounded(7.5f, 8, 9, 2.4f, 1.2f), g, brush);
                Fill(Rounded(7.5f, 11, 9, 2.4f, 1.2f), g, brush);
                Fill(Rounded(7.5f, 14, 6, 2.4f, 1.2f), g, brush);
            }
            else if (item == LazyStringTable.GetString258())
            {
                Fill(Rounded(4.5f, 10.5f, 15, 11, 2.5f), g, brush);
                using (var collar = new GraphicsPath())
                {
                    // Starting at 180 degrees and sweeping 180 gives the upper half of the
                    // ellipse. The two vertical lines below continue its ends down to the filled
                    // body.
                    collar.AddArc(7.5f, 3, 9, 10, 180, 180);
                    pen.Width = 3;
                    g.DrawPath(pen, collar);
                }
                g.DrawLine(pen, 7.5f, 8, 7.5f, 11);
                g.DrawLine(pen, 16.5f, 8, 16.5f, 11);
            }
            else
            {
                // The state is restored before handing off, because SymbolRenderer gets the
                // original pixel rectangle and must not see the grid transform. The early return
                // skips the second Restore at the end.
                g.Restore(save);
                SymbolRenderer.DrawSymbol(g, item, r, color, 3.2f);
                return;
            }
        }
        g.Restore(save);
    }

    /// <summary>
    /// Takes ownership of the path and disposes it after filling, so callers can pass a freshly
    /// built path inline.
    /// </summary>
    private static void Fill(GraphicsPath p, Graphics g, SolidBrush b)
    {
        using (p) g.FillPath(b, p);
    }

    /// <summary>
    /// Does the same as Fill, but takes its arguments in a different order and is used for
    /// plate-coloured knock-outs.
    /// </summary>
    private static void FillPlate(Graphics g, GraphicsPath p, SolidBrush b)
    {
        using (p) g.FillPath(b, p);
    }
}

internal static class ButtonPainter2
{
    /// <summary>
    /// True for the four item strings that DrawButton has a face for. For any other item,
    /// DrawButton paints only the active ring.
    /// </summary>
    public static bool IsSpecialStyle(string item)
    {
        return item == LazyStringTable.tL() || item == LazyStringTable.tm()
            || item == LazyStringTable.tO() || item == LazyStringTable.tp();
    }

    /// <summary>
    /// Thin forwarders to ButtonPainter, used to derive every highlight and shadow in DrawButton
    /// from a single base colour.
    /// </summary>
    private static Color Shade(Color c, float amount) { return ButtonPainter.Darken(c, amount); }
    private static Color Tint(Color c, float amount) { return ButtonPainter.Lighten(c, amount); }

    // Button, a rounded blob with its icon inside. Active state gets a ring
    // just outside the button.
    public static void DrawButton(Graphics g, RectangleF r, string item, string text, Color color, bool active, bool dark, float scale, float hover)
    {
        // Sets anti-aliasing on the caller's Graphics without saving the previous mode.
        g.SmoothingMode = SmoothingMode.AntiAlias;
        // Both the corner radius and the icon inset scale with width. A 40-wide square gives a
        // radius of 11.2 and an icon area of 40 - 2×6.8 = 26.4.
        float radius = r.Width * 0.28f;
        // When dark is false, the passed colour is ignored and replaced by a blend of surface and
        // text colours, with weight 0.3 in dark mode and 0.25 otherwise.
        if (!dark) color = ThemeManager.Blend(ThemeManager.SurfaceColor, ThemeManager.TextColor, ThemeManager.IsDarkMode() ? 0.3f : 0.25f);
        // Stretches the shadow offsets in Glow: hover 0 gives 1, and hover 1 gives 1.6.
        float rise = 1f + hover * 0.6f;
        RectangleF fill = RectangleF.Inflate(r, -r.Width * 0.17f, -r.Width * 0.17f);
        using (GraphicsPath p = GraphicsHelpers.CreateRoundedRectPath(r, radius))
        {
            if (item == LazyStringTable.tL())
            {
                Glow(g, r, radius, scale, Color.FromArgb(60, 0, 0, 0), rise);
                using (LinearGradientBrush gb = new LinearGradientBrush(r, Tint(color, 0.25f), Shade(color, 0.8f), 70))
                    g.FillPath(gb, p);
                IconPainter.DrawIcon(g, text, fill, dark ? Color.White : ThemeManager.MutedTextColor, Shade(color, 0.9f));
            }
            else if (item == LazyStringTable.tm())
            {
                Glow(g, r, radius, scale, Color.FromArgb(40, 0, 0, 0), rise);
                Color hi = ThemeManager.IsDarkMode() ? Tint(color, 0.84f) : Tint(color, 0.86f);
                using (SolidBrush b = new SolidBrush(hi)) g.FillPath(b, p);
                using (Pen rim = new Pen(Color.FromArgb(90, Shade(color, 0.8f)), Math.Max(1, scale)))
                    g.DrawPath(rim, p);
                IconPainter.DrawIcon(g, text, fill, dark ? Shade(color, 0.82f) : ThemeManager.MutedTextColor, hi);
            }
            else if (item == LazyStringTable.tO())
            {
                Glow(g, r, radius, scale, Color.FromArgb(70, 0, 0, 0), rise);
                // A darker copy of the outline, shifted down by 2.5×scale, is painted first, so
                // only its lower edge shows below the face drawn next.
                using (GraphicsPath lower = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(r.X, r.Y + 2.5f * scale, r.Width, r.Height), radius))
                using (SolidBrush b = new SolidBrush(Shade(color, 0.55f)))
                    g.FillPath(b, lower);
                using (LinearGradientBrush gb = new LinearGradientBrush(r, Tint(color, 0.35f), Shade(color, 0.78f), 90))
                    g.FillPath(gb, p);
                // The inner highlight rim is inset by scale, and its radius is reduced by the same
                // amount so the corners stay parallel to the outer edge.
                using (GraphicsPath top = GraphicsHelpers.CreateRoundedRectPath(RectangleF.Inflate(r, -scale, -scale), radius - scale))
                using (Pen rim = new Pen(Color.FromArgb(110, 255, 255, 255), Math.Max(1, scale)))
                    g.DrawPath(rim, top);
                // The clip is saved and restored so the gloss ellipse stays inside the button and
                // later drawing, including the icons and active ring, is not clipped.
                GraphicsState clip = g.Save();
                g.SetClip(p, CombineMode.Intersect);
                RectangleF gloss = new RectangleF(r.X - r.Width * 0.25f, r.Y - r.Height * 0.55f, r.Width * 1.5f, r.Height);
                using (LinearGradientBrush lb = new LinearGradientBrush(new RectangleF(r.X, r.Y, r.Width, r.Height * 0.5f), Color.FromArgb(95, 255, 255, 255), Color.FromArgb(0, 255, 255, 255), 90))
                    g.FillEllipse(lb, gloss);
                g.Restore(clip);
                Color cut = Shade(color, 0.95f);
                // The first icon call is a translucent black copy, 1.6×scale lower, that acts as a
                // drop shadow. The second call draws the real icon over it.
                IconPainter.DrawIcon(g, text, new RectangleF(fill.X, fill.Y + 1.6f * scale, fill.Width, fill.Height), Color.FromArgb(80, 0, 0, 0), cut);
                IconPainter.DrawIcon(g, text, fill, dark ? Color.White : ThemeManager.MutedTextColor, cut);
            }
            else if (item == LazyStringTable.tp())
            {
                // Drawn from the widest pen to the narrowest. Width is i×2×scale, so 8, 6, 4 and 2
                // at scale 1, and half of each stroke falls outside the outline. Alpha is (24 +
                // 9×(4-i)) × (0.7 + 0.3×hover): at hover 0 the layers are 16, 23, 29 and 35, and
                // at hover 1 they are 24, 33, 42 and 51.
                for (int i = 4; i >= 1; i--)
                {
                    using (Pen halo = new Pen(Color.FromArgb((int)((24 + 9 * (4 - i)) * (0.7f + 0.3f * hover)), color), i * 2f * scale))
                        g.DrawPath(halo, p);
                }
                Color top = ThemeManager.IsDarkMode() ? Color.FromArgb(52, 62, 84) : Color.FromArgb(250, 251, 253);
                Color bottom = ThemeManager.IsDarkMode() ? Color.FromArgb(24, 29, 41) : Color.FromArgb(226, 231, 239);
                using (LinearGradientBrush gb = new LinearGradientBrush(r, top, bottom, 90))
                    g.FillPath(gb, p);
                using (Pen rim = new Pen(Color.FromArgb(200, Tint(color, 0.3f)), Math.Max(1, 1.3f * scale)))
                    g.DrawPath(rim, p);
                // Soft crescent shine in the top half.
                GraphicsState clip = g.Save();
                g.SetClip(p, CombineMode.Intersect);
                using (SolidBrush b = new SolidBrush(Color.FromArgb(ThemeManager.IsDarkMode() ? 28 : 90, 255, 255, 255)))
                    g.FillEllipse(b, r.X - r.Width * 0.3f, r.Y - r.Height * 0.62f, r.Width * 1.6f, r.Height);
                g.Restore(clip);
                Color cut = ThemeManager.IsDarkMode() ? Color.FromArgb(40, 47, 64) : Color.FromArgb(238, 241, 246);
                // Three glow copies of the icon are drawn on rectangles enlarged by s×0.9×scale.
                // The largest, at s = 3, has alpha 78; the others have 52 and 26. The
                // full-strength icon comes last.
                for (int s = 3; s >= 1; s--)
                    IconPainter.DrawIcon(g, text, RectangleF.Inflate(fill, s * 0.9f * scale, s * 0.9f * scale), Color.FromArgb(26 * s, color), cut);
                IconPainter.DrawIcon(g, text, fill, dark ? (ThemeManager.IsDarkMode() ? Tint(color, 0.25f) : Shade(color, 0.85f)) : ThemeManager.MutedTextColor, cut);
            }
            if (active)
            {
                // The ring sits 3×scale outside the button, and its radius grows by the same
                // amount so the curves stay parallel.
                using (GraphicsPath ring = GraphicsHelpers.CreateRoundedRectPath(RectangleF.Inflate(r, 3 * scale, 3 * scale), radius + 3 * scale))
                using (Pen ring2 = new Pen(ThemeManager.TextColor, 2 * scale))
                    g.DrawPath(ring2, ring);
            }
        }
    }

    // A soft shadow under a raised button.
    private static void Glow(Graphics g, RectangleF r, float radius, float scale, Color color, float rise)
    {
        // Three layers, drawn from the largest offset down, each with a third of the colour's
        // alpha, so the overlaps darken toward the button. Each layer moves left by
        // i×0.4×scale×rise and widens by twice that, which keeps it centred. It drops
        // i×1.2×scale×rise, and its height stays the same.
        for (int i = 3; i >= 1; i--)
        {
            using (GraphicsPath p = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(r.X - i * 0.4f * scale * rise, r.Y + i * 1.2f * scale * rise, r.Width + i * 0.8f * scale * rise, r.Height), radius + i * 0.4f * scale))
            using (SolidBrush b = new SolidBrush(Color.FromArgb(color.A / 3, color)))
                g.FillPath(b, p);
        }
    }
}
