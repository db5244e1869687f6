/*
 * Paints ToolStrip menus and drop-downs from ThemeManager colors. ThemedColorTable maps drop-down,
 * margin and strip gradients to one surface color, selected and pressed items to one highlight,
 * borders and separators to the border color, and check backgrounds to a subtle primary. Its
 * properties read ThemeManager on each access rather than caching. The renderer overrides text and
 * arrow colors so disabled items look muted, and draws its own check mark in place of the default
 * one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Settings;

// Paints menus and drop-downs in the current theme colors.
internal sealed class ThemedMenuRenderer : ToolStripProfessionalRenderer
{
    private sealed class ThemedColorTable : ProfessionalColorTable
    {
        public ThemedColorTable() => UseSystemColors = false;

        private static Color Surface => ThemeManager.SurfaceAltColor;

        private static Color Highlight => ThemeManager.PressedColor;

        public override Color ToolStripDropDownBackground => Surface;

        public override Color ImageMarginGradientBegin => Surface;

        public override Color ImageMarginGradientMiddle => Surface;

        public override Color ImageMarginGradientEnd => Surface;

        public override Color MenuBorder => ThemeManager.BorderColor;

        public override Color MenuItemBorder => Highlight;

        public override Color MenuItemSelected => Highlight;

        public override Color MenuItemSelectedGradientBegin => Highlight;

        public override Color MenuItemSelectedGradientEnd => Highlight;

        public override Color MenuItemPressedGradientBegin => Highlight;

        public override Color MenuItemPressedGradientMiddle => Highlight;

        public override Color MenuItemPressedGradientEnd => Highlight;

        public override Color SeparatorDark => ThemeManager.BorderColor;

        public override Color SeparatorLight => ThemeManager.BorderColor;

        public override Color CheckBackground => ThemeManager.PrimarySubtleColor;

        public override Color CheckSelectedBackground => ThemeManager.PrimarySubtleColor;

        public override Color CheckPressedBackground => ThemeManager.PrimarySubtleColor;

        public override Color ButtonSelectedBorder => Highlight;

        public override Color ToolStripBorder => ThemeManager.BorderColor;

        public override Color ToolStripGradientBegin => Surface;

        public override Color ToolStripGradientMiddle => Surface;

        public override Color ToolStripGradientEnd => Surface;

        public override Color MenuStripGradientBegin => Surface;

        public override Color MenuStripGradientEnd => Surface;
    }

    /// <summary>
    /// RoundedEdges is turned off so strip corners are drawn square.
    /// </summary>
    public ThemedMenuRenderer() : base(new ThemedColorTable()) => RoundedEdges = false;

    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
        e.TextColor = e.Item.Enabled ? ThemeManager.TextColor : ThemeManager.MutedTextColor;
        base.OnRenderItemText(e);
    }

    protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
    {
        // Arrows with no item get the normal text color; only disabled items are muted.
        e.ArrowColor = e.Item != null && !e.Item.Enabled ? ThemeManager.MutedTextColor : ThemeManager.TextColor;
        base.OnRenderArrow(e);
    }

    protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
    {
        // The box grows by one pixel on each side; e.g. a 16×16 image area becomes 18×18.
        Rectangle box = Rectangle.Inflate(e.ImageRectangle, 1, 1);
        using (SolidBrush fill = new(ThemeManager.PrimarySubtleColor)) e.Graphics.FillRectangle(fill, box);
        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
        using Pen tick = new(ThemeManager.TextColor, Math.Max(1.6f, box.Height / 9f));
        // The tick's three points sit at fixed fractions of the box. In an 18×18 box at the origin
        // they fall near (4, 9.4), (7.6, 13) and (14, 5.4), drawn with a 2-pixel pen. The base
        // method is not called, so the default check is not drawn.
        e.Graphics.DrawLines(tick, [new PointF(box.Left + (box.Width * 0.22f), box.Top + (box.Height * 0.52f)), new PointF(box.Left + (box.Width * 0.42f), box.Top + (box.Height * 0.72f)), new PointF(box.Left + (box.Width * 0.78f), box.Top + (box.Height * 0.30f))]);
    }
}
