/*
 * Draws a clickable, rounded card with an icon tile and a single-line label, painted entirely by
 * the control in OnPaint from the theme colours and its own icon, colour and primary settings.
 * Hover, focus and text changes only invalidate, so every state change takes effect on the next
 * paint. The icon and primary setters do not invalidate, so their changes appear only when
 * something else triggers a repaint. Enter and Space raise Click like a mouse press. Each paint
 * also records in textTruncated whether the label was too wide for its area.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Access;
using Resources;

namespace App.Settings;

internal sealed class ActionButton : Control
{
    /// <summary>
    /// Multiplier applied on top of the DPI conversion in S, so 1 means the logical pixel sizes are
    /// used unchanged.
    /// </summary>
    private float _uiScale = 1F;
    private string? _icon;
    private Color _iconColor = ThemeManager.PrimaryColor;
    private bool _primary;
    private bool _hovered;
    /// <summary>
    /// Rewritten on every paint; it only reflects the size and text as of the most recent paint.
    /// </summary>
    internal bool textTruncated;

    public ActionButton()
    {
        // ResizeRedraw makes a resize repaint the whole card, which the layout needs because every
        // position below is derived from Width and Height.
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        Cursor = Cursors.Hand;
        TabStop = true;
        Font = FontScaling.CreateTrackedFont(10.5F, FontStyle.Regular);
    }

    public float GetScale() => _uiScale;

    public void SetScale(float value) => _uiScale = value;

    /// <summary>
    /// Applies the custom scale first and then the control's DPI conversion, e.g. S(10) at scale
    /// 1.5 rounds to 15 before DPI scaling.
    /// </summary>
    private int S(int logicalPixels) => LogicalToDeviceUnits((int)Math.Round(logicalPixels * GetScale()));

    public string? GetIconText() => _icon;

    public void SetIconText(string? value) => _icon = value;

    public Color GetIconColor() => _iconColor;

    public void SetIconColor(Color value) => _iconColor = value;

    public bool GetIsPrimary() => _primary;

    public void SetIsPrimary(bool value) => _primary = value;

    protected override void OnMouseEnter(EventArgs e)
    {
        _hovered = true;
        Invalidate();
        base.OnMouseEnter(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        _hovered = false;
        Invalidate();
        base.OnMouseLeave(e);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        // Runs after the base call, so KeyDown handlers see the key before Click fires.
        if (e.KeyCode is Keys.Enter or Keys.Space)
        {
            OnClick(EventArgs.Empty);
        }
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        Invalidate();
    }

    protected override void OnLostFocus(EventArgs e)
    {
        base.OnLostFocus(e);
        Invalidate();
    }

    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        // Mirrors the label into the accessible name so screen readers announce the same text that
        // is drawn.
        AccessibleName = Text;
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        var graphics = e.Graphics;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        graphics.Clear(BackColor);

        var rtl = RightToLeft == RightToLeft.Yes;
        // The half-pixel offset centres the 1px border on pixel rows, and the 1.5 reduction keeps
        // the right and bottom strokes inside the bounds.
        var cardRect = new RectangleF(0.5F, 0.5F, Width - 1.5F, Height - 1.5F);
        // Primary wins over hover, so a primary card never shows the hover fill.
        var fill = GetIsPrimary() ? ThemeManager.HoverColor : _hovered ? ThemeManager.PressedColor : ThemeManager.Blend(ThemeManager.SurfaceColor, ThemeManager.TextColor, ThemeManager.IsDarkMode() ? 0.035F : 0.025F);
        var border = GetIsPrimary() ? ThemeManager.PrimaryColor : Focused ? Color.FromArgb(150, ThemeManager.PrimaryColor) : ThemeManager.BorderColor;

        using (var path = GraphicsHelpers.CreateRoundedRectPath(cardRect, S(10)))
        {
            using (var brush = new SolidBrush(fill))
            {
                graphics.FillPath(brush, path);
            }
            using var pen = new Pen(border, GetIsPrimary() ? 1.6F : 1F);
            graphics.DrawPath(pen, path);
        }

        // Accent notch along the leading edge.
        if (GetIsPrimary())
        {
            using var notchBrush = new SolidBrush(GetIconColor());
            // The notch is S(3) wide and sits S(2) from the leading edge on either side: in RTL,
            // Width - S(5) + S(3) ends at Width - S(2). It spans the middle half of the height.
            using var notch = GraphicsHelpers.CreateRoundedRectPath(
                new RectangleF(rtl ? Width - S(5) : S(2), Height * 0.25F, S(3), Height * 0.5F), S(2));
            graphics.FillPath(notchBrush, notch);
        }

        var inset = S(12);
        var iconSize = S(30);
        // Centred vertically, e.g. Height 56 and iconSize 30 give y = 13.
        var iconRect = new Rectangle(rtl ? Width - inset - iconSize : inset, (Height - iconSize) / 2, iconSize, iconSize);
        using (var circle = GraphicsHelpers.CreateRoundedRectPath(iconRect, S(8)))
        using (var brush = new SolidBrush(GetIsPrimary() ? GetIconColor() : Color.FromArgb(ThemeManager.IsDarkMode() ? 52 : 40, GetIconColor())))
        {
            graphics.FillPath(brush, circle);
        }
        if (!string.IsNullOrEmpty(GetIconText()))
        {
            using var iconFont = ThemeManager.CreateFontFor(this, 12F * GetScale());
            TextRenderer.DrawText(graphics, GetIconText(), iconFont, iconRect,
                GetIsPrimary() ? Color.White : ThemeManager.IsDarkMode() ? GetIconColor() : ButtonPainter.Darken(GetIconColor(), 0.7F),
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        }

        // At scale 1 with no DPI change, this is 12 + 30 + 12 = 54, so the label starts 54px from
        // the leading edge.
        var textStart = inset + iconSize + S(12);
        // In RTL the rectangle starts at S(8) with the same width, so its right edge stops at
        // Width - textStart and clears the icon on the right.
        var textRect = new Rectangle(rtl ? S(8) : textStart, 0, Width - textStart - S(8), Height);
        // A new font is created on each paint and released in the finally block, so a throwing
        // draw call does not leak it.
        var labelFont = FontScaling.CreateFontForControl(this, 11F * GetScale(), GetIsPrimary() ? FontStyle.Bold : FontStyle.Regular);
        try
        {
            // Measured without a size limit and with a 1px tolerance; a null Text is measured as
            // the string-table entry, while DrawText receives Text itself.
            textTruncated = TextRenderer.MeasureText(graphics, Text ?? LazyStringTable.GetString0(), labelFont,
                Size.Empty, TextFormatFlags.NoPrefix).Width > textRect.Width + 1;
            TextRenderer.DrawText(graphics, Text, labelFont, textRect,
                GetIsPrimary() || !ThemeManager.IsDarkMode() ? ThemeManager.TextColor : ThemeManager.Blend(ThemeManager.MutedTextColor, ThemeManager.TextColor, 0.6F),
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix |
                (rtl ? TextFormatFlags.RightToLeft | TextFormatFlags.Right : 0));
        }
        finally
        {
            labelFont.Dispose();
        }
    }
}
