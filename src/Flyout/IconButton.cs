/*
 * An owner-drawn flat button that paints a rounded card, a vector icon chosen by IconName and,
 * unless IconOnly is set, a caption from Text. Mouse handlers track hover and left-button press,
 * then invalidate so OnPaint redraws with the matching fill; while pressed, the icon also shifts
 * down one pixel. OnPaint picks colours from DarkMode, IconOnly and IconName, draws the icon
 * through DrawIcon (scaled 1.38× in light mode), then shrinks the caption font until it fits. The
 * property setters only store values and do not repaint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Media;
using System.Windows.Forms;
using Resources;

namespace App.Flyout;

public sealed class IconButton : Button
{
    private string? label;
    private string? iconName;
    private bool iconOnly;
    private Color iconColor;
    private bool darkMode;
    /// <summary>
    /// Hover is set by mouse enter and cleared by leave. Pressed is set only by a left-button down
    /// and cleared by up or leave.
    /// </summary>
    private bool hovered;
    private bool pressed;

    public string? Label { get => label; set => label = value; }
    public string? IconName { get => iconName; set => iconName = value; }
    public bool IconOnly { get => iconOnly; set => iconOnly = value; }
    public Color IconColor { get => iconColor; set => iconColor = value; }
    public bool DarkMode { get => darkMode; set => darkMode = value; }

    public IconButton()
    {
        // UserPaint with double buffering lets OnPaint draw every pixel without flicker.
        // ResizeRedraw repaints the whole card on resize, because its layout is computed from
        // Width and Height.
        SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        FlatStyle = FlatStyle.Flat;
        FlatAppearance.BorderSize = 0;
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        hovered = true;
        Invalidate();
        base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        hovered = false;
        // Leaving also clears pressed, so the card does not stay drawn as pressed when the button
        // is released outside it.
        pressed = false;
        Invalidate();
        base.OnMouseLeave(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        // A right or middle click sets pressed to false.
        pressed = e.Button == MouseButtons.Left;
        Invalidate();
        base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        pressed = false;
        Invalidate();
        base.OnMouseUp(e);
    }

    /// <summary>
    /// Builds a rounded rectangle from four corner arcs joined by the implicit straight edges. The
    /// radius should not exceed half the width or height, or the arcs overlap.
    /// </summary>
    private static GraphicsPath CreateRoundedPath(Rectangle bounds, int radius)
    {
        int diameter = radius * 2;
        GraphicsPath path = new GraphicsPath();
        path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
        path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
        path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
        path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
        path.CloseFigure();
        return path;
    }

    /// <summary>
    /// Draws the icon at fixed pixel offsets around the centre of bounds, reaching about ±17 units,
    /// so callers enlarge it by scaling the Graphics. A null IconName falls back to a table string.
    /// A name that matches no branch draws Label as text if it is non-empty, and otherwise draws
    /// nothing.
    /// </summary>
    private void DrawIcon(Graphics g, Rectangle bounds, Color color)
    {
        float cx = bounds.Left + bounds.Width / 2f;
        float cy = bounds.Top + bounds.Height / 2f;
        using Pen pen = new Pen(color, 2.7f);
        pen.StartCap = LineCap.Round;
        pen.EndCap = LineCap.Round;
        pen.LineJoin = LineJoin.Round;

        string name = IconName ?? LazyStringTable.GetString0();
        if (name == LazyStringTable.GetString1())
        {
            g.DrawLine(pen, cx - 15, cy - 7, cx + 8, cy - 7);
            g.DrawLine(pen, cx - 9, cy - 14, cx - 9, cy + 10);
            g.DrawLine(pen, cx - 8, cy + 7, cx + 15, cy + 7);
            g.DrawLine(pen, cx + 9, cy - 10, cx + 9, cy + 15);
        }
        else if (name == LazyStringTable.GetString2())
        {
            g.DrawRectangle(pen, cx - 16, cy - 11, 32, 22);
        }
        else if (name == LazyStringTable.GetString4())
        {
            g.DrawLine(pen, cx - 13, cy, cx + 13, cy);
            g.DrawLine(pen, cx, cy - 13, cx, cy + 13);
            g.DrawLines(pen, new[] { new PointF(cx - 8, cy - 5), new PointF(cx - 13, cy), new PointF(cx - 8, cy + 5) });
            g.DrawLines(pen, new[] { new PointF(cx + 8, cy - 5), new PointF(cx + 13, cy), new PointF(cx + 8, cy + 5) });
            g.DrawLines(pen, new[] { new PointF(cx - 5, cy - 8), new PointF(cx, cy - 13), new PointF(cx + 5, cy - 8) });
            g.DrawLines(pen, new[] { new PointF(cx - 5, cy + 8), new PointF(cx, cy + 13), new PointF(cx + 5, cy + 8) });
        }
        else if (name == LazyStringTable.GetString14())
        {
            // A filled disc with a fixed grey-blue rim that does not follow color.
            using (SolidBrush brush = new(color)) g.FillEllipse(brush, cx - 13, cy - 13, 26, 26);
            using (Pen edge = new(Color.FromArgb(135, 150, 170), 1.4f)) g.DrawEllipse(edge, cx - 13, cy - 13, 26, 26);
        }
        else if (name == LazyStringTable.GetString3())
        {
            g.DrawEllipse(pen, cx - 16, cy - 11, 32, 22);
        }
        else if (name == LazyStringTable.GetString5())
        {
            for (int dx = -12; dx <= 12; dx += 6)
                for (int dy = -10; dy <= 10; dy += 6)
                {
                    // The sum dx+dy+24 ranges from 2 to 46, so the modulo is never negative and
                    // alpha cycles through 70, 100, 130, 160 and 190. For example, dx=-12 and
                    // dy=-10 give 2%5=2, so alpha is 130.
                    int shade = 70 + (dx + dy + 24) % 5 * 30;
                    using SolidBrush dot = new(Color.FromArgb(shade, color));
                    g.FillEllipse(dot, cx + dx - 2, cy + dy - 2, 4, 4);
                }
        }
        else if (name == LazyStringTable.GetString15())
        {
            // A translucent fixed yellow band, independent of color, is drawn behind the stroked
            // line.
            using (SolidBrush flash = new(Color.FromArgb(120, 250, 194, 40))) g.FillRectangle(flash, cx - 16, cy - 8, 32, 16);
            g.DrawLine(pen, cx - 15, cy + 7, cx + 16, cy + 7);
        }
        else if (name == LazyStringTable.GetString9())
        {
            g.DrawEllipse(pen, cx - 13, cy - 13, 26, 26);
        }
        else if (name == LazyStringTable.GetString10())
        {
            g.DrawPolygon(pen, new[] { new PointF(cx - 14, cy + 15), new PointF(cx - 9, cy - 1), new PointF(cx + 4, cy - 14), new PointF(cx + 14, cy - 4), new PointF(cx + 1, cy + 9) });
            g.DrawLine(pen, cx - 9, cy - 1, cx + 1, cy + 9);
            g.DrawLine(pen, cx + 4, cy - 14, cx + 14, cy - 4);
        }
        else if (name == LazyStringTable.GetString13())
        {
            g.DrawLine(pen, cx - 15, cy + 11, cx + 13, cy - 10);
            g.DrawLines(pen, new[] { new PointF(cx + 1, cy - 10), new PointF(cx + 13, cy - 10), new PointF(cx + 12, cy + 2) });
        }
        else if (name == LazyStringTable.GetString11())
        {
            g.DrawRectangle(pen, cx - 15, cy - 10, 21, 20);
            g.DrawLines(pen, new[] { new PointF(cx + 7, cy - 5), new PointF(cx + 15, cy - 11), new PointF(cx + 15, cy + 11), new PointF(cx + 7, cy + 5) });
            using (SolidBrush brush = new(color)) g.FillEllipse(brush, cx - 8, cy - 4, 8, 8);
        }
        else if (name == LazyStringTable.GetString20())
        {
            g.DrawRectangle(pen, cx - 15, cy - 10, 21, 20);
            g.DrawLines(pen, new[] { new PointF(cx + 7, cy - 5), new PointF(cx + 15, cy - 11), new PointF(cx + 15, cy + 11), new PointF(cx + 7, cy + 5) });
            // The same outline as the previous branch, with a diagonal line across it instead of
            // the filled dot.
            g.DrawLine(pen, cx - 17, cy + 14, cx + 17, cy - 14);
        }
        else if (name == LazyStringTable.GetString6())
        {
            using (SolidBrush brush = new(color)) g.FillRectangle(brush, cx - 9, cy - 9, 18, 18);
        }
        else if (name == LazyStringTable.GetString12())
        {
            // A 300-degree arc from 30° to 330° leaves a gap at the right, and the arrowhead sits
            // at the upper end of that gap.
            g.DrawArc(pen, cx - 12, cy - 11, 24, 24, 30, 300);
            g.DrawLines(pen, new[] { new PointF(cx + 11, cy - 12), new PointF(cx + 12, cy - 2), new PointF(cx + 2, cy - 5) });
        }
        else if (name == LazyStringTable.GetString16())
        {
            using (SolidBrush brush = new(color))
            {
                g.FillRectangle(brush, cx - 10, cy - 11, 7, 22);
                g.FillRectangle(brush, cx + 3, cy - 11, 7, 22);
            }
        }
        else if (name == LazyStringTable.GetString7())
        {
            using (SolidBrush brush = new(color)) g.FillPolygon(brush, new[] { new PointF(cx - 9, cy - 12), new PointF(cx + 12, cy), new PointF(cx - 9, cy + 12) });
        }
        else if (name == LazyStringTable.GetString19())
        {
            g.DrawBezier(pen, cx - 16, cy + 9, cx - 8, cy - 21, cx + 3, cy + 21, cx + 16, cy - 8);
            using (SolidBrush brush = new(color)) g.FillEllipse(brush, cx + 12, cy - 12, 6, 6);
        }
        else if (name == LazyStringTable.GetString17())
        {
            g.DrawRectangle(pen, cx - 12, cy - 10, 24, 22);
            g.DrawLine(pen, cx - 17, cy - 14, cx + 17, cy - 14);
            g.DrawLine(pen, cx - 4, cy - 5, cx - 4, cy + 6);
            g.DrawLine(pen, cx + 4, cy - 5, cx + 4, cy + 6);
        }
        else if (name == LazyStringTable.GetString18())
        {
            g.DrawLine(pen, cx - 16, cy - 9, cx + 16, cy - 9);
            g.DrawLine(pen, cx - 16, cy, cx + 16, cy);
            g.DrawLine(pen, cx - 16, cy + 9, cx + 16, cy + 9);
        }
        else if (name == LazyStringTable.GetString8())
        {
            // Draws a fixed text glyph from the string table in 22-point bold, centred in bounds.
            using (Font font = new(LazyStringTable.GetString21(), 22, FontStyle.Bold)) TextRenderer.DrawText(g, LazyStringTable.GetString22(), font, bounds, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
        else if (!string.IsNullOrEmpty(Label))
        {
            using Font font = new(LazyStringTable.GetString23(), 22, FontStyle.Regular);
            TextRenderer.DrawText(g, Label, font, bounds, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        // Clearing to the parent's back colour makes the corners outside the rounded card match
        // what is behind the button. Without a parent, a fixed dark colour or white is used,
        // depending on the mode.
        g.Clear(Parent?.BackColor ?? (DarkMode ? Color.FromArgb(22, 27, 39) : Color.White));
        g.SmoothingMode = SmoothingMode.AntiAlias;

        // The card is inset 2 pixels on the sides and top and 3 at the bottom, which leaves room
        // for the pressed offset and the focus rectangle.
        Rectangle cardOuter = new Rectangle(2, 2, Width - 4, Height - 5);
        // In light mode the card is filled only while hovered or pressed; in dark mode it is
        // always filled.
        if (hovered || pressed || DarkMode)
        {
            // Dark icon-only buttons lighten their own BackColor on hover. Dark captioned buttons
            // switch between two fixed blues, and light mode uses a deeper blue while pressed.
            Color fill = DarkMode
                ? (IconOnly ? (hovered ? ControlPaint.Light(BackColor) : BackColor) : (hovered ? Color.FromArgb(56, 69, 93) : Color.FromArgb(36, 45, 64)))
                : (pressed ? Color.FromArgb(221, 235, 251) : Color.FromArgb(233, 243, 255));
            // In dark mode, two specific icon names replace the fill with fixed colours, whatever
            // the hover state.
            if (DarkMode && (IconName == LazyStringTable.GetString6() || IconName == LazyStringTable.GetString17()))
            {
                fill = IconName == LazyStringTable.GetString6() ? Color.FromArgb(119, 34, 52) : Color.FromArgb(49, 63, 83);
            }
            using GraphicsPath panel = CreateRoundedPath(cardOuter, 10);
            using Brush wash = new SolidBrush(fill);
            g.FillPath(wash, panel);
        }

        // Dark mode uses the compact layout, with a 27-pixel icon band drawn at 1×. Light mode
        // uses a 51-pixel band with the icon scaled up.
        bool textOptionCard = DarkMode;
        int iconArea = textOptionCard ? 27 : 51;
        Rectangle display = IconOnly
            ? new Rectangle(3, 3, Width - 6, Height - 6)
            : new Rectangle(3, textOptionCard ? 5 : 5, Width - 6, iconArea);
        if (pressed) display.Offset(0, 1);
        // Icon colour is chosen in this order: one icon name in icon-only mode gets a fixed
        // yellow; otherwise dark mode gets a fixed light blue, except for one name; in all other
        // cases IconColor is used.
        Color iconColor = IconOnly && IconName == LazyStringTable.GetString15()
            ? Color.FromArgb(255, 218, 85)
            : DarkMode && IconName != LazyStringTable.GetString6()
                ? Color.FromArgb(117, 204, 254)
                : IconColor;
        if (!textOptionCard)
        {
            // Translating to the centre, scaling and translating back enlarges the icon around its
            // centre rather than toward the origin. Restoring the saved state keeps the scale from
            // affecting the caption and focus rectangle.
            GraphicsState state = g.Save();
            float cx = display.Left + display.Width / 2f;
            float cy = display.Top + display.Height / 2f;
            g.TranslateTransform(cx, cy);
            g.ScaleTransform(1.38f, 1.38f);
            g.TranslateTransform(-cx, -cy);
            DrawIcon(g, display, iconColor);
            g.Restore(state);
        }
        else
        {
            DrawIcon(g, display, iconColor);
        }

        if (!IconOnly)
        {
            // The caption row sits just below the icon band: at y 33 with height 19 in the dark
            // layout, and at y 61 with height 23 in the light layout.
            Rectangle labelRect = textOptionCard ? new Rectangle(3, 33, Width - 6, 19) : new Rectangle(3, 61, Width - 6, 23);
            Color textColor = DarkMode ? Color.FromArgb(239, 244, 254) : Color.FromArgb(35, 52, 75);
            float fontSize = textOptionCard ? 8.2f : 9.5f;
            using (Font probe = new(LazyStringTable.GetString21(), fontSize, FontStyle.Bold))
            {
                // The font shrinks in proportion to the overflow. For example, 9.5-point text
                // measuring 120 pixels in 90 available pixels becomes 9.5*90/120 ≈ 7.1 points. It
                // never goes below 6.3 points, so very long captions may still be cut off.
                int measured = TextRenderer.MeasureText(Text, probe, new Size(500, 50), TextFormatFlags.SingleLine | TextFormatFlags.NoPadding).Width;
                int available = Math.Max(12, labelRect.Width - 3);
                if (measured > available) fontSize = Math.Max(6.3f, fontSize * available / Math.Max(1, measured));
            }
            using (Font font = new(LazyStringTable.GetString21(), fontSize, FontStyle.Bold)) TextRenderer.DrawText(g, Text, font, labelRect, textColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding);
        }

        // The focus rectangle is drawn 3 pixels inside the card, and only when keyboard cues are
        // shown.
        if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(cardOuter, -3, -3));
    }
}
