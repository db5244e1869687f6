/*
 * Paints themed rounded buttons as a background, a glyph and a text label, and measures the size
 * such buttons need. PaintWithIcon is the entry point: it stores the button's icon key in a static
 * field, then sends secondary-variant buttons to PaintButtonContent and all others to PaintButton.
 * PaintButton in turn hands off to PaintButtonContent when the current palette is derived.
 * PaintButton builds the background from palette settings, lays out glyph and text, and draws the
 * glyph through DrawGlyph and DrawCurrentSymbol, which read the static field. MeasureButton
 * follows the same three layout branches to return a size in device pixels.
 */
using App.Settings;
using Resources;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Access;

internal static class ButtonPainter
{
    /// <summary>
    /// Icon key of the button being painted. PaintWithIcon sets it for one paint and resets it to
    /// null afterwards. While it is null, DrawCurrentSymbol draws nothing, so calling PaintButton
    /// directly leaves the glyph tile empty.
    /// </summary>
    private static string? currentSymbol;

    /// <summary>
    /// Multiplies each RGB channel by factor and keeps alpha. The casts truncate, so factor 0.6
    /// turns (200,100,50) into (120,60,30).
    /// </summary>
    public static Color Darken(Color color, float factor)
    {
        return Color.FromArgb(color.A, (int)(color.R * factor), (int)(color.G * factor), (int)(color.B * factor));
    }

    public static Color Lighten(Color color, float amount)
    {
        // Moves each channel toward 255 by the given fraction. With amount 0.25, R=100 becomes 100
        // + 155*0.25 = 138.75, which truncates to 138.
        return Color.FromArgb(color.A, (int)(color.R + (255 - color.R) * amount), (int)(color.G + (255 - color.G) * amount), (int)(color.B + (255 - color.B) * amount));
    }

    private static Color WithAlpha(Color color, int alpha)
    {
        // Keeps the RGB channels and replaces alpha. For example, alpha 51 out of 255 is 20%
        // opacity.
        return Color.FromArgb(alpha, color);
    }

    private static Color GetDisabledFillColor()
    {
        // Uses a blend weight of 0.16 in dark mode and 0.12 otherwise, keeping disabled
        // backgrounds close to the surface color.
        return ThemeManager.Blend(ThemeManager.SurfaceColor, ThemeManager.TextColor, ThemeManager.IsDarkMode() ? 0.16f : 0.12f);
    }

    private static Color GetDisabledGlyphColor()
    {
        // Uses heavier weights (0.55 / 0.45) than GetDisabledFillColor, so a disabled symbol still
        // stands apart from the disabled fill behind it.
        return ThemeManager.Blend(ThemeManager.SurfaceColor, ThemeManager.TextColor, ThemeManager.IsDarkMode() ? 0.55f : 0.45f);
    }

    private static GraphicsPath CreateRoundedPath(RectangleF rect, float radius)
    {
        // Clamps the radius to at least 0.5, so a zero or negative radius from a small scale still
        // yields a rounded path.
        return GraphicsHelpers.CreateRoundedRectPath(rect, Math.Max(0.5f, radius));
    }

    private static Color GetLabelColor(bool selected)
    {
        // Selected labels get the full text color. Unselected labels get the muted color; in light
        // mode that muted color is softened by blending 30% toward it from the text color.
        if (!selected)
        {
            if (!ThemeManager.IsDarkMode())
            {
                return ThemeManager.Blend(ThemeManager.TextColor, ThemeManager.MutedTextColor, 0.3f);
            }
            return ThemeManager.MutedTextColor;
        }
        return ThemeManager.TextColor;
    }

    public static Font CreateFont(bool compact, float scale = 1f)
    {
        // Returns a bold font at 8.25pt when compact and 9.75pt otherwise, times SoftScale and the
        // caller's scale. The caller owns and must dispose the returned font.
        return FontScaling.CreateTrackedFont((compact ? 8.25f : 9.75f) * ThemeManager.SoftScale() * scale, FontStyle.Bold);
    }

    public static Font CreateControlFont(Control control, bool compact, float scale = 1f)
    {
        // Same sizing as CreateFont, but the font is created for the given control. Every paint
        // and measure method in this class disposes it after use.
        return FontScaling.CreateFontForControl(control, (compact ? 8.25f : 9.75f) * ThemeManager.SoftScale() * scale, FontStyle.Bold);
    }

