/*
 * Two owner-drawn WinForms tiles for picking a look or an action. ActionTile paints a small window
 * mockup from a ThemePalette: a thumbnail with a toolbar band of four action previews, a side band
 * of three quick-action swatches, an optional badge, a caption and a frame. IconButton paints a
 * gradient preview with one or two cursor drawings and a localized label. Both compute a DPI
 * factor from LogicalToDeviceUnits at each paint and repaint on hover through Invalidate. The
 * frame colour and caption weight follow the selected or active flag, then hover.
 */
namespace App.Access
{
    using App.Flyout;
    using App.Settings;
    using Resources;

    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    internal sealed class ActionTile : Control
    {
        /// <summary>
        /// Toolbar action ids; index 0 is drawn rightmost because each later index moves one tool
        /// width plus a gap to the left, and index 1 is the emphasized tool.
        /// </summary>
        private static readonly string[] PrimaryActions = { LazyStringTable.du(), LazyStringTable.pP(), LazyStringTable.GetString248(), LazyStringTable.GetString268() };
        /// <summary>
        /// Side-band action ids stacked top to bottom; index 2 is drawn emphasized.
        /// </summary>
        private static readonly string[] QuickActions = { LazyStringTable.sb(), LazyStringTable.eL(), LazyStringTable.Ee() };
        /// <summary>
        /// Palette given to the constructor; when it is null, every colour falls back to the
        /// hard-coded values chosen by the dark flag.
        /// </summary>
        private readonly ThemePalette data;
        private bool hovered;
        private bool toggled;
        private bool badgeVisible;
        /// <summary>
        /// Holds the caption; comparing it with the JN entry picks the palette variant and the
        /// fallback colours.
        /// </summary>
        private string variant;

        private ThemePalette CurrentPalette()
        {
            // GetVariant receives true whenever the caption differs from the JN entry; with no
            // palette the result is null and callers use fallbacks.
            return this.data?.GetVariant(this.Caption() != LazyStringTable.JN());
        }

        public bool IsSelected()
        {
            return toggled;
        }

        /// <summary>
        /// Only stores the flag; nothing is invalidated here, so the bold caption and thick primary
        /// frame appear at the next repaint.
        /// </summary>
        public void SetSelected(bool value)
        {
            toggled = value;
        }

        public bool IsBadgeVisible()
        {
            return badgeVisible;
        }

        /// <summary>
        /// Only stores the flag; the green badge shows or hides at the next repaint.
        /// </summary>
        public void SetBadgeVisible(bool value)
        {
            badgeVisible = value;
        }

        public string Caption()
        {
            return variant;
        }

        /// <summary>
        /// Changing the caption changes which palette variant CurrentPalette returns, but
        /// AccessibleName keeps the value computed in the constructor.
        /// </summary>
        public void SetCaption(string value)
        {
            variant = value;
        }

        public ActionTile(ThemePalette userData, string value)
        {
            data = userData;
            this.SetCaption(value);
            // User painting with double buffering and redraw on resize means OnPaint draws the
            // whole surface without flicker whenever the size changes.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Cursor = Cursors.Hand;
            // Computed after SetCaption because DisplayText reads the palette variant chosen from
            // the caption.
            AccessibleName = DisplayText();
        }

        private string DisplayText()
        {
            // When there is no palette or its DisplayName is null, a text pair chosen by layout
            // direction is used instead.
            return CurrentPalette()?.DisplayName() ?? LocalizationHelper.SelectByDirection(LazyStringTable.Ub(), LazyStringTable.UC());
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hover only changes the frame colour; Invalidate triggers the repaint that shows it.
            hovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.Clear(BackColor);

            // Device pixels per logical unit, measured on 1000 to keep the fraction; at 150% DPI
            // LogicalToDeviceUnits(1000) is 1500, so scale is 1.5 and a 4-unit inset becomes 6
            // pixels.
            float scale = LogicalToDeviceUnits(1000) / 1000f;
            // Same test as CurrentPalette; here it only picks the fallback colours used when no
            // palette exists.
            bool dark = this.variant != LazyStringTable.JN();
            ThemePalette detail = this.CurrentPalette();
            Color surface = detail?.Background ?? (dark ? Color.FromArgb(76, 80, 95) : Color.White);
            Color thumbnail = detail?.Surface ?? (dark ? Color.FromArgb(14, 17, 23) : Color.FromArgb(232, 236, 242));
            Color outline = detail?.Border ?? (dark ? Color.FromArgb(100, 105, 122) : Color.FromArgb(222, 228, 237));
            // The outer rectangle is inset one pixel and shrunk by three so the frame stroke stays
            // inside the control bounds.
            var rect = new RectangleF(1, 1, Width - 3, Height - 3);
            // For a 120x100 control at scale 1, rect is (1,1,117,97) and preview is (5,5,109,65),
            // leaving the area below y 70 for the caption.
            var preview = new RectangleF(rect.X + 4f * scale, rect.Y + 4f * scale, rect.Width - 8 * scale, rect.Height - 32 * scale);
            using (var previewPath = GraphicsHelpers.CreateRoundedRectPath(preview, 6 * scale))
            {
                // State is saved before clipping so Restore drops the clip; the badge, caption and
                // frame drawn later are not clipped to the thumbnail.
                var previousGraphics = graphics.Save();
                graphics.SetClip(previewPath);
                using (var chrome = new SolidBrush(thumbnail))
                    graphics.FillRectangle(chrome, preview);
                // The toolbar takes 34% of the preview height and the side band 15% of its width
                // below the toolbar; for 109x65 that is 22.1 tall and 16.35 wide.
                float toolbarHeight = preview.Height * 0.34f;
                float sideWidth = preview.Width * 0.15f;
                var toolbarBand = new RectangleF(preview.X, preview.Y, preview.Width, toolbarHeight);
                var sideBand = new RectangleF(preview.Right - sideWidth, toolbarBand.Bottom, sideWidth, preview.Bottom - toolbarBand.Bottom);
                using (var bands = new SolidBrush(surface))
                {
                    graphics.FillRectangle(bands, toolbarBand);
                    graphics.FillRectangle(bands, sideBand);
                }
                using (var divider = new Pen(outline))
                {
                    graphics.DrawLine(divider, toolbarBand.Left, toolbarBand.Bottom, toolbarBand.Right, toolbarBand.Bottom);
                    graphics.DrawLine(divider, sideBand.Left, sideBand.Top, sideBand.Left, sideBand.Bottom);
                }
                // The width less a 10-unit margin is divided by 4.6, so four tools with their gaps
                // fit with room left on the left; (109-10)/4.6 is about 21.5.
                float toolWidth = (preview.Width - 10 * scale) / 4.6f;
                float toolHeight = toolbarHeight - 8 * scale;
                for (int index = 0; index < PrimaryActions.Length; index++)
                {
                    // Positions run leftward from a 5-unit right margin; with Right 114 and scale
                    // 1, index 0 starts at 87.5 and index 1 at 114-5-43-2 = 64.
                    var toolRect = new RectangleF(preview.Right - 5 * scale - (index + 1) * toolWidth - index * 2 * scale, toolbarBand.Y + 4 * scale, toolWidth, toolHeight);
                    this.DrawToolPreview(graphics, toolRect, PrimaryActions[index], index == 1, scale);
                }
                // The swatch size is capped by the band width less 6 units and by the height for
                // three swatches with 3-unit gaps; min(10.35, (42.9-8)/3.3 = 10.58) gives 10.35.
                float quickSize = Math.Min(sideWidth - 6 * scale, (sideBand.Height - 8 * scale) / 3.3f);
                for (int index = 0; index < QuickActions.Length; index++)
                {
                    var quickRect = new RectangleF(sideBand.X + (sideWidth - quickSize) / 2f, sideBand.Y + 5 * scale + index * (quickSize + 3 * scale), quickSize, quickSize);
                    // Without a palette the QE key is used, which DrawAsset renders as a tinted
                    // accent swatch.
                    this.DrawAsset(graphics, quickRect, this.CurrentPalette()?.Key ?? LazyStringTable.QE(), QuickActions[index], index == 2, scale);
                }
                graphics.Restore(previousGraphics);
            }
            if (badgeVisible)
            {
                using (var font = FontScaling.CreateFontForControl(this, 7.5f, FontStyle.Bold))
                {
                    string caption = LocalizationHelper.SelectByDirection(LazyStringTable.Uc(), LazyStringTable.UD());
                    var captionSize = TextRenderer.MeasureText(graphics, caption, font, Size.Empty, TextFormatFlags.NoPadding);
                    // The pill is the text size plus 12 by 5 units, 5 units in from the preview's
                    // left edge, with its bottom edge 4 units above the preview's bottom.
                    var badge = new RectangleF(preview.X + 5 * scale, preview.Bottom - captionSize.Height - 9 * scale, captionSize.Width + 12 * scale, captionSize.Height + 5 * scale);
                    using (var badgePath = GraphicsHelpers.CreateRoundedRectPath(badge, badge.Height / 2f))
                    using (var badgeBrush = new SolidBrush(Color.FromArgb(22, 163, 74)))
                        graphics.FillPath(badgeBrush, badgePath);
                    TextRenderer.DrawText(graphics, caption, font, Rectangle.Round(badge), Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                }
            }
            // WordBreak with EndEllipsis lets the caption wrap inside the 26-unit band and cut off
            // with an ellipsis when it still does not fit.
            Color label = ThemeManager.TextColor;
            using (var font = FontScaling.CreateFontForControl(this, 8.5f, toggled ? FontStyle.Bold : FontStyle.Regular))
                TextRenderer.DrawText(graphics, DisplayText(), font, new Rectangle((int)rect.X + 2, (int)(preview.Bottom + 3 * scale), (int)rect.Width - 4, (int)(26 * scale)), label, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            // The frame colour goes by priority: selected uses the primary colour at 2.5 units
            // wide, hover uses muted text, otherwise the border colour; the non-selected width is
            // one pixel and not scaled.
            using (var framePath = GraphicsHelpers.CreateRoundedRectPath(rect, 9 * scale))
            using (var pen = new Pen(toggled ? ThemeManager.PrimaryColor : hovered ? ThemeManager.MutedTextColor : ThemeManager.BorderColor, (float)(toggled ? 2.5 * scale : 1)))
                graphics.DrawPath(pen, framePath);
        }

        /// <summary>
        /// Three paths: no palette gives a fixed pill with a right-hand icon square; a derived
        /// palette hands a centred square to DrawAsset; otherwise the palette's Kind, Logo, Glyph
        /// and flags drive every part.
        /// </summary>
        private void DrawToolPreview(Graphics graphics, RectangleF destination, string value, bool emphasized, float scale)
        {
            ThemePalette detail = this.CurrentPalette();
            Color symbol = ThemePalette.GetAccentColor(value);
            if (detail == null)
            {
                bool dark = this.variant != LazyStringTable.JN();
                // The du action gets a solid blue pill; other actions get a neutral fill that
                // depends on the dark flag.
                Color idle = value == LazyStringTable.du()
                    ? Color.FromArgb(59, 130, 246)
                    : dark ? Color.FromArgb(90, 95, 112) : Color.FromArgb(243, 246, 250);
                using (var tool = GraphicsHelpers.CreateRoundedRectPath(destination, 3f * scale))
                using (var toolBrush = new SolidBrush(idle))
                    graphics.FillPath(toolBrush, tool);
                // A square with side equal to the height less 4 units, set 2 units in from the
                // tool's right end.
                var iconBounds = new RectangleF((float)(destination.X + destination.Width - destination.Height + 2f * scale), (float)(destination.Y + 2f * scale), (float)(destination.Height - 4f * scale), (float)(destination.Height - 4f * scale));
                using (var iconPath = GraphicsHelpers.CreateRoundedRectPath(iconBounds, 2f * scale))
                using (var iconBrush = new SolidBrush(Color.FromArgb(value == LazyStringTable.du() ? 255 : 70, value == LazyStringTable.du() ? Color.FromArgb(29, 78, 216) : symbol)))
                    graphics.FillPath(iconBrush, iconPath);
                SymbolRenderer.DrawSymbol(graphics, value, RectangleF.Inflate(iconBounds, -1.5f * scale, -1.5f * scale), value == LazyStringTable.du() ? Color.White : symbol, 3.0f);
                return;
            }
            if (detail.IsDerived)
            {
                // A square of side destination.Height, centred horizontally in the tool slot.
                this.DrawAsset(graphics, new RectangleF(destination.X + (destination.Width - destination.Height) / 2f, destination.Y, destination.Height, destination.Height), detail.Key, value, emphasized, scale);
                return;
            }
            // The Tc kind uses Highlight, TD the action accent, and Td GradientFrom; any other
            // kind is transparent, so the fill below is skipped.
            Color background = detail.Kind == LazyStringTable.Tc()
                ? detail.Highlight
                : detail.Kind == LazyStringTable.TD()
                    ? symbol
                    : detail.Kind == LazyStringTable.Td()
                        ? detail.GradientFrom
                        : Color.Transparent;
            // An emphasized tool with the Tp logo overrides the background with the palette
            // Accent.
            if (emphasized && detail.Logo == LazyStringTable.Tp())
                background = detail.Accent;
            // The corner radius is 40% of the scaled palette Radius, capped at half the height;
            // Radius 10 at scale 1 on a 14-tall tool gives min(4, 7) = 4.
            using (var tool = GraphicsHelpers.CreateRoundedRectPath(destination, Math.Min(detail.Radius * scale * .4f, destination.Height / 2f)))
            {
                if (background.A > 0)
                {
                    using (var toolBrush = new SolidBrush(background))
                        graphics.FillPath(toolBrush, tool);
                }
                // Hidden palettes outline in the action accent, others in Outline; the stroke is
                // drawn only when Opacity is positive and the colour is not empty.
                var border = detail.IsHidden ? symbol : detail.Outline;
                if (detail.Opacity > 0 && !border.IsEmpty)
                {
                    using (var toolPen = new Pen(border, scale))
                        graphics.DrawPath(toolPen, tool);
                }
                // An emphasized tool with the Th logo gets an extra 1.2-unit ring in the palette
                // Text colour.
                if (emphasized && detail.Logo == LazyStringTable.Th())
                {
                    using (var outerPen = new Pen(detail.Text, 1.2f * scale))
                        graphics.DrawPath(outerPen, tool);
                }
            }
            // Light palettes centre a glyph at 70% of the dimension; others right-align a
            // full-size glyph with a 2-unit margin. Height 14.1 at scale 1 gives dimension 11.1
            // and a 7.77 light glyph.
            float dimension = destination.Height - 3f * scale;
            RectangleF inner = detail.IsLight
                ? new RectangleF((float)(destination.X + (destination.Width - dimension * .7f) / 2f), (float)(destination.Y + 1.5 * scale), (float)(dimension * .7f), (float)(dimension * .7f))
                : new RectangleF((float)(destination.Right - dimension - 2f * scale), (float)(destination.Y + 1.5 * scale), (float)dimension, (float)dimension);
            // This glyph style draws the bare symbol. An empty Hover gives the accent; otherwise
            // an emphasized Tp tool is white and the rest use Hover.
            if (detail.Glyph == LazyStringTable.GetString28())
            {
                SymbolRenderer.DrawSymbol(graphics, value, inner, detail.Hover.IsEmpty ? symbol : emphasized && detail.Logo == LazyStringTable.Tp() ? Color.White : detail.Hover, 3.0f);
            }
            else
            {
                // The TM glyph sits on the palette Accent with a black symbol; the other glyphs
                // sit on the action accent with a white symbol.
                var base_ = detail.Glyph == LazyStringTable.TM()
                    ? detail.Accent
                    : symbol;
                // Ellipse glyphs are drawn as circles; the rest keep soft rounded squares.
                using (var shape = detail.Glyph.Contains(LazyStringTable.TI())
                    ? CreateEllipsePath(inner)
                    : GraphicsHelpers.CreateRoundedRectPath(inner, inner.Width * .28f))
                using (var mark = new SolidBrush(base_))
                    graphics.FillPath(mark, shape);
                // The symbol is inset by 9% of the glyph width on each side.
                SymbolRenderer.DrawSymbol(graphics, value, RectangleF.Inflate(inner, -inner.Width * .09f, -inner.Width * .09f), detail.Glyph == LazyStringTable.TM() ? Color.Black : Color.White, 3.2f);
            }
            // Non-light palettes add a half-opaque bar left of the glyph. It uses Focus when set,
            // white for the TD and Td kinds, and otherwise Text.
            if (!detail.IsLight)
            {
                Color selected = !detail.Focus.IsEmpty
                    ? detail.Focus
                    : detail.Kind == LazyStringTable.TD() || detail.Kind == LazyStringTable.Td() ? Color.White : detail.Text;
                using (var indicator = new SolidBrush(Color.FromArgb(170, selected)))
                {
                    // The bar fills the width left of the glyph less 8 units and is skipped at 3
                    // or less; 21.5 - 11.1 - 8 = 2.4 draws nothing.
                    float indicatorWidth = destination.Width - dimension - 8f * scale;
                    if (indicatorWidth > 3)
                        graphics.FillRectangle(indicator, destination.X + 3f * scale, destination.Y + destination.Height / 2f - scale, indicatorWidth, 2f * scale);
                }
            }
        }

        /// <summary>
        /// The caller owns the returned path and must dispose it, as the using blocks and the
        /// finally in DrawAsset do.
        /// </summary>
        private static GraphicsPath CreateEllipsePath(RectangleF rectangle)
        {
            var path = new GraphicsPath();
            path.AddEllipse(rectangle);
            return path;
        }

        /// <summary>
        /// Special asset styles go to ButtonPainter2 at 60% of scale. The other keys each choose a
        /// fill and symbol colour, then the shape, optional outlines and symbol are drawn.
        /// </summary>
        private void DrawAsset(Graphics graphics, RectangleF destination, string assetId, string action, bool emphasized, float scale)
        {
            var symbol = ThemePalette.GetAccentColor(action);
            if (ButtonPainter2.IsSpecialStyle(assetId))
            {
                ButtonPainter2.DrawButton(graphics, destination, assetId, action, symbol, emphasized, true, scale * .6f, 0);
                return;
            }
            // Falls back to a fixed blue when there is no palette.
            var selected = this.CurrentPalette()?.Accent ?? Color.FromArgb(59, 130, 246);
            Color fill;
            Color contentColor;
            // QE is a solid accent when emphasized, with a white symbol; otherwise it is a tint at
            // alpha 60 with an accent symbol.
            if (assetId == LazyStringTable.QE())
            {
                fill = Color.FromArgb(emphasized ? 255 : 60, symbol);
                contentColor = emphasized ? Color.White : symbol;
            }
            else if (assetId == LazyStringTable.Tf())
            {
                contentColor = symbol;
                if (emphasized) fill = Color.FromArgb(60, selected);
                else fill = Color.Transparent;
            }
            else if (assetId == LazyStringTable.TQ())
            {
                // Idle TQ swatches take their symbol colour from the palette Text.
                contentColor = emphasized ? Color.White : this.CurrentPalette().Text;
                if (emphasized) fill = selected;
                else fill = Color.Transparent;
            }
            else if (assetId == LazyStringTable.TM())
            {
                // TM idles on a near-black fill; emphasized, it fills with the accent and draws a
                // black symbol.
                fill = emphasized ? selected : Color.FromArgb(36, 36, 36);
                contentColor = emphasized ? Color.Black : symbol;
            }
            else if (assetId == LazyStringTable.Ra())
            {
                contentColor = symbol;
                if (emphasized) fill = Color.FromArgb(64, symbol);
                else fill = Color.Transparent;
            }
            else if (assetId == LazyStringTable.tH())
            {
                // The idle symbol colour depends on ThemeManager.IsDarkMode; an emphasized swatch
                // is solid blue with a white symbol.
                contentColor = emphasized ? Color.White : ThemeManager.IsDarkMode() ? Color.FromArgb(96, 165, 250) : Color.FromArgb(29, 78, 216);
                if (emphasized) fill = Color.FromArgb(37, 99, 235);
                else fill = Color.Transparent;
            }
            else if (assetId == LazyStringTable.GetString34())
            {
                // The same pattern in gold: a lighter idle gold in dark mode and a darker one in
                // light mode, and solid gold with black when emphasized.
                contentColor = emphasized ? Color.Black : ThemeManager.IsDarkMode() ? Color.FromArgb(230, 195, 92) : Color.FromArgb(133, 94, 6);
                if (emphasized) fill = Color.FromArgb(201, 162, 39);
                else fill = Color.Transparent;
            }
            else
            {
                // Unlisted keys get a solid accent fill with a white symbol.
                fill = symbol;
                contentColor = Color.White;
            }

            // TI and TM draw circles and the rest draw rounded squares with a radius of 28% of the
            // width; the path is disposed in the finally block.
            var swatch = assetId == LazyStringTable.TI() || assetId == LazyStringTable.TM() ? CreateEllipsePath(destination) : GraphicsHelpers.CreateRoundedRectPath(destination, destination.Width * .28f);
            try
            {
                // Transparent fills have alpha 0 and are not painted.
                if (fill.A > 0)
                {
                    using (var backdrop = new SolidBrush(fill))
                        graphics.FillPath(backdrop, swatch);
                }
                // These two keys keep a 1-unit contour even when idle and unfilled, so the swatch
                // edge stays visible.
                if (assetId == LazyStringTable.tH() || assetId == LazyStringTable.GetString34())
                {
                    using (var contour = new Pen(assetId == LazyStringTable.GetString34() ? Color.FromArgb(201, 162, 39) : Color.FromArgb(47, 59, 82), scale))
                        graphics.DrawPath(contour, swatch);
                }
                // An emphasized swatch with one of these keys gets a ring in the palette Text
                // colour, or white without a palette.
                if (emphasized && (assetId == LazyStringTable.TS() || assetId == LazyStringTable.TI() || assetId == LazyStringTable.TK() || assetId == LazyStringTable.Td() || assetId == LazyStringTable.tD()))
                {
                    using (var outerPen = new Pen(this.CurrentPalette()?.Text ?? Color.White, 1.2f * scale))
                        graphics.DrawPath(outerPen, swatch);
                }
                // The symbol is inset by 10% of the swatch width on each side.
                SymbolRenderer.DrawSymbol(graphics, action, RectangleF.Inflate(destination, -destination.Width * .1f, -destination.Width * .1f), contentColor, 3.2f);
            }
            finally { swatch?.Dispose(); }
        }
    }

    /// <summary>
    /// A tile that previews the cursor drawing for one action id, with a localized label and an
    /// active state.
    /// </summary>
    internal sealed class IconButton : Control
    {
        /// <summary>
        /// Fixed at construction; it selects both the label and what OnPaint draws.
        /// </summary>
        private readonly string actionId;
        private bool hovered;
        private bool active;

        public bool IsActive()
        {
            return active;
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public IconButton(string value)
        {
            actionId = value;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            Cursor = Cursors.Hand;
            // Set once from word(), so the label and the accessible name match.
            AccessibleName = word();
        }

        /// <summary>
        /// Known ids map to a text pair chosen by layout direction; any other id returns the id
        /// itself as the label.
        /// </summary>
        private string word()
        {
            var value = actionId;
            if (value == LazyStringTable.GetString67())
                return LocalizationHelper.SelectByDirection(LazyStringTable.Ud(), LazyStringTable.ph());
            if (value == LazyStringTable.GetString68())
                return LocalizationHelper.SelectByDirection(LazyStringTable.UE(), LazyStringTable.Ue());
            if (value == LazyStringTable.GetString32())
                return LocalizationHelper.SelectByDirection(LazyStringTable.UF(), LazyStringTable.Uf());
            if (value == LazyStringTable.GetString36())
                return LocalizationHelper.SelectByDirection(LazyStringTable.GetString189(), LazyStringTable.GetString190());
            if (value == LazyStringTable.GetString33())
                return LocalizationHelper.SelectByDirection(LazyStringTable.UG(), LazyStringTable.Ug());
            if (value == LazyStringTable.GetString37())
                return LocalizationHelper.SelectByDirection(LazyStringTable.UH(), LazyStringTable.Uh());
            if (value == LazyStringTable.GetString38())
                return LocalizationHelper.SelectByDirection(LazyStringTable.UI(), LazyStringTable.Ui());
            if (value == LazyStringTable.GetString34())
                return LocalizationHelper.SelectByDirection(LazyStringTable.th(), LazyStringTable.tI());
            if (value == LazyStringTable.GetString39())
                return LocalizationHelper.SelectByDirection(LazyStringTable.GetString191(), LazyStringTable.GetString192());
            if (value == LazyStringTable.GetString35())
                return LocalizationHelper.SelectByDirection(LazyStringTable.UJ(), LazyStringTable.Uj());
            if (value == LazyStringTable.GetString40())
                return LocalizationHelper.SelectByDirection(LazyStringTable.UK(), LazyStringTable.Uk());
            return actionId;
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
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.Clear(BackColor);

            float scale = LogicalToDeviceUnits(1000) / 1000f;
            var rect = new RectangleF(1, 1, Width - 3, Height - 3);
            // A 5-unit inset on each side leaves 28 units below the preview, where a 20-unit label
            // starts 2 units lower.
            var preview = new RectangleF(rect.X + 5f * scale, rect.Y + 5f * scale, rect.Width - 10 * scale, rect.Height - 28 * scale);
            using (var previewPath = GraphicsHelpers.CreateRoundedRectPath(preview, 6 * scale))
            using (var chrome = new LinearGradientBrush(preview, Color.FromArgb(226, 232, 240), Color.FromArgb(148, 163, 184), 90f))
                graphics.FillPath(chrome, previewPath);

            // The icon is 62% of the preview height, capped at 32 units, and shifted left of
            // centre by 22% of its size; a 60-tall preview at scale 1 gives min(37.2, 32) = 32.
            float iconSize = Math.Min(preview.Height * .62f, 32f * scale);
            float iconX = preview.X + preview.Width / 2f - iconSize * .22f;
            float iconY = preview.Y + (preview.Height - iconSize) / 2f;
            // This id draws one smaller cursor, so it is shrunk to 78% and moved to stay centred.
            if (actionId == LazyStringTable.GetString40())
            {
                iconSize *= .78f;
                iconX = preview.X + preview.Width / 2f - iconSize * .18f;
                iconY = preview.Y + preview.Height / 2f - iconSize * .30f;
            }

            // Cursor parts that reach past the rounded preview are clipped; Restore removes the
            // clip before the label and frame.
            var previousGraphics = graphics.Save();
            using (var previewPath = GraphicsHelpers.CreateRoundedRectPath(preview, 6 * scale))
                graphics.SetClip(previewPath);
            if (actionId == LazyStringTable.GetString67())
            {
                // This id stretches the system default cursor into the icon square, truncated to
                // whole pixels.
                Cursors.Default.DrawStretched(graphics, new Rectangle((int)iconX, (int)iconY, (int)iconSize, (int)iconSize));
            }
            else
            {
                // An arrow is drawn left of the anchor, and for all ids but GetString40 a hand at
                // 62% size is drawn offset down and to the right.
                Recorder.DrawCursor(graphics, actionId, Recorder.CursorShape.Arrow, iconX - iconSize * .15f, iconY, iconSize);
                if (actionId != LazyStringTable.GetString40())
                {
                    Recorder.DrawCursor(graphics, actionId, Recorder.CursorShape.Hand, iconX + iconSize * .62f, iconY + iconSize * .25f, iconSize * .62f);
                }
            }
            graphics.Restore(previousGraphics);

            // The label is bold while active and ends with an ellipsis when it is too wide for the
            // tile.
            using (var font = FontScaling.CreateFontForControl(this, 8f, active ? FontStyle.Bold : FontStyle.Regular))
                TextRenderer.DrawText(graphics, word(), font, new Rectangle((int)rect.X, (int)(preview.Bottom + 2 * scale), (int)rect.Width, (int)(20 * scale)), ThemeManager.TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            // Same frame priority as ActionTile (active, then hover, then idle) with an 8-unit
            // corner radius.
            using (var outline = GraphicsHelpers.CreateRoundedRectPath(rect, 8 * scale))
            using (var pen = new Pen(active ? ThemeManager.PrimaryColor : hovered ? ThemeManager.MutedTextColor : ThemeManager.BorderColor, (float)(active ? 2.5 * scale : 1)))
                graphics.DrawPath(pen, outline);
        }
    }
}
