/*
 * Builds, lays out and restyles the editor window's controls: a row of rounded buttons with an
 * overflow menu, a vertical tool sidebar that pages when it runs out of height, and a property
 * panel that is rebuilt only when its inputs change. RebuildButtonRow disposes the row's controls
 * and cached fonts, clears the maps BuildButtonRow refills, and then resyncs undo, redo and tool
 * selection. BuildToolSidebar fills toolButtons, and LayoutItems positions them from the
 * BuildEntries list using scrollOffset. LayoutItems also records groupCounts and rowOffset, which
 * PaintSidebar reads. SelectTool switches the editor's tool, and RefreshPropertyPanel compares
 * BuildStateKey with the cached key to choose between a light refresh and a full rebuild. Flags
 * such as isRebuildingButtonRow, isLayingOutSidebar and isRebuildingPropertyPanel mark when a
 * rebuild or layout is in progress.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms.VisualStyles;
using App.Access;
using App.Flyout;
using Resources;

namespace App.Settings
{
    internal sealed partial class EditorForm : Form
    {
        /// <summary>
        /// Builds a fresh context menu of the row buttons that are not shown in the row and opens
        /// it under expandButton. The menu mirrors the form's RightToLeft and uses a tracked font
        /// scaled by the theme's soft scale.
        /// </summary>
        private void ShowOverflowMenu()
        {
            ContextMenuStrip ctx = new ContextMenuStrip
            {
                RightToLeft = RightToLeft,
                Font = FontScaling.CreateTrackedFont(10f * ThemeManager.SoftScale(), FontStyle.Regular)
            };
            ctx.ShowImageMargin = true;
            // Icons are 20 logical units square, converted to device pixels and then multiplied by
            // the theme factor. At 96 DPI with a factor of 1.5 this gives 30 pixels.
            int scalePixels = (int)(LogicalToDeviceUnits(20) * ThemeManager.ScaleFactor());
            ctx.ImageScalingSize = new Size(scalePixels, scalePixels);

            // The same closer serves as the filter for which buttons are listed, as the parent of
            // every item's click handler and as the menu's Closed handler.
            MenuCloser closer = new MenuCloser { owner = this, contextMenu = ctx };
            // Reverse lists the buttons in the opposite of flowOrder. Only the buttons that
            // ArrangeRow hid from the row are included.
            foreach (RoundedButton shortcut in flowOrder.Where(closer.ContainsControl).Reverse())
            {
                // Each item gets its own bitmap, drawn once here at the menu's icon size.
                Bitmap icon = new Bitmap(scalePixels, scalePixels);
                using (Graphics graphics = Graphics.FromImage(icon))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // A button with no icon key gets a fixed symbol from the string table in its
                    // glyph color. Otherwise its own key is drawn in its icon color, or in the
                    // theme text color when that color is Empty. The stroke width is 2.6 in both
                    // cases.
                    bool useStandardIcon = string.IsNullOrEmpty(shortcut.IconKey());
                    SymbolRenderer.DrawSymbol(graphics, useStandardIcon ? LazyStringTable.GetString253() : shortcut.IconKey(), new RectangleF(0f, 0f, scalePixels, scalePixels),
                        useStandardIcon ? shortcut.GlyphColor() : shortcut.IconColor().IsEmpty ? ThemeManager.TextColor : shortcut.IconColor(), 2.6f);
                }

                // The label stored for this button in pageEntries is preferred, and the button's
                // Text is used when that label is null.
                var item = new ToolStripMenuItem(pageEntries.FirstOrDefault(t => t.Item1 == shortcut).Item2 ?? shortcut.Text, icon);
                // lastButton's entry opens the host's menu at the expand button. Other actions are
                // looked up at click time, so a click does nothing once RebuildButtonRow has
                // cleared the map.
                item.Click += new ItemClickHandler { targetItem = shortcut, parent = closer }.OnClick;
                ctx.Items.Add(item);
            }

            ctx.Closed += closer.OnClosed;
            // In right-to-left mode the menu is anchored at the expand button's bottom-right
            // corner and opens down and to the left. Otherwise it is anchored at the bottom-left
            // corner and opens down and to the right.
            ctx.Show(expandButton, new Point(RightToLeft == RightToLeft.Yes ? expandButton.Width : 0, expandButton.Height),
                RightToLeft == RightToLeft.Yes ? ToolStripDropDownDirection.BelowLeft : ToolStripDropDownDirection.BelowRight);
        }

        /// <summary>
        /// Fonts made here are collected so RebuildButtonRow can dispose them when it clears the
        /// panel.
        /// </summary>
        private Font CreateFont(float size, FontStyle style = FontStyle.Regular)
        {
            Font font = FontScaling.CreateTrackedFont(size, style);
            // Cached fonts stay alive until the next RebuildButtonRow, so a font set on a control
            // here must not be disposed by the caller.
            fontCache.Add(font);
            return font;
        }

        /// <summary>
        /// Replaces every control in contentPanel with a freshly built row. It then syncs undo,
        /// redo and the tool toggle buttons with the document and editor, reapplies scaling, and
        /// runs the row arrangement. Drawing stays suspended for the whole rebuild, so the panel
        /// repaints once at the end.
        /// </summary>
        private void RebuildButtonRow()
        {
            // isScanning is cleared before the disposed check, so it is reset even when nothing
            // else happens.
            isScanning = false;
            if (IsDisposed)
            {
                return;
            }
            // The flag stays true until the finally block, even if building throws.
            isRebuildingButtonRow = true;
            using (RedrawHelper.SuspendDrawing(contentPanel))
            {
                try
                {
                    contentPanel.SuspendLayout();
                    ClearTooltips(contentPanel);
                    // ToArray takes a snapshot, because removing items while enumerating Controls
                    // directly would change the collection during iteration.
                    foreach (Control control in contentPanel.Controls.Cast<Control>().ToArray())
                    {
                        contentPanel.Controls.Remove(control);
                        control.Dispose();
                    }

                    // Fonts are disposed only after the controls using them are gone. The maps are
                    // cleared before BuildButtonRow fills them again.
                    foreach (Font font in fontCache) { font.Dispose(); }
                    fontCache.Clear();
                    pageEntries.Clear();
                    actionsByCard.Clear();
                    originalSizes.Clear();
                    BuildButtonRow();
                    // With no document, both undo and redo are disabled.
                    undoButton.Enabled = document?.CanUndo() ?? false;
                    redoButton.Enabled = document?.CanRedo() ?? false;
                    // Each toggle button is selected only when the editor's current tool equals
                    // its key. The ?. skips any of these buttons that are null.
                    string tool = editor.Tool();
                    cropButton?.SetSelected(tool == LazyStringTable.GetString1());
                    historyButton?.SetSelected(tool == LazyStringTable.GetString1660());
                    pointerButton?.SetSelected(tool == LazyStringTable.GetString1652());
                    markButton?.SetSelected(tool == LazyStringTable.GetString1643());
                    contentPanel.ResumeLayout(true);
                    FontScaling.ApplyScaling(contentPanel);
                    RefreshView();
                }
                finally
                {
                    isRebuildingButtonRow = false;
                }
                // The arrangement runs after the flag is cleared but while drawing is still
                // suspended, so its result appears in the same repaint. It does not run if the
                // rebuild threw.
                arrangeRowAction?.Invoke();
            }
        }

        private void UpdateToolTip(RoundedButton button, string suffix)
        {
            if (button == null)
            {
                return;
            }

            // The name falls back from the pageEntries label to the button's Text and then to a
            // string-table default.
            string name = pageEntries.FirstOrDefault(t => t.Item1 == button).Item2 ?? button.Text ?? LazyStringTable.GetString0();
            // The suffix is joined to the name with a separator string only when it is non-empty.
            // The same text is used for the tooltip and the accessible name.
            string text = string.IsNullOrEmpty(suffix) ? name : name + LazyStringTable.GetString499() + suffix;
            tooltip.SetToolTip(button, text);
            button.AccessibleName = text;
        }

        /// <summary>
        /// First styles the button at dpiScale times the theme factor, never taking the factor
        /// below 1. If maxWidth is positive and the button comes out wider, it restyles at that
        /// scale shrunk by maxWidth / width. For example, a 300 px result with maxWidth 240 is
        /// restyled at 0.8 of the scale. Text does not scale exactly linearly, so the new width is
        /// only near maxWidth, and each call adds a cached font.
        /// </summary>
        private void ApplyScaledStyle(RoundedButton button, Color color, int maxWidth = 0)
        {
            ApplyStyle(button, color, dpiScale * Math.Max(1f, ThemeManager.ScaleFactor()));
            if (maxWidth > 0 && button.Width > maxWidth)
            {
                ApplyStyle(button, color, dpiScale * Math.Max(1f, ThemeManager.ScaleFactor()) * maxWidth / button.Width);
            }
        }

        /// <summary>
        /// Turns the button into a solid pill of the given color with white text and glyphs. The
        /// hover and border colors are 18% and 35% blends toward white. The size comes from
        /// measuring the text in a bold 10.5 * scale font.
        /// </summary>
        private void ApplyStyle(RoundedButton button, Color color, float scale)
        {
            button.SetVariant(AccessLevel.None);
            button.SetIconColor(Color.Empty);
            button.SetFillColor(color);
            button.SetHoverColor(ThemeManager.Blend(color, Color.White, 0.18f));
            button.SetBorderColor(ThemeManager.Blend(color, Color.White, 0.35f));
            button.SetTextColor(Color.White);
            button.SetGlyphColor(Color.White);
            button.SetCornerRadius(17f);
            button.SetUiScale(scale);
            button.Font = CreateFont(10.5f * scale, FontStyle.Bold);
            using (Graphics graphics = CreateScreenGraphics())
            {
                int textWidth;
                using (Font f = FontScaling.CreateFontForControl(this, 10.5f * scale, FontStyle.Bold))
                {
                    textWidth = TextRenderer.MeasureText(graphics, button.Text, f).Width;
                }
                // Height is 48 logical units times the scale. Width is the text width plus the
                // same 48 units of padding. For example, at 96 DPI and scale 1, text 60 px wide
                // gives a 108 by 48 button.
                button.Height = (int)(LogicalToDeviceUnits(48) * scale);
                button.Width = textWidth + (int)(LogicalToDeviceUnits(48) * scale);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The property panel is rebuilt only when the right panel's width actually changed and
            // the window handle exists.
            if (ResizeRightPanel() && IsHandleCreated)
            {
                // Clearing the cached key forces the next RefreshPropertyPanel to rebuild the options
                // panel for the new width.
                propertyPanelStateKey = null;
                RefreshPropertyPanel();
            }
        }

        /// <summary>
        /// Sets the right panel to 20% of the client width, clamped between 220 and 260 logical
        /// units, and reports whether the width changed. At 96 DPI, a 1000 px client gives 200,
        /// raised to 220. A 1200 px client gives 240, and a 1500 px client gives 300, cut to 260.
        /// It returns false without changes when there is no property panel or the window is
        /// minimized.
        /// </summary>
        private bool ResizeRightPanel()
        {
            if (propertyPanel == null || WindowState == FormWindowState.Minimized)
            {
                return false;
            }

            int width = Math.Max(LogicalToDeviceUnits(220), Math.Min(LogicalToDeviceUnits(260), ClientSize.Width * 20 / 100));
            if (width == rightPanel.Width)
            {
                return false;
            }

            rightPanel.Width = width;
            return true;
        }

        /// <summary>
        /// Creates a row button whose size is measured from its content. When an action is given,
        /// it is wired to Click and stored in actionsByCard under the button. Sizes use the theme
        /// factor times dpiScale, while the font uses the soft scale times dpiScale and is cached
        /// through CreateFont.
        /// </summary>
        private RoundedButton CreateRowButton(string key, string text, Action action, bool wide = false,
            string shortcut = null, bool mutable = true, bool compact = false, Color? fixedAccent = null, string mark = null)
        {
            float scale = ThemeManager.ScaleFactor() * dpiScale;
            // The side margin is 4 logical units times dpiScale, but never less than 1 pixel.
            int margin = Math.Max(1, (int)(LogicalToDeviceUnits(4) * dpiScale));
            RoundedButton surface = new RoundedButton();
            surface.SetIconKey(key);
            surface.SetMutable(mutable);
            surface.Text = text;
            surface.SetShortcutText(shortcut);
            surface.Height = (int)(LogicalToDeviceUnits(42) * scale);
            surface.SetIconColor(fixedAccent ?? Color.Empty);
            surface.Margin = new Padding(margin, 0, margin, 0);
            surface.RightToLeft = RightToLeft;
            surface.SetUiScale(dpiScale);
            surface.Font = CreateFont(10f * ThemeManager.SoftScale() * dpiScale);
            surface.SetBorderColor(ThemeManager.BorderColor);
            surface.SetTagText(mark);
            // A non-null mark makes the button the Primary variant, which changes how it is sized
            // below.
            surface.SetVariant(mark == null ? AccessLevel.None : AccessLevel.Primary);
            // Wide buttons take the primary fill with white text and no border. A wide button that
            // also has a fixed accent gets a fixed dark blue icon and is emphasized.
            if (wide)
            {
                surface.SetFillColor(ThemeManager.PrimaryColor);
                surface.SetHoverColor(Color.FromArgb(96, 165, 250));
                surface.SetBorderColor(Color.Empty);
                surface.SetTextColor(Color.White);
                if (fixedAccent != null)
                {
                    surface.SetIconColor(Color.FromArgb(29, 78, 216));
                    surface.SetEmphasized(true);
                }
            }
            using (Graphics graphics = CreateScreenGraphics())
            {
                // Under a custom theme, Primary buttons drop their shortcut text and take their
                // whole size from ButtonPainter, which replaces the 42-unit height set above.
                // Their margin is 2 logical units for a derived theme and 4 otherwise.
                if (ThemeManager.CustomTheme() != null && surface.Variant() == AccessLevel.Primary)
                {
                    surface.SetShortcutText(null);
                    surface.Size = ButtonPainter.MeasureButton(this, graphics, text, compact, scale, dpiScale);
                    int imageMargin = Math.Max(1, (int)(LogicalToDeviceUnits(ThemeManager.CustomTheme().IsDerived ? 2 : 4) * dpiScale));
                    surface.Margin = new Padding(imageMargin, 0, imageMargin, 0);
                }
                else
                {
                    int textWidth = 0;
                    if (!string.IsNullOrEmpty(text))
                    {
                        using (Font f = FontScaling.CreateFontForControl(this, 10f * ThemeManager.SoftScale() * dpiScale, FontStyle.Regular))
                        {
                            textWidth = TextRenderer.MeasureText(graphics, text, f).Width;
                        }
                    }
                    int keyWidth = 0;
                    if (!string.IsNullOrEmpty(shortcut))
                    {
                        using (Font f = FontScaling.CreateFontForControl(this, 7.5f, FontStyle.Bold))
                        {
                            keyWidth = TextRenderer.MeasureText(graphics, shortcut, f).Width + 18;
                        }
                    }
                    // A compact button is a fixed 44 logical units wide. Otherwise, width is text
                    // + shortcut + padding, where the shortcut part is its width in a bold 7.5 pt
                    // font plus 18. Padding is 66 units with a fixed accent and 52 without. For
                    // example, text 50, shortcut 20 and scale 1 give 50 + 38 + 52 = 140.
                    surface.Width = compact ? (int)(LogicalToDeviceUnits(44) * scale) :
                        textWidth + keyWidth + (int)(LogicalToDeviceUnits(fixedAccent != null ? 66 : 52) * scale);
                }
            }
            if (action != null)
            {
                surface.Click += delegate { action(); };
                actionsByCard[surface] = action;
            }
            return surface;
        }

        /// <summary>
        /// Creates one icon-only button per key from GetSidebarToolKeys, adds it to bodyPanel and
        /// records it in toolButtons under that key. It then adds the two scroll arrows, hooks
        /// resize, wheel, paint and dispose handlers, and runs the first layout.
        /// </summary>
        private void BuildToolSidebar()
        {
            string[] array = GetSidebarToolKeys();
            for (int index = 0; index < array.Length; index++)
            {
                string navigationKey = array[index];
                (string, bool) tuple = KeyStyles[navigationKey];
                string text = tuple.Item1;
                bool mutable = tuple.Item2;
                // When some binding's value equals this key, that binding's key text becomes the
                // shortcut hint. Otherwise a string-table default is used.
                string shortcut = KeyBindings.FirstOrDefault(v => v.Value == navigationKey).Value != null ?
                    KeyBindings.First(v => v.Value == navigationKey).Key.ToString() : LazyStringTable.GetString0();
                // Sidebar buttons are transparent Secondary buttons, and their icon color comes
                // from the palette entry for the tool key.
                RoundedButton item = new RoundedButton();
                item.SetIconKey(text);
                item.SetMutable(mutable);
                item.Text = NumberFormatting.ResolveLocalizedText(navigationKey);
                item.SetIconOnly(true);
                item.SetFillColor(Color.Transparent);
                item.BackColor = Color.Transparent;
                item.SetHoverColor(ThemeManager.PressedColor);
                item.SetSelectedHoverColor(ThemeManager.HoverColor);
                item.SetIconColor(ColorPalette.ColorForName(navigationKey));
                item.Font = FontScaling.CreateTrackedFont(8.5f, FontStyle.Regular);
                item.SetTagText(KeyLabels[navigationKey]);
                item.SetVariant(AccessLevel.Secondary);
                item.SetHintText(shortcut);
                RoundedButton navigationItem = item;
                navigationItem.Click += delegate(object sender, EventArgs e) { SelectTool(navigationKey); };
                bodyPanel.Controls.Add(navigationItem);
                toolButtons[navigationKey] = navigationItem;
                tooltip.SetToolTip(navigationItem, string.IsNullOrEmpty(shortcut) ? navigationItem.Text : navigationItem.Text + LazyStringTable.GetString499() + shortcut);
            }
            // The up arrow steps by -1 and the down arrow by +1. The accessible name of each is
            // picked by reading direction.
            scrollUpButton = CreateScrollArrow(LazyStringTable.GetString1762(), -1, LocalizationHelper.SelectByDirection(LazyStringTable.GetString1763(), LazyStringTable.GetString1764()));
            scrollDownButton = CreateScrollArrow(LazyStringTable.GetString1765(), 1, LocalizationHelper.SelectByDirection(LazyStringTable.GetString1766(), LazyStringTable.GetString1767()));
            bodyPanel.BackColor = ThemeManager.SurfaceColor;
            bodyPanel.Resize += OnBodyPanelResize;
            bodyPanel.MouseWheel += OnBodyPanelWheel;
            // Only the tool buttons created above are hooked here; the arrows got their own wheel
            // handler in CreateScrollArrow.
            foreach (RoundedButton item2 in toolButtons.Values)
            {
                item2.MouseWheel += OnItemWheel;
            }
            // Layout runs after all buttons and both arrows exist, because it sets their bounds
            // and visibility.
            LayoutItems();
            Disposed += DisposeSidebarCache;
            bodyPanel.Paint += PaintBodyPanel;
        }

        /// <summary>
        /// Draws a border line on the sidebar's inner edge and a rounded gradient card inset by 4
        /// logical units. It then draws the section separators, the divider above the bottom action
        /// and an accent bar beside the highlighted tool, using the positions LayoutItems recorded.
        /// </summary>
        private void PaintSidebar(Graphics graphics)
        {
            using Pen pen = new Pen(ThemeManager.BorderColor);
            // In right-to-left mode the inner edge is at x = 0; otherwise it is the last pixel
            // column.
            var lineX = LocalizationHelper.IsRightToLeft() ? 0 : bodyPanel.Width - 1;
            graphics.DrawLine(pen, lineX, 0, lineX, bodyPanel.Height);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int inset = LogicalToDeviceUnits(4);
            RectangleF rect = new RectangleF(inset, LogicalToDeviceUnits(5), bodyPanel.ClientSize.Width - 2 * inset - 1,
                bodyPanel.ClientSize.Height - LogicalToDeviceUnits(10));
            // The card path is disposed in the finally block, so it is released even if a brush or
            // pen throws.
            GraphicsPath path = GraphicsHelpers.CreateRoundedRectPath(rect, LogicalToDeviceUnits(14));
            try
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, GetBackgroundColor(),
                           ThemeManager.Blend(GetBackgroundColor(), ThemeManager.SurfaceColor, 0.45f), 90f))
                {
                    graphics.FillPath(brush, path);
                }
                using (Pen borderPen = new Pen(ThemeManager.Blend(ThemeManager.BorderColor, ThemeManager.TextColor, 0.12f), Math.Max(1f, LogicalToDeviceUnits(1))))
                {
                    graphics.DrawPath(borderPen, path);
                }
                using (Pen separatorPen = new Pen(ThemeManager.Blend(ThemeManager.BorderColor, ThemeManager.TextColor, 0.18f), Math.Max(1f, LogicalToDeviceUnits(1))))
                {
                    // Each separator is drawn half an item spacing below the Y that LayoutItems
                    // stored for it, indented 18 logical units on both sides.
                    foreach ((string, int) item in groupCounts)
                    {
                        int lineY = item.Item2 + GetItemSpacing() / 2;
                        int indent = LogicalToDeviceUnits(18);
                        graphics.DrawLine(separatorPen, inset + indent, lineY, bodyPanel.ClientSize.Width - inset - indent, lineY);
                    }
                }

                // A negative rowOffset means there is no bottom action, so no divider is drawn.
                if (rowOffset >= 0)
                {
                    using Pen dividerPen = new Pen(ThemeManager.Blend(ThemeManager.BorderColor, GetBackgroundColor(), 0.2f));
                    graphics.DrawLine(dividerPen, inset + LogicalToDeviceUnits(10), rowOffset, bodyPanel.ClientSize.Width - inset - LogicalToDeviceUnits(10), rowOffset);
                }
                // Only the first highlighted button that is visible on the current page gets the
                // bar.
                RoundedButton value = toolButtons.Values.FirstOrDefault(v => v.IsHighlighted() && v.Visible);
                if (value != null)
                {
                    // Under a custom theme the bar color comes from the theme palette for the
                    // button's icon key. Otherwise the icon color is used, or the primary color
                    // when that is Empty.
                    Color color = ThemeManager.CustomTheme() != null ? ThemePalette.GetAccentColor(value.IconKey()) : (value.IconColor().IsEmpty ? ThemeManager.PrimaryColor : value.IconColor());
                    int barWidth = Math.Max(3, LogicalToDeviceUnits(4));
                    // The bar is half the button's height and vertically centered on it. For a 40
                    // px button at Top 100, it is 20 px tall starting at 110. It sits on the right
                    // edge in right-to-left mode and on the left otherwise, and is at least 3 px
                    // wide.
                    int barHeight = value.Height / 2;
                    using GraphicsPath graphicsPath = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(LocalizationHelper.IsRightToLeft() ? bodyPanel.ClientSize.Width - inset - barWidth - 1 : inset + 1, value.Top + (value.Height - barHeight) / 2f, barWidth, barHeight), barWidth / 2f);
                    using SolidBrush brush2 = new SolidBrush(color);
                    graphics.FillPath(brush2, graphicsPath);
                }
            }
            finally
            {
                path?.Dispose();
            }
        }

        /// <summary>
        /// This spacing is the height a section separator takes in the sidebar layout.
        /// </summary>
        private int GetItemSpacing()
        {
            return LogicalToDeviceUnits(9);
        }

        /// <summary>
        /// Returns the full height of a sidebar row, measured from a string-table text in the font
        /// the current theme uses.
        /// </summary>
        private int GetHeaderHeight()
        {
            float scale = ThemeManager.ScaleFactor();
            int suiteTextHeight;
            using (Graphics graphics = CreateScreenGraphics())
            using (Font f = ThemeManager.CustomTheme() != null ? ButtonPainter.CreateControlFont(this, true, 1f) : FontScaling.CreateFontForControl(this, 8.5f, FontStyle.Regular))
            {
                suiteTextHeight = TextRenderer.MeasureText(graphics, LazyStringTable.GetString1768(), f, Size.Empty,
                    TextFormatFlags.NoPadding).Height;
            }
            // Default theme: 32 * scale + max(18, text height) + 8 units. At 96 DPI, scale 1 and a
            // 15 px text, that is 32 + 18 + 8 = 58.
            if (ThemeManager.CustomTheme() == null)
            {
                return (int)(LogicalToDeviceUnits(32) * scale) + Math.Max(LogicalToDeviceUnits(18), suiteTextHeight) + LogicalToDeviceUnits(8);
            }
            // unit is the unrounded device-pixels-per-logical-unit ratio times the scale. The
            // custom height is ceil((Size + 2 + 6) * unit + text height). For example, Size 40,
            // unit 1 and text 15 give 63.
            float unit = LogicalToDeviceUnits(1000) / 1000f * scale;
            return (int)Math.Ceiling(ThemeManager.CustomTheme().Size * unit + 2f * unit + suiteTextHeight + 6f * unit);
        }

        /// <summary>
        /// The surface color is blended toward the text color by 8% in dark mode or 6% in light
        /// mode, then toward the primary color by 5% or 4%.
        /// </summary>
        private static Color GetBackgroundColor()
        {
            return ThemeManager.Blend(ThemeManager.Blend(ThemeManager.SurfaceColor, ThemeManager.TextColor, ThemeManager.IsDarkMode() ? 0.08f : 0.06f), ThemeManager.PrimaryColor, ThemeManager.IsDarkMode() ? 0.05f : 0.04f);
        }

        /// <summary>
        /// Without a custom theme the sidebar is 84 logical units times the theme factor. With one,
        /// it is max(84, Size * f + 40), where f is 1.3 for one specific theme key and 1 otherwise.
        /// For example, Size 60 with f = 1 gives 100.
        /// </summary>
        private int GetSidebarWidth()
        {
            return (int)(LogicalToDeviceUnits(ThemeManager.CustomTheme() == null ? 84 : Math.Max(84, (int)(ThemeManager.CustomTheme().Size * (ThemeManager.CustomTheme().Key == LazyStringTable.GetString1769() ? 1.3f : 1f)) + 40)) * ThemeManager.ScaleFactor());
        }

        /// <summary>
        /// Scroll arrows start hidden and are never tab stops; LayoutItems shows them only when the
        /// sidebar is paged. Clicks and wheel events both go through a WheelHandler holding the
        /// step.
        /// </summary>
        private RoundedButton CreateScrollArrow(string key, int increment, string accessibleName)
        {
            RoundedButton button = new RoundedButton();
            button.SetIconKey(key);
            button.SetMutable(true);
            button.SetFillColor(Color.Transparent);
            button.BackColor = Color.Transparent;
            button.SetHoverColor(ThemeManager.PressedColor);
            button.SetBorderColor(Color.Empty);
            button.SetGlyphColor(ThemeManager.MutedTextColor);
            button.SetCornerRadius(11f);
            button.SetVariant(AccessLevel.None);
            button.Visible = false;
            button.TabStop = false;
            RoundedButton sectionItem = button;
            WheelHandler wheel = new WheelHandler { owner = this, delta = increment };
            sectionItem.Click += wheel.OnStep;
            sectionItem.MouseWheel += wheel.OnWheel;
            sectionItem.AccessibleName = accessibleName;
            tooltip.SetToolTip(sectionItem, accessibleName);
            bodyPanel.Controls.Add(sectionItem);
            return sectionItem;
        }

        private List<(string, string)> BuildEntries()
        {
            // Separators have a null Item2 and go only between sections, never before the first.
            // Each section lists only the tools that have a sidebar button; empty sections are
            // skipped.
            List<(string, string)> list = new List<(string, string)>();
            string[][] array = Sections.Select(ColorCache.Instance.GetSectionKeys).Where(ColorCache.Instance.HasItems).ToArray();
            for (int index = 0; index < array.Length; index++)
            {
                if (index > 0)
                {
                    // A separator carries string-table text in Item1 and null in Item2, while a
                    // tool entry has null Item1 and its key in Item2. For example, sections [a, b]
                    // and [c] give four entries: a, b, separator, c. scrollOffset indexes this
                    // list, separators included.
                    list.Add((LazyStringTable.GetString0(), null));
                }
                string[] array2 = array[index];
                foreach (string key in array2)
                {
                    list.Add((null, key));
                }
            }
            return list;
        }

        /// <summary>
        /// Scrolls only while the sidebar is paged. The offset is kept at least 0 here, and
        /// LayoutItems caps it at the top end.
        /// </summary>
        private void ScrollBy(int delta)
        {
            if (scrollUpButton != null && scrollUpButton.Visible)
            {
                scrollOffset = Math.Max(0, scrollOffset + delta);
                LayoutItems();
            }
        }

        /// <summary>
        /// Brings a tool's button onto the current page. It does nothing when the sidebar is not
        /// paged, the key has no button, or the button is already visible.
        /// </summary>
        private void ScrollToItem(string key)
        {
            RoundedButton value;
            if (scrollUpButton == null || !scrollUpButton.Visible || !toolButtons.TryGetValue(key, out value) || value.Visible)
            {
                return;
            }
            List<(string, string)> list = BuildEntries();
            int position = list.FindIndex(v => v.Item2 == key);
            if (position < 0)
            {
                return;
            }
            // When the item is above the page, the offset jumps straight to it, or to the
            // separator just before it so the section line stays visible.
            if (position < scrollOffset)
            {
                scrollOffset = (position > 0 && list[position - 1].Item2 == null) ? position - 1 : position;
                LayoutItems();
                return;
            }
            // When the item is below the page, the offset advances one entry at a time with a
            // relayout after each step. It stops when the button shows or the offset reaches its
            // index, and the loop is bounded by the list length.
            for (int step = 0; step < list.Count && !value.Visible && scrollOffset < position; step++)
            {
                scrollOffset++;
                LayoutItems();
            }
        }

        /// <summary>
        /// Sizes and places every sidebar entry for the current panel height. It shrinks rows to
        /// fit when needed and switches to a paged view with arrows when the entries still
        /// overflow. Re-entrant calls return at once, so a resize raised by this layout cannot nest
        /// another layout.
        /// </summary>
        private void LayoutItems()
        {
            if (isLayingOutSidebar)
            {
                return;
            }
            isLayingOutSidebar = true;
            PairListState state = default;
            try
            {
                int margin = LogicalToDeviceUnits(6);
                // In state, Version is the gap after each button, Index is a separator's height
                // and Depth is the row height.
                state.Version = LogicalToDeviceUnits(2);
                state.Index = GetItemSpacing();
                int suiteHeight = GetHeaderHeight();
                state.Depth = suiteHeight;
                int sidebarWidth = GetSidebarWidth();
                if (bodyPanel.AutoScroll)
                {
                    bodyPanel.AutoScroll = false;
                }

                // A width change is followed by a posted RelayoutBodyPanel, which runs after this
                // layout finishes and only once the handle exists.
                if (bodyPanel.Width != sidebarWidth)
                {
                    bodyPanel.Width = sidebarWidth;
                    if (IsHandleCreated)
                    {
                        BeginInvoke(new Action(RelayoutBodyPanel));
                    }
                }
                // Buttons are the sidebar width minus 14 logical units, at least 36, and start 7
                // units from the left.
                int navigationWidth = Math.Max(LogicalToDeviceUnits(36), sidebarWidth - LogicalToDeviceUnits(14));
                int navigationLeft = LogicalToDeviceUnits(7);
                state.Items = BuildEntries();
                int rowCount = state.Items.Count(v => v.Item2 != null);
                int sectionCount = state.Items.Count - rowCount;
                // The available height, after the margin, the bottom reserve (24 with a bottom
                // action, else 8), separators and gaps, is divided over the rows. The bottom
                // action counts as one more row. Rows shrink to that height but never below 55% of
                // the full row. For example: height 600, rows 10, separators 2, header 58 gives
                // (600-6-8-18-20)/10 = 54, so Depth becomes 54.
                if (bodyPanel.ClientSize.Height > 0 && rowCount > 0)
                {
                    int reserved = tertiaryAction != null ? LogicalToDeviceUnits(24) : LogicalToDeviceUnits(8);
                    int fittedRowHeight = (bodyPanel.ClientSize.Height - margin - reserved - sectionCount * state.Index - rowCount * state.Version) / (rowCount + (tertiaryAction != null ? 1 : 0));
                    if (fittedRowHeight < state.Depth)
                    {
                        state.Depth = Math.Max((int)(state.Depth * 0.55f), fittedRowHeight);
                    }
                }
                // Every tool button and the bottom action get the ratio of Depth to the full row
                // height, for example 54/58 ≈ 0.93. A button is invalidated only when its scale
                // changes by more than 0.001.
                float rowScale = Math.Min(1f, state.Depth / (float)suiteHeight);
                foreach (RoundedButton value in toolButtons.Values.Append(tertiaryAction))
                {
                    if (value != null && Math.Abs(value.UiScale() - rowScale) > 0.001f)
                    {
                        value.SetUiScale(rowScale);
                        value.Invalidate();
                    }
                }

                // With a bottom action, the space for entries ends one row plus 24 units above the
                // bottom; otherwise it ends 8 units above.
                int visibleBottom = tertiaryAction != null ? bodyPanel.ClientSize.Height - state.Depth - LogicalToDeviceUnits(24) : bodyPanel.ClientSize.Height - LogicalToDeviceUnits(8);
                int navigationHeight = 0;
                for (int index = 0; index < state.Items.Count; index++)
                {
                    navigationHeight += GetRowHeight(index, ref state);
                }

                // The sidebar is paged when the summed row heights of all entries do not fit above
                // visibleBottom. Without paging, the offset resets to 0.
                bool paged = margin + navigationHeight > visibleBottom;
                int arrowHeight = paged ? LogicalToDeviceUnits(22) : 0;
                if (!paged)
                {
                    scrollOffset = 0;
                }
                else
                {
                    // Working back from the last entry, lastPageIndex becomes the lowest index
                    // from which the tail still fits in a page between the two 22-unit arrows. The
                    // offset is clamped to it, so the last page is always full.
                    int pageHeight = visibleBottom - margin - 2 * arrowHeight;
                    int lastPageIndex = state.Items.Count;
                    for (int used = 0; lastPageIndex > 0 && used + GetRowHeight(lastPageIndex - 1, ref state) <= pageHeight; used += GetRowHeight(lastPageIndex - 1, ref state), lastPageIndex--)
                    { }
                    scrollOffset = Math.Clamp(scrollOffset, 0, Math.Min(lastPageIndex, state.Items.Count - 1));
                }

                int navigationTop = margin + arrowHeight;
                int viewportBottom = visibleBottom - arrowHeight;
                bool exceedsPage = false;
                groupCounts.Clear();
                for (int index = 0; index < state.Items.Count; index++)
                {
                    var (key, navigationKey) = state.Items[index];
                    // An entry fits only if it is at or after the offset, nothing earlier
                    // overflowed, and its bottom stays within the viewport. A separator must also
                    // leave room for one row under it, so a page never ends on a separator. After
                    // the first overflow all later entries are hidden, and exceedsPage enables the
                    // down arrow.
                    bool fits = index >= scrollOffset && !exceedsPage && !(navigationTop + ((navigationKey == null) ? (state.Index + state.Depth) : state.Depth) > viewportBottom);
                    if (index >= scrollOffset && !fits)
                    {
                        exceedsPage = true;
                    }

                    // A separator only records its Y in groupCounts for PaintSidebar to draw; it
                    // has no control.
                    if (navigationKey == null)
                    {
                        if (fits)
                        {
                            groupCounts.Add((key, navigationTop));
                            navigationTop += state.Index;
                        }
                    }
                    else
                    {
                        // Buttons before the offset or past the page are hidden. Their text is
                        // refreshed from the localized name on every layout.
                        RoundedButton item = toolButtons[navigationKey];
                        item.Text = NumberFormatting.ResolveLocalizedText(navigationKey);
                        if (fits)
                        {
                            item.Bounds = new Rectangle(navigationLeft, navigationTop, navigationWidth, state.Depth);
                            navigationTop += state.Depth + state.Version;
                        }
                        item.Visible = fits;
                    }
                }

                // Both arrows are shown or hidden together, since BuildToolSidebar creates them as
                // a pair.
                if (scrollUpButton != null)
                {
                    scrollUpButton.Visible = (scrollDownButton.Visible = paged);
                }

                if (paged && scrollUpButton != null)
                {
                    int gap = LogicalToDeviceUnits(2);
                    // The up arrow sits at the top margin and the down arrow just below the
                    // viewport. Each is the arrow height minus a 2-unit gap.
                    scrollUpButton.Bounds = new Rectangle(navigationLeft, margin, navigationWidth, arrowHeight - gap);
                    scrollDownButton.Bounds = new Rectangle(navigationLeft, viewportBottom + gap, navigationWidth, arrowHeight - gap);
                    scrollUpButton.Enabled = scrollOffset > 0;
                    scrollDownButton.Enabled = exceedsPage;
                }

                // rowOffset stays -1 unless there is a bottom action, and PaintSidebar reads that
                // as no divider.
                rowOffset = -1;
                if (tertiaryAction != null)
                {
                    // The bottom action sits 10 units above the panel bottom, or 14 below the last
                    // placed row if that is lower. Its divider is 8 units above it.
                    int actionTop = Math.Max(navigationTop + LogicalToDeviceUnits(14), bodyPanel.ClientSize.Height - state.Depth - LogicalToDeviceUnits(10));
                    tertiaryAction.Bounds = new Rectangle(navigationLeft, actionTop, navigationWidth, state.Depth);
                    rowOffset = actionTop - LogicalToDeviceUnits(8);
                }

                // Passing true repaints child buttons as well as the separators and bars.
                bodyPanel.Invalidate(true);
            }
            finally
            {
                isLayingOutSidebar = false;
            }
        }

        /// <summary>
        /// Makes a tool current in the editor and syncs every button that shows selection. It then
        /// scrolls the sidebar to the tool and either clears a mismatched shape selection or
        /// refreshes the property panel.
        /// </summary>
        private void SelectTool(string key)
        {
            // One key is treated as an alias and replaced by another before anything else.
            if (key == LazyStringTable.GetString489())
            {
                key = LazyStringTable.GetString894();
            }
            // Keys in PrimaryKeys and one further key are not tools here, so they return before
            // the editor is touched.
            if (AppDefaults.PrimaryKeys.Contains(key) || key == LazyStringTable.GetString1660())
            {
                return;
            }
            // Pending text is committed first. Pending input is cancelled for every tool except
            // one.
            editor.CommitTextEdit();
            if (key != LazyStringTable.GetString1643())
            {
                editor.CancelPending();
            }
            editor.SetTool(key);
            // Every sidebar button except one key is selected when its key matches and deselected
            // otherwise.
            foreach (KeyValuePair<string, RoundedButton> entry in toolButtons)
            {
                if (entry.Key != LazyStringTable.GetString1770())
                {
                    entry.Value.SetSelected(entry.Key == key);
                    entry.Value.Invalidate();
                }
            }
            ScrollToItem(key);
            bodyPanel.Invalidate();
            cropButton?.SetSelected(key == LazyStringTable.GetString1());
            cropButton?.Invalidate();
            historyButton?.SetSelected(key == LazyStringTable.GetString1660());
            historyButton?.Invalidate();
            pointerButton?.SetSelected(key == LazyStringTable.GetString1652());
            pointerButton?.Invalidate();
            markButton?.SetSelected(key == LazyStringTable.GetString1643());
            markButton?.Invalidate();
            // When the new tool is not the one that keeps any selection and the selected shape is
            // of another kind, the selection is cleared instead of refreshing the panel here.
            // Focus goes back to the editor in every case that gets this far.
            if (key != LazyStringTable.GetString1652() && editor.SelectedShape != null && editor.SelectedShape.Kind != key)
            {
                editor.SelectShape(null);
            }
            else
            {
                RefreshPropertyPanel();
            }
            editor.Focus();
        }

        /// <summary>
        /// Packs every value the property panel shows into one string. Any change in kind,
        /// selection, color, sizes, type-specific settings, panel width or item count gives a
        /// different key.
        /// </summary>
        private string BuildStateKey()
        {
            Shape selectedSet = editor.SelectedShape;
            string text = selectedSet?.Kind ?? editor.Tool();
            // Each value comes from the selected shape when it has that type, or else from the
            // editor's current default. With no document, string.Join writes the null item count
            // as an empty string.
            return string.Join(LazyStringTable.GetString1467(), text, selectedSet != null,
                (selectedSet?.StrokeColor ?? editor.DefaultColor).ToArgb(), selectedSet?.StrokeWidth ?? editor.GetToolSize(text),
                (selectedSet as Shapes.TextShape)?.FontSize ?? 0f, (selectedSet as Shapes.BadgeShape)?.Diameter ?? 0f,
                (selectedSet as Shadows.TextRegionShape)?.FontSize ?? 0, (selectedSet as Shadows.ArrowShape)?.IsCurved ?? editor.CurvedArrows,
                (selectedSet as Shadows.ArrowShape)?.ShowShadow ?? editor.ArrowShadow, (selectedSet as Shapes.TextShape)?.Outlined ?? editor.OutlineText,
                (selectedSet as Shadows.ShadowPolyline)?.Opacity ?? editor.GetToolSize(LazyStringTable.GetString896()),
                (selectedSet as Shadows.ShadowPolyline)?.BlurRadius ?? editor.GetToolSize(LazyStringTable.GetString897()),
                propertyPanel.Width, document?.GetItems().Count);
        }

        /// <summary>
        /// Runs the deferred refresh, then compares the state key with the cached one.
        /// </summary>
        private void RefreshPropertyPanel()
        {
            RunDeferredRefresh();
            string stateKey = BuildStateKey();
            // An unchanged key with a populated panel only refreshes the list and keeps the
            // existing controls.
            if (stateKey == propertyPanelStateKey && propertyPanel.Controls.Count > 0)
            {
                RefreshList();
                return;
            }
            // The key is stored before the rebuild. Message 11 is sent with 0 before and 1 after,
            // only when the handle already exists. The second send is in finally, so it happens
            // even if the rebuild throws.
            propertyPanelStateKey = stateKey;
            bool isHandleCreated = propertyPanel.IsHandleCreated;
            if (isHandleCreated)
            {
                SendMessage(propertyPanel.Handle, 11, IntPtr.Zero, IntPtr.Zero);
            }
            try
            {
                RebuildPropertyPanel();
            }
            finally
            {
                if (isHandleCreated)
                {
                    SendMessage(propertyPanel.Handle, 11, new IntPtr(1), IntPtr.Zero);
                }
                propertyPanel.Invalidate(true);
            }
        }

        /// <summary>
        /// Rebuilds the property panel's content with drawing suspended and then reapplies font
        /// scaling. The flag is reset in finally even if the rebuild throws.
        /// </summary>
        private void RebuildPropertyPanel()
        {
            // Focus is moved to the editor first, so it is not inside the panel while its content
            // is rebuilt.
            if (propertyPanel.ContainsFocus)
            {
                editor.Focus();
            }
            isRebuildingPropertyPanel = true;
            try
            {
                using (RedrawHelper.SuspendDrawing(propertyPanel))
                {
                    RebuildContent();
                    FontScaling.ApplyScaling(propertyPanel);
                }
            }
            finally
            {
                isRebuildingPropertyPanel = false;
            }
        }
    }
}