    public static void PaintButton(RoundedButton button, Graphics g, bool hovered, bool pressed)
    {
        // The palette is read on every paint, so a theme change shows up on the next repaint.
        ThemePalette palette = ThemeManager.CustomTheme();
        if (palette.IsDerived)
        {
            // Derived palettes skip this layout. The palette Key is passed as the style and its
            // Size as the icon size.
            PaintButtonContent(button, g, hovered, pressed, palette.Key, palette.Size);
            return;
        }
        g.SmoothingMode = SmoothingMode.AntiAlias;
        float scale = button.GetDpiScale();
        Color accent = ThemePalette.GetAccentColor(button.IconKey());
        bool selected = button.IsSelected();
        bool enabled = button.Enabled;
        // Starts half a pixel in and trims 1.5 pixels so the antialiased stroke fits inside the
        // control. A 100x40 button gives a 98.5x38.5 rectangle at (0.5, 0.5).
        RectangleF bounds = new RectangleF(0.5f, 0.5f, button.Width - 1.5f, button.Height - 1.5f);
        // The radius is capped at half the height, so the corners can at most make a pill. A
        // radius of 30 on a 38.5-high rectangle becomes 19.25.
        float radius = Math.Min(palette.Radius * scale, bounds.Height / 2f);
        // palette.Kind chooses the fill: one kind uses Highlight, another uses the per-icon
        // accent, and any other kind is transparent. A third kind, checked on the next line,
        // switches to the GradientFrom/GradientTo gradient.
        Color fill = (palette.Kind == LazyStringTable.GetString1981()) ? palette.Highlight : ((palette.Kind == LazyStringTable.GetString1982()) ? accent : Color.Transparent);
        bool gradient = palette.Kind == LazyStringTable.GetString1983();
        Color textColor;
        // Text color priority: an explicit Focus color first, then the accent for compact
        // palettes, otherwise a color derived from the fill.
        if (!palette.Focus.IsEmpty)
        {
            textColor = palette.Focus;
        }
        else if (palette.IsCompact)
        {
            textColor = accent;
        }
        else
        {
            // The accent-fill and gradient kinds get white text. For other kinds, a visible fill
            // darker than brightness 0.45 in light mode gets white, a fill brighter than 0.7 in
            // dark mode gets a fixed dark color, and every other case gets the theme text color.
            textColor = (palette.Kind == LazyStringTable.GetString1982() || palette.Kind == LazyStringTable.GetString1983()) ? Color.White : ((fill.A > 0 && fill.GetBrightness() < 0.45f && !ThemeManager.IsDarkMode()) ? Color.White : ((fill.A > 0 && fill.GetBrightness() > 0.7f && ThemeManager.IsDarkMode()) ? Color.FromArgb(17, 24, 39) : ThemeManager.TextColor));
        }
        Color glyphColor = palette.Hover.IsEmpty ? accent : palette.Hover;
        float lift = 0f;
        // For one Extra setting, the body is drawn above a darker copy of itself. The copy shows 4
        // scaled pixels below the body, or 1 pixel when the button is selected with one particular
        // Logo style.
        if (palette.Extra == LazyStringTable.GetString2032())
        {
            lift = ((selected && palette.Logo == LazyStringTable.GetString2033()) ? 1 : 4) * scale;
        }
        // When selected, palette.Logo can override the fill. Some styles force a fixed solid
        // color, turn off the gradient, and set both text and glyph to a contrasting fixed color.
        if (selected)
        {
            string style = palette.Logo;
            if (style == LazyStringTable.GetString1986())
            {
                // The translucent accent tint (alpha 51) is applied only when neither a fill nor a
                // gradient was chosen.
                if (fill.A == 0 && !gradient)
                {
                    fill = WithAlpha(palette.Accent, 51);
                }
            }
            else if (style == LazyStringTable.GetString2007())
            {
                fill = palette.Accent;
                gradient = false;
                textColor = glyphColor = Color.White;
            }
            else if (style == LazyStringTable.GetString2080())
            {
                fill = Color.FromArgb(17, 17, 17);
                gradient = false;
                textColor = glyphColor = Color.White;
            }
            else if (style == LazyStringTable.GetString2045())
            {
                fill = Color.FromArgb(201, 162, 39);
                gradient = false;
                textColor = glyphColor = Color.Black;
            }
            else if (style == LazyStringTable.GetString2081())
            {
                // This style tints only a transparent fill (alpha 31); any existing fill is kept.
                if (fill.A == 0)
                {
                    fill = WithAlpha(palette.Accent, 31);
                }
            }
        }
        // With the raised Extra setting, the body loses 4 scaled pixels of height and moves down
        // by 4*scale - lift. At scale 1 with lift 4, the body starts at the top and its shadow
        // ends at the bottom of bounds; with lift 1, the body moves 3 pixels down.
        RectangleF body = new RectangleF(bounds.X, bounds.Y + ((palette.Extra == LazyStringTable.GetString2032()) ? (4f * scale - lift) : 0f), bounds.Width, bounds.Height - ((palette.Extra == LazyStringTable.GetString2032()) ? (4f * scale) : 0f));
        if (palette.Extra == LazyStringTable.GetString2032())
        {
            using GraphicsPath shadowPath = CreateRoundedPath(new RectangleF(body.X, body.Y + lift, body.Width, body.Height), radius);
            using SolidBrush shadowBrush = new SolidBrush(Darken((fill.A > 0) ? fill : accent, 0.6f));
            g.FillPath(shadowBrush, shadowPath);
        }
        // Another Extra setting instead draws a faint black copy (alpha 26) one scaled pixel
        // lower.
        if (palette.Extra == LazyStringTable.GetString2082())
        {
            using GraphicsPath shadowPath = CreateRoundedPath(new RectangleF(body.X, body.Y + scale, body.Width, body.Height), radius);
            using SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(26, 0, 0, 0));
            g.FillPath(shadowBrush, shadowPath);
        }
        using (GraphicsPath path = CreateRoundedPath(body, radius))
        {
            // A gradient takes precedence over a solid fill. A transparent fill with no gradient
            // paints no background, only the overlay and strokes below.
            if (gradient)
            {
                using LinearGradientBrush brush = new LinearGradientBrush(body, palette.GradientFrom, palette.GradientTo, 45f);
                g.FillPath(brush, path);
            }
            else if (fill.A > 0)
            {
                using SolidBrush brush = new SolidBrush(fill);
                g.FillPath(brush, path);
            }
            // Hover and press add a layer: white over filled backgrounds, text color over
            // transparent ones. Alpha is 40 when pressed and 22 when hovered, and pressed wins if
            // both are set.
            if (hovered || pressed)
            {
                using SolidBrush overlayBrush = new SolidBrush(WithAlpha((fill.A > 0 || gradient) ? Color.White : ThemeManager.TextColor, pressed ? 40 : 22));
                g.FillPath(overlayBrush, path);
            }
            // The outline is the accent when IsHidden is set, otherwise palette.Outline. It is
            // drawn only when Opacity is positive; Opacity serves as the pen width, with at least
            // one pixel.
            Color outline = palette.IsHidden ? accent : palette.Outline;
            if (palette.Opacity > 0f && !outline.IsEmpty)
            {
                using Pen pen = new Pen(outline, Math.Max(1f, palette.Opacity * scale));
                g.DrawPath(pen, path);
            }
            // Selection strokes come after the outline, so they sit on top of it.
            if (selected && palette.Logo == LazyStringTable.GetString1991())
            {
                using Pen pen = new Pen(ThemeManager.TextColor, 2f * scale);
                g.DrawPath(pen, path);
            }
            if (selected && palette.Logo == LazyStringTable.GetString1986())
            {
                using Pen pen = new Pen(WithAlpha(palette.Accent, 170), scale);
                g.DrawPath(pen, path);
            }
        }
        if (selected && palette.Logo == LazyStringTable.GetString2081())
        {
            using SolidBrush underlineBrush = new SolidBrush(palette.Accent);
            // A bar 3 scaled pixels high at the bottom of the body, inset by half the radius on
            // each side. With width 98.5 and radius 8, it starts 4 pixels in and is 90.5 wide.
            g.FillRectangle(underlineBrush, body.X + radius / 2f, body.Bottom - 3f * scale, body.Width - radius, 3f * scale);
        }
        // This runs after the selection overrides, so a disabled button always gets muted text and
        // glyph, even when selected.
        if (!enabled)
        {
            textColor = ThemeManager.MutedTextColor;
            glyphColor = ThemeManager.MutedTextColor;
        }
        // Uses palette.Height for the same Glyph value that DrawGlyph draws as a bare symbol, and
        // Width otherwise. The size is then capped at the body height minus 6 scaled pixels, e.g.
        // min(32, 38.5-6) = 32.
        float glyphSize = (palette.Glyph == LazyStringTable.GetString28()) ? palette.Height * scale : palette.Width * scale;
        glyphSize = Math.Min(glyphSize, body.Height - 6f * scale);
        string text = button.Text;
        // The compact font is used whenever the palette is light, matching the stacked layout
        // chosen below.
        Font font = CreateControlFont(button, palette.IsLight, button.UiScale());
        try
        {
            // Empty text gives Size.Empty, which forces the stacked branch with the glyph centered
            // on its own.
            Size textSize = string.IsNullOrEmpty(text) ? Size.Empty : TextRenderer.MeasureText(g, text, font, Size.Empty, TextFormatFlags.NoPadding);
            bool rtl = button.RightToLeft == RightToLeft.Yes;
            RectangleF glyphRect;
            // Stacked layout: glyph above text with a 4-pixel gap, the block centered vertically.
            // With glyph 24, text height 15, scale 1 and body height 60, the block is 43 high and
            // starts 8.5 below the body top.
            if (palette.IsLight || textSize.IsEmpty)
            {
                float height = glyphSize + (textSize.IsEmpty ? 0f : (4f * scale + textSize.Height));
                float top = body.Y + (body.Height - height) / 2f;
                glyphRect = new RectangleF(body.X + (body.Width - glyphSize) / 2f, top, glyphSize, glyphSize);
                if (!textSize.IsEmpty)
                {
                    // In stacked mode only the text width is compared to the body width; the
                    // side-by-side branch passes the whole content width.
                    button.CheckTextOverflow(textSize.Width, body.Width);
                }
                if (!textSize.IsEmpty)
                {
                    TextRenderer.DrawText(g, text, font, new Rectangle((int)body.X, (int)(top + glyphSize + 4f * scale), (int)body.Width, textSize.Height + 2), textColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.NoClipping | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                }
            }
            else
            {
                // Side-by-side layout: glyph, 8 scaled pixels, then text, centered as one block.
                // With body X 0 and width 120, glyph 20 and text 60, the content is 88 wide, the
                // glyph is at 16 and the text at 44.
                float spacing = 8f * scale;
                float contentWidth = glyphSize + spacing + textSize.Width;
                button.CheckTextOverflow(contentWidth, body.Width);
                float start = body.X + (body.Width - contentWidth) / 2f;
                // Right-to-left mirrors the block inside the body. In the example above, the glyph
                // moves to 120-16-20 = 84 and the text to 84-8-60 = 16.
                float glyphX = rtl ? body.Right - (start - body.X) - glyphSize : start;
                float textX = rtl ? (glyphX - spacing - textSize.Width) : (start + glyphSize + spacing);
                glyphRect = new RectangleF(glyphX, body.Y + (body.Height - glyphSize) / 2f, glyphSize, glyphSize);
                // The text rectangle gets two pixels of slack past the measured width. With
                // NoClipping set, rounding the float position does not cut the text.
                TextRenderer.DrawText(g, text, font, new Rectangle((int)textX, (int)body.Y, textSize.Width + 2, (int)body.Height), textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoClipping | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding | (rtl ? TextFormatFlags.RightToLeft : TextFormatFlags.Default));
            }
            // Raises the glyph by 3 scaled pixels times AnimationValue, e.g. 1.5 pixels at a value
            // of 0.5.
            glyphRect.Y -= button.AnimationValue() * 3f * scale;
            DrawGlyph(g, palette.Glyph, glyphRect, accent, palette, selected, enabled, glyphColor, palette.Height * scale);
        }
        finally
        {
            if (font != null)
            {
                font.Dispose();
            }
        }
    }

    /// <summary>
    /// Draws a tile in the glyph style, then the current symbol inside it. When disabled, the tile
    /// color is replaced first. The bare-symbol style skips the tile and draws the symbol in
    /// plainColor at plainSize.
    /// </summary>
    private static void DrawGlyph(Graphics g, string style, RectangleF rect, Color color, ThemePalette palette, bool selected, bool enabled, Color plainColor, float plainSize)
    {
        if (!enabled)
        {
            color = GetDisabledFillColor();
        }
        if (style == LazyStringTable.GetString28())
        {
            DrawCurrentSymbol(g, rect, plainColor, plainSize);
            return;
        }
        GraphicsPath path;
        // Three styles get an elliptical tile. All others get a rounded square with a radius of
        // 26% of the width, or 30% for the raised style: a 32-wide tile gets 8.32 or 9.6.
        if (style == LazyStringTable.GetString1992() || style == LazyStringTable.GetString2000() || style == LazyStringTable.GetString2038())
        {
            path = CreateEllipsePath(rect);
        }
        else
        {
            float radius = rect.Width * ((style == LazyStringTable.GetString1996()) ? 0.3f : 0.26f);
            path = CreateRoundedPath(rect, radius);
        }
        try
        {
            // Symbols are white by default. One style fills the tile with palette.Accent and
            // switches the symbol to black.
            Color symbolColor = Color.White;
            if (style == LazyStringTable.GetString2000())
            {
                using (SolidBrush brush = new SolidBrush(palette.Accent))
                {
                    g.FillPath(brush, path);
                }
                symbolColor = Color.Black;
            }
            else if (style == LazyStringTable.GetString1996())
            {
                // Raised style: a translucent black copy shifted down by 6% of the height, then a
                // 70-degree gradient from a lighter to a darker shade of the color.
                using (GraphicsPath shadowPath = CreateRoundedPath(new RectangleF(rect.X, rect.Y + rect.Height * 0.06f, rect.Width, rect.Height), rect.Width * 0.3f))
                {
                    using SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(45, 0, 0, 0));
                    g.FillPath(shadowBrush, shadowPath);
                }
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, Lighten(color, 0.25f), Darken(color, 0.8f), 70f))
                {
                    g.FillPath(brush, path);
                }
            }
            else if (style == LazyStringTable.GetString1983() || style == LazyStringTable.GetString2038())
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, Lighten(color, 0.2f), Darken(color, 0.62f), 45f))
                {
                    g.FillPath(brush, path);
                }
            }
            else
            {
                using SolidBrush brush = new SolidBrush(color);
                g.FillPath(brush, path);
            }
            // When disabled, the white or black default symbol color is replaced, so disabled
            // glyphs get the disabled glyph color on every tile style.
            if (!enabled)
            {
                symbolColor = GetDisabledGlyphColor();
            }
            // The symbol size is the smaller of 1.15 times the plain size and 84% of the tile
            // width. Plain 20 on a 24-wide tile gives min(23, 20.16) = 20.16.
            DrawCurrentSymbol(g, rect, symbolColor, Math.Min(plainSize * 1.15f, rect.Width * 0.84f));
        }
        finally
        {
            if (path != null)
            {
                path.Dispose();
            }
        }
    }

    private static void DrawCurrentSymbol(Graphics g, RectangleF rect, Color color, float size)
    {
        if (currentSymbol != null)
        {
            // The symbol is a square of the given side, centered on rect. It is larger than rect
            // when size exceeds rect's dimensions.
            RectangleF symbolRect = new RectangleF(rect.X + (rect.Width - size) / 2f, rect.Y + (rect.Height - size) / 2f, size, size);
            SymbolRenderer.DrawSymbol(g, currentSymbol, symbolRect, color, 3f);
        }
    }

    private static GraphicsPath CreateEllipsePath(RectangleF rect)
    {
        GraphicsPath graphicsPath = new GraphicsPath();
        graphicsPath.AddEllipse(rect);
        return graphicsPath;
    }

    /// <summary>
    /// Returns the top of a centered block made of text height plus gap, using the same compact
    /// font as PaintButtonContent. A 60-high button with text height 15 and gap 4 gives 20.5.
    /// </summary>
    public static float GetVerticalTextOffset(RoundedButton button, Graphics g)
    {
        using Font font = CreateControlFont(button, true, button.UiScale());
        int textHeight = (string.IsNullOrEmpty(button.Text) ? 0 : TextRenderer.MeasureText(g, button.Text, font, Size.Empty, TextFormatFlags.NoPadding).Height);
        float gap = ((textHeight > 0) ? (4f * button.GetDpiScale()) : 0f);
        return (button.Height - gap - textHeight) / 2f;
    }

    /// <summary>
    /// Icon-above-label layout. style selects the tile look and iconSize the preferred unscaled
    /// icon side. Labels always use the compact font.
    /// </summary>
    public static void PaintButtonContent(RoundedButton button, Graphics g, bool hovered, bool pressed, string style, int iconSize)
    {
        g.SmoothingMode = SmoothingMode.AntiAlias;
        ThemePalette palette = ThemeManager.CustomTheme();
        float scale = button.GetDpiScale();
        Color color = ThemePalette.GetAccentColor(button.IconKey());
        bool selected = button.IsSelected();
        bool enabled = button.Enabled;
        // A disabled button replaces the accent with the disabled fill, so every tile below that
        // is painted from color turns grey.
        if (!enabled)
        {
            color = GetDisabledFillColor();
        }
        string text = button.Text;
        using Font font = CreateControlFont(button, true, button.UiScale());
        int textHeight = string.IsNullOrEmpty(text) ? 0 : TextRenderer.MeasureText(g, text, font, Size.Empty, TextFormatFlags.NoPadding).Height;
        // The secondary variant uses a 2-pixel gap instead of 4 and a 6-pixel margin instead of 8.
        bool compact = button.Variant() == AccessLevel.Secondary;
        float gap = (textHeight > 0) ? ((compact ? 2 : 4) * scale) : 0f;
        // The icon side is iconSize scaled, capped by the width minus 10 and by the height left
        // after text, gap and margin, then raised to at least 14 scaled pixels. For a 64x64 button
        // with 15-pixel text at scale 1: min(32, 54, 64-15-4-8=37) = 32.
        float size = Math.Min(iconSize * scale, Math.Min(button.Width - 10f * scale, button.Height - textHeight - gap - (compact ? 6 : 8) * scale));
        size = Math.Max(14f * scale, size);
        // One style widens the tile to 1.3 times the size, at most the width minus 6. Its radius,
        // set below, is half the size, which makes a pill.
        float width = (style == LazyStringTable.GetString1769()) ? Math.Min(size * 1.3f, button.Width - 6f * scale) : size;
        float top = (button.Height - size - gap - textHeight) / 2f;
        if (textHeight > 0)
        {
            // The text is measured a second time here to get its width for the overflow check.
            button.CheckTextOverflow(TextRenderer.MeasureText(g, text, font, Size.Empty, TextFormatFlags.NoPadding).Width, button.Width);
        }
        float animation = button.AnimationValue();
        RectangleF rect = new RectangleF((button.Width - width) / 2f, top - animation * 3f * scale, width, size);
        // Special styles are drawn entirely by ButtonPainter2. Only the label is drawn here, moved
        // down 2 scaled pixels when selected.
        if (ButtonPainter2.IsSpecialStyle(style))
        {
            ButtonPainter2.DrawButton(g, rect, style, button.IconKey(), color, selected, enabled, scale, animation);
            if (textHeight > 0)
            {
                TextRenderer.DrawText(g, text, font, new Rectangle(0, (int)(top + size + gap + (selected ? (2f * scale) : 0f)), button.Width, textHeight + 2), GetLabelColor(selected), TextFormatFlags.HorizontalCenter | TextFormatFlags.NoClipping | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
            }
            return;
        }
        // The radius is half the size for the pill style and 30% for the raised style; otherwise
        // it is palette.Scale times the size.
        float radius = (style == LazyStringTable.GetString1769()) ? (size / 2f) : (size * ((style == LazyStringTable.GetString1996()) ? 0.3f : palette.Scale));
        bool round = style == LazyStringTable.GetString1992() || style == LazyStringTable.GetString2000();
        Color symbolColor = Color.White;
        using GraphicsPath path = round ? CreateEllipsePath(rect) : CreateRoundedPath(rect, radius);
        if (style == LazyStringTable.GetString2012() || style == LazyStringTable.GetString1992())
        {
            FillShape(g, path, color);
        }
        else if (style == LazyStringTable.GetString1996())
        {
            // Raised style: a darker shadow 7% of the size lower, then the same lighter-to-darker
            // gradient that DrawGlyph uses.
            using (GraphicsPath shadowPath = CreateRoundedPath(new RectangleF(rect.X, rect.Y + size * 0.07f, rect.Width, rect.Height), radius))
            {
                using SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(55, 0, 0, 0));
                g.FillPath(shadowBrush, shadowPath);
            }
            using LinearGradientBrush brush = new LinearGradientBrush(rect, Lighten(color, 0.25f), Darken(color, 0.8f), 70f);
            g.FillPath(brush, path);
        }
        else if (style == LazyStringTable.GetString1983())
        {
            using LinearGradientBrush brush = new LinearGradientBrush(rect, Lighten(color, 0.2f), Darken(color, 0.62f), 45f);
            g.FillPath(brush, path);
        }
        else if (style == LazyStringTable.GetString2000())
        {
            FillShape(g, path, selected ? palette.Accent : Color.FromArgb(36, 36, 36));
            symbolColor = selected ? Color.Black : color;
        }
        else if (style == LazyStringTable.GetString1987())
        {
            if (selected)
            {
                FillShape(g, path, WithAlpha(palette.Accent, 51));
                StrokeShape(g, path, WithAlpha(palette.Accent, 170), scale);
            }
            symbolColor = color;
        }
        else if (style == LazyStringTable.GetString2008())
        {
            if (selected)
            {
                FillShape(g, path, palette.Accent);
            }
            symbolColor = selected ? Color.White : ThemeManager.TextColor;
        }
        else if (style == LazyStringTable.GetString1769())
        {
            if (selected)
            {
                FillShape(g, path, WithAlpha(color, 64));
            }
            symbolColor = color;
        }
        else if (style == LazyStringTable.GetString2034())
        {
            // The shadow drops 5 scaled pixels, or 1 when selected, matching the lift used in
            // PaintButton.
            float drop = (selected ? 1 : 5) * scale;
            using (GraphicsPath shadowPath = CreateRoundedPath(new RectangleF(rect.X, rect.Y + drop, rect.Width, rect.Height), radius))
            {
                using SolidBrush shadowBrush = new SolidBrush(Darken(color, 0.6f));
                g.FillPath(shadowBrush, shadowPath);
            }
            FillShape(g, path, color);
        }
        else if (style == LazyStringTable.GetString2042())
        {
            if (selected)
            {
                FillShape(g, path, Color.FromArgb(37, 99, 235));
            }
            StrokeShape(g, path, selected ? Color.FromArgb(37, 99, 235) : Color.FromArgb(47, 59, 82), Math.Max(1f, scale));
            symbolColor = selected ? Color.White : (ThemeManager.IsDarkMode() ? Color.FromArgb(96, 165, 250) : Color.FromArgb(29, 78, 216));
        }
        else if (style == LazyStringTable.GetString34())
        {
            if (selected)
            {
                FillShape(g, path, Color.FromArgb(201, 162, 39));
            }
            StrokeShape(g, path, Color.FromArgb(201, 162, 39), Math.Max(1f, scale));
            symbolColor = selected ? Color.Black : (ThemeManager.IsDarkMode() ? Color.FromArgb(230, 195, 92) : Color.FromArgb(133, 94, 6));
        }
        else
        {
            FillShape(g, path, color);
        }
        if (hovered || pressed)
        {
            // Outlined styles often have no background, so the overlay uses the text color instead
            // of white. Alpha is 45 when pressed and 28 when hovered.
            bool outlined = style == LazyStringTable.GetString1987() || style == LazyStringTable.GetString2008() || style == LazyStringTable.GetString1769() || style == LazyStringTable.GetString2042() || style == LazyStringTable.GetString34();
            FillShape(g, path, WithAlpha(outlined ? ThemeManager.TextColor : Color.White, pressed ? 45 : 28));
        }
        // Selected solid styles get a 2-pixel ring 3 scaled pixels outside the tile. The ring
        // radius grows by the same pad so its corners stay concentric, and the label moves 2
        // pixels down to clear it.
        bool ring = selected && (style == LazyStringTable.GetString2012() || style == LazyStringTable.GetString1992() || style == LazyStringTable.GetString1996() || style == LazyStringTable.GetString1983());
        if (ring)
        {
            float pad = 3f * scale;
            RectangleF ringRect = RectangleF.Inflate(rect, pad, pad);
            using GraphicsPath ringPath = round ? CreateEllipsePath(ringRect) : CreateRoundedPath(ringRect, radius + pad);
            using Pen pen = new Pen(ThemeManager.TextColor, 2f * scale);
            g.DrawPath(pen, ringPath);
        }
        if (!enabled)
        {
            bool outlined = style == LazyStringTable.GetString1987() || style == LazyStringTable.GetString2008() || style == LazyStringTable.GetString1769() || style == LazyStringTable.GetString2042() || style == LazyStringTable.GetString34();
            // Disabled outlined styles use the muted text color for the symbol; all others use the
            // disabled glyph color.
            symbolColor = outlined ? ThemeManager.MutedTextColor : GetDisabledGlyphColor();
        }
        // The symbol is 72% of the icon side, centered on the tile. It uses the button's icon key
        // directly, not the static field.
        float symbolSize = size * 0.72f;
        SymbolRenderer.DrawSymbol(g, button.IconKey(), new RectangleF(rect.X + (rect.Width - symbolSize) / 2f, rect.Y + (size - symbolSize) / 2f, symbolSize, symbolSize), symbolColor, 3f);
        if (textHeight > 0)
        {
            TextRenderer.DrawText(g, text, font, new Rectangle(0, (int)(top + size + gap + (ring ? (2f * scale) : 0f)), button.Width, textHeight + 2), GetLabelColor(selected), TextFormatFlags.HorizontalCenter | TextFormatFlags.NoClipping | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
        }
    }

    public static void PaintWithIcon(RoundedButton button, Graphics g, bool hovered, bool pressed)
    {
        // The field is cleared in finally so that a paint which throws does not leave a stale
        // symbol for the next button.
        currentSymbol = button.IconKey();
        try
        {
            if (button.Variant() == AccessLevel.Secondary)
            {
                PaintButtonContent(button, g, hovered, pressed, ThemeManager.CustomTheme().Key, ThemeManager.CustomTheme().Size);
            }
            else
            {
                PaintButton(button, g, hovered, pressed);
            }
        }
        finally
        {
            currentSymbol = null;
        }
    }

    public static Size MeasureButton(Control control, Graphics g, string text, bool iconOnly, float zoom, float fontScale)
    {
        ThemePalette palette = ThemeManager.CustomTheme();
        // Derived palettes also measure with the compact font, as PaintButtonContent draws with
        // it.
        Font font = CreateControlFont(control, palette.IsLight || palette.IsDerived, fontScale);
        try
        {
            int textWidth = string.IsNullOrEmpty(text) ? 0 : TextRenderer.MeasureText(g, text, font, Size.Empty, TextFormatFlags.NoPadding).Width;
            // Converts 1000 logical units to device units to get the DPI factor to three decimals,
            // then multiplies by zoom. At 144 DPI this gives 1500/1000 = 1.5.
            float scale = control.LogicalToDeviceUnits(1000) / 1000f * zoom;
            if (palette.IsDerived)
            {
                // Derived: the width is the larger of the icon side (times 1.3 for the pill style)
                // plus 14, and the text width plus 14. The height is the icon side plus 26. The
                // text width is already in device pixels and is not scaled again.
                return new Size(Math.Max(ScaleCeiling((int)(palette.Size * ((palette.Key == LazyStringTable.GetString1769()) ? 1.3f : 1f)) + 14, scale), textWidth + ScaleCeiling(14f, scale)), ScaleCeiling(palette.Size + 26, scale));
            }
            if (palette.IsLight)
            {
                // Light palettes: the width fits either the glyph plus 18 or the text plus 16, and
                // the height is palette.Contrast.
                return new Size(Math.Max(ScaleCeiling(palette.Width + 18, scale), textWidth + ScaleCeiling(16f, scale)), ScaleCeiling(palette.Contrast, scale));
            }
            int glyphSize = ((palette.Glyph == LazyStringTable.GetString28()) ? palette.Height : palette.Width);
            // Icon-only buttons, or buttons without text, are a Contrast-sided square. Otherwise
            // the width is the glyph, 8 for the spacing and 28 for padding, scaled, plus the text
            // width.
            return (iconOnly || textWidth == 0) ? new Size(ScaleCeiling(palette.Contrast, scale), ScaleCeiling(palette.Contrast, scale)) : new Size(ScaleCeiling(glyphSize + 8 + 28, scale) + textWidth, ScaleCeiling(palette.Contrast, scale));
        }
        finally
        {
            if (font != null)
            {
                font.Dispose();
            }
        }
    }

    private static void FillShape(Graphics g, GraphicsPath path, Color color)
    {
        using SolidBrush brush = new SolidBrush(color);
        g.FillPath(brush, path);
    }

    private static void StrokeShape(Graphics g, GraphicsPath path, Color color, float width)
    {
        using Pen pen = new Pen(color, width);
        g.DrawPath(pen, path);
    }

    private static int ScaleCeiling(float value, float scale)
    {
        // Rounds up so a fractional size never loses a pixel: 37 at scale 1.25 is 46.25, which
        // becomes 47.
        return (int)Math.Ceiling((double)(value * scale));
    }
}
