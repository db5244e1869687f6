/*
 * Rebuilds the editor's property panel from scratch for whichever tool or selected shape is
 * active. The old child controls are disposed, and the panel's layout is suspended while new
 * controls are stacked top to bottom. Each block advances the LayoutContext's CursorY, which is
 * the one vertical cursor shared by every block: the header, the colour picker, the size and
 * option rows, the hints, the shape list, and the action buttons. Many of these blocks are
 * optional and are chosen by comparing the tool key with localized table strings. All sizes go
 * through LogicalToDeviceUnits, and every horizontal position is mirrored when the UI reads right
 * to left.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Access;
using App.Flyout;
using Resources;
using Shadows;
using Shapes;

namespace App.Settings;

internal sealed partial class EditorForm : Form
{
    /// <summary>
    /// Called whenever the panel must reflect a new tool or selection. The whole panel is torn down
    /// and rebuilt each time, so no control survives between calls. Every handler attached below is
    /// bound to a fresh LayoutContext, which lives only as long as these controls.
    /// </summary>
    private void RebuildContent()
    {
        // This context carries the column geometry, the vertical cursor and the handlers shared by
        // every section. Its Owner must be set before any section uses it.
        var layout = new LayoutContext();
        layout.Owner = this;
        // This is paired with the ResumeLayout at the end, so the dozens of Controls.Add calls
        // below do not each trigger a layout pass.
        propertyPanel.SuspendLayout();

        // The controls are copied to an array first, because removing items from Controls while
        // enumerating it would change the collection under the loop. Each removed control is
        // disposed so that its window handle is released.
        var array = propertyPanel.Controls.Cast<Control>().ToArray();
        for (int i = 0; i < array.Length; i++)
        {
            var control = array[i];
            propertyPanel.Controls.Remove(control);
            control.Dispose();
        }

        // The card list and the header snapshot are reset so that nothing from the previous build
        // leaks into this one.
        cardItems.Clear();
        cachedSnapshot = null;
        // WinForms reports AutoScrollPosition.Y as zero or negative, so this stores the panel's
        // current vertical scroll offset in that form.
        scrollOffset2 = propertyPanel.AutoScrollPosition.Y;
        // The back colour is assigned only when it differs from the current highlight tint.
        if (propertyPanel.BackColor != GetHighlightTint())
        {
            propertyPanel.BackColor = GetHighlightTint();
        }

        var shape = editor.SelectedShape;
        // A selected shape's own kind takes priority over the active tool. The rest of the method
        // then branches on this one key.
        layout.ToolKey = shape?.Kind ?? editor.Tool();
        layout.RightAligned = LocalizationHelper.IsRightToLeft();
        var num = LogicalToDeviceUnits(10);
        layout.ItemSpacing = LogicalToDeviceUnits(12);
        layout.ColumnLeft = num;
        // The column is the panel width minus a scrollbar's width and a 10-unit margin on each
        // side. For example, at 96 DPI with a 320 px panel and a 17 px scrollbar, the width is 320
        // - 17 - 20 = 283.
        layout.ColumnWidth = propertyPanel.Width - SystemInformation.GetVerticalScrollBarWidthForDpi(DeviceDpi) - 2 * num;
        // The content is inset by ItemSpacing on both sides of the column. With the numbers above,
        // ContentLeft is 10 + 12 = 22 and ContentWidth is 283 - 24 = 259.
        layout.ContentLeft = layout.ColumnLeft + layout.ItemSpacing;
        layout.ContentWidth = layout.ColumnWidth - 2 * layout.ItemSpacing;
        layout.CursorY = LogicalToDeviceUnits(14);
        Color color = GetCardFill();
        layout.SectionTop = 0;

        var label = ResolveLabel(layout.ToolKey);
        var title = label.Item1;
        var titleColor = label.Item2;
        var keyName = FindKeyName(layout.ToolKey);
        var iconSize = LogicalToDeviceUnits(40);
        var badgeWidth = LogicalToDeviceUnits(28);
        var badgeHeight = LogicalToDeviceUnits(26);
        var gap = LogicalToDeviceUnits(10);
        var left = layout.ColumnLeft + LogicalToDeviceUnits(2);
        var right = layout.ColumnLeft + layout.ColumnWidth - LogicalToDeviceUnits(2);
        // In right-to-left mode the icon sits at the right edge, and the badge and text mirror
        // around it.
        var iconX = layout.RightAligned ? right - iconSize : left;
        var iconRect = new Rectangle(iconX, layout.CursorY, iconSize, iconSize);
        // Room for the key badge and its gap is reserved only when a key name exists. Otherwise
        // the text rectangle extends to the column edge.
        var reserved = !string.IsNullOrEmpty(keyName) ? badgeWidth + gap : 0;
        var textRect = layout.RightAligned
            ? Rectangle.FromLTRB(left + reserved, layout.CursorY, iconRect.X - gap, layout.CursorY + iconSize)
            : Rectangle.FromLTRB(iconRect.Right + gap, layout.CursorY, right - reserved, layout.CursorY + iconSize);
        var badgeX = layout.RightAligned ? left : right - badgeWidth;
        var badgeRect = new Rectangle(badgeX, layout.CursorY + (iconSize - badgeHeight) / 2, badgeWidth, badgeHeight);
        var description = NumberFormatting.ResolveLocalizedText(layout.ToolKey);
        var status = shape == null
            ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString1772(), LazyStringTable.GetString1773())
            : LocalizationHelper.SelectByDirection(LazyStringTable.GetString1774(), LazyStringTable.GetString1775());
        // The header is not built from child controls. Its texts, colours and the three rectangles
        // computed above are stored together in cachedSnapshot for code that reads them later.
        cachedSnapshot = (title, titleColor, description, status, keyName, iconRect, textRect, badgeRect);
        // The cursor moves past the 40-unit icon row plus a 14-unit gap.
        layout.CursorY += iconSize + LogicalToDeviceUnits(14);

        var text = layout.ToolKey;
        // Four specific tool keys skip the whole colour section.
        var noColors = text == LazyStringTable.GetString1652() || text == LazyStringTable.GetString1() || text == LazyStringTable.GetString5() || text == LazyStringTable.GetString1730();
        if (!noColors)
        {
            var swatches = new CustomSwatchFactory
            {
                Context = layout
            };
            // The starting colour comes from the selected shape's stroke colour if there is one.
            // Otherwise one particular tool key gets a fixed yellow, and every other tool falls
            // back to the editor default.
            if (shape != null)
            {
                swatches.SelectedColor = shape.StrokeColor;
            }
            else if (swatches.Context.ToolKey == LazyStringTable.GetString495())
            {
                swatches.SelectedColor = Color.FromArgb(250, 204, 21);
            }
            else
            {
                swatches.SelectedColor = editor.DefaultColor;
            }

            // At most seven recent colours are taken, matching the seven columns, so they always
            // fit in a single swatch row. Each is stored as a packed ARGB int.
            var recent = host.GetSettings().GetRecentColors().Take(7).Select(argb => Color.FromArgb(argb)).ToList();
            swatches.Context.StartSection(true);
            swatches.Columns = 7;
            // The swatch size is capped at 34 units, or the width divided by the columns if that
            // is smaller. With ContentWidth 259 at 96 DPI, 259 / 7 = 37, so the size is 34.
            swatches.SwatchSize = Math.Min(LogicalToDeviceUnits(34), swatches.Context.ContentWidth / swatches.Columns);
            // The leftover width is spread across the gaps between columns: (259 - 7 × 34) / 6 =
            // 3. A single column would otherwise divide by zero, which is why it takes the zero
            // branch.
            swatches.Spacing = swatches.Columns <= 1
                ? 0
                : (swatches.Context.ContentWidth - swatches.Columns * swatches.SwatchSize) / (swatches.Columns - 1);

            if (recent.Count > 0)
            {
                for (int i = 0; i < recent.Count; i++)
                {
                    // Each recent swatch shows its hex value as a tooltip. Indexes start at 0, so
                    // these occupy the first row at the current cursor.
                    tooltip.SetToolTip(swatches.CreateSwatch(recent[i], i, false), HexColor.ToHexString(recent[i]));
                }

                // Because the recent colours never exceed one row, the cursor moves down by
                // exactly one swatch height plus 8. A one-pixel divider is then drawn 4 units
                // above the new cursor.
                swatches.Context.CursorY += swatches.SwatchSize + LogicalToDeviceUnits(8);
                propertyPanel.Controls.Add(new Panel
                {
                    Bounds = new Rectangle(swatches.Context.ContentLeft, swatches.Context.CursorY - LogicalToDeviceUnits(4), swatches.Context.ContentWidth, 1),
                    BackColor = GetCardStroke()
                });
            }

            for (int i = 0; i < Palette.Length; i++)
            {
                // Palette indexes restart at 0 and are laid out from the cursor as it stands after
                // the optional recent row.
                swatches.CreateSwatch(Palette[i], i, false);
            }
            // The row count uses ceiling division. For example, 14 palette colours give (14 + 6) /
            // 7 = 2 rows of swatch height, plus an 8-unit gap.
            swatches.Context.CursorY += (Palette.Length + swatches.Columns - 1) / swatches.Columns * swatches.SwatchSize + LogicalToDeviceUnits(8);

            // The bottom controls are square, at least 32 units or the swatch size if that is
            // larger.
            var size = Math.Max(swatches.SwatchSize, LogicalToDeviceUnits(32));
            var indicator = new StatusIndicator
            {
                Size = new Size(size, size)
            };
            // The screen colour indicator takes the far edge of the row: the right edge normally,
            // or the left edge in right-to-left mode.
            var indicatorX = !swatches.Context.RightAligned
                ? swatches.Context.ContentLeft + swatches.Context.ContentWidth - size
                : swatches.Context.ContentLeft;
            indicator.Location = new Point(indicatorX, swatches.Context.CursorY);
            tooltip.SetToolTip(indicator, LocalizationHelper.SelectByDirection(LazyStringTable.GetString1112(), LazyStringTable.GetString1113()));
            indicator.Click += swatches.Context.PickScreenColor;
            propertyPanel.Controls.Add(indicator);

            var custom = new ColorSwatch(swatches.SelectedColor);
            custom.SetCustom(true);
            custom.Size = new Size(size, size);
            // The custom colour swatch sits next to the indicator with a 4-unit gap, on the same
            // side.
            var customX = !swatches.Context.RightAligned
                ? swatches.Context.ContentLeft + swatches.Context.ContentWidth - 2 * size - LogicalToDeviceUnits(4)
                : swatches.Context.ContentLeft + size + LogicalToDeviceUnits(4);
            custom.Location = new Point(customX, swatches.Context.CursorY);
            custom.Click += swatches.PickCustomColor;
            tooltip.SetToolTip(custom, LocalizationHelper.SelectByDirection(LazyStringTable.GetString1776(), LazyStringTable.GetString1777()));
            propertyPanel.Controls.Add(custom);

            // The hex box fills the rest of the row. The 12 units subtracted leave an 8-unit gap
            // before the custom swatch, beyond the 4-unit gap already between the two squares.
            var hexWidth = swatches.Context.ContentWidth - 2 * size - LogicalToDeviceUnits(12);
            var hexBox = new HexColorTextBox(swatches.SelectedColor)
            {
                Width = hexWidth
            };
            var hexX = !swatches.Context.RightAligned
                ? swatches.Context.ContentLeft
                : swatches.Context.ContentLeft + swatches.Context.ContentWidth - hexWidth;
            // The hex box is centred vertically within the square row height.
            hexBox.Location = new Point(hexX, swatches.Context.CursorY + (size - hexBox.Height) / 2);
            tooltip.SetToolTip(hexBox, LocalizationHelper.SelectByDirection(LazyStringTable.GetString1114(), LazyStringTable.GetString1115()));
            // Colours typed into the hex box are routed to the context's ApplyColor handler.
            hexBox.AddColorChanged(new Action<Color>(swatches.Context.ApplyColor));
            propertyPanel.Controls.Add(hexBox);
            swatches.Context.CursorY += size;

            var header = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1658(), LazyStringTable.GetString488());
            var recentHeader = recent.Count > 0
                ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString1778(), LazyStringTable.GetString1779())
                : null;
            // The second header is null when there are no recent colours, because no recent row
            // was drawn in that case.
            swatches.Context.AddLink(header, recentHeader);
        }

        (string, int, int, int)? slider;
        text = layout.ToolKey;
        if (text == LazyStringTable.GetString8())
        {
            // A selected shape's own value is used if its type matches. Otherwise the editor's
            // stored tool size is used. The float is truncated by the cast, so 12.7 becomes 12.
            float fontSize = shape is TextShape textShape ? textShape.FontSize : editor.GetToolSize(LazyStringTable.GetString8());
            slider = (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1780(), LazyStringTable.GetString1091()), 8, 400, (int)fontSize);
        }
        else if (text == LazyStringTable.GetString895())
        {
            float diameter = shape is BadgeShape badge ? badge.Diameter : editor.GetToolSize(LazyStringTable.GetString895());
            slider = (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1781(), LazyStringTable.GetString1782()), 18, 400, (int)diameter);
        }
        else if (text == LazyStringTable.GetString5())
        {
            // For this tool the range is 2–80, and the font size is already an int, so no cast is
            // needed.
            int regionFontSize = shape is TextRegionShape region ? region.FontSize : editor.GetToolSize(LazyStringTable.GetString5());
            slider = (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1783(), LazyStringTable.GetString1784()), 2, 80, regionFontSize);
        }
        else if (text == LazyStringTable.GetString493() || text == LazyStringTable.GetString489() || text == LazyStringTable.GetString491() || text == LazyStringTable.GetString495() || text == LazyStringTable.GetString13())
        {
            // These five tool keys share one stroke-width slider ranging from 1 to 200.
            float strokeWidth = shape != null ? shape.StrokeWidth : editor.GetToolSize(layout.ToolKey);
            slider = (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1785(), LazyStringTable.GetString1786()), 1, 200, (int)strokeWidth);
        }
        else if (text == LazyStringTable.GetString894())
        {
            float shadowWidth = shape is ShadowPolyline polyline ? polyline.StrokeWidth : editor.GetToolSize(LazyStringTable.GetString894());
            // This key takes the widest range, 1–1000, read from the polyline's stroke width.
            slider = (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1787(), LazyStringTable.GetString1788()), 1, 1000, (int)shadowWidth);
        }
        else
        {
            slider = null;
        }

        var showOptions = slider.HasValue;
        if (!showOptions)
        {
            showOptions = layout.ToolKey == LazyStringTable.GetString13() || layout.ToolKey == LazyStringTable.GetString8();
        }
        // The options card appears only when a size slider exists or the tool is one of the two
        // keys that add toggle rows below.
        if (showOptions)
        {
            layout.StartSection(false);
            var accent = ResolveLabel(layout.ToolKey).Item2;
            if (slider.HasValue)
            {
                var value = slider.Value;
                // AddSpinnerRow takes the cursor by ref and advances it past the row. Changes to
                // the value are sent to ApplyPageToolSize.
                AddSpinnerRow(ref layout.CursorY, layout.ContentLeft, layout.ContentWidth, value.Item1, value.Item2, value.Item3, value.Item4, LazyStringTable.GetString0(), false, new Action<int>(layout.ApplyPageToolSize), LazyStringTable.GetString451(), accent);
            }

            if (layout.ToolKey == LazyStringTable.GetString894())
            {
                var shadow = shape as ShadowPolyline;
                // Opacity ranges from 10 to 100. It falls back to the size stored under a separate
                // tool key when no shadow polyline is selected.
                var opacity = shadow != null ? shadow.Opacity : editor.GetToolSize(LazyStringTable.GetString896());
                AddSpinnerRow(ref layout.CursorY, layout.ContentLeft, layout.ContentWidth, LocalizationHelper.SelectByDirection(LazyStringTable.GetString1789(), LazyStringTable.GetString1790()), 10, 100, opacity, LazyStringTable.GetString1085(), true, new Action<int>(SetShadowOpacity), LazyStringTable.GetString1791(), accent);
                // The blur level is limited to 0–2, and the three buttons below correspond to
                // those values. Each button is marked active only when the level matches it.
                var blur = shadow != null ? shadow.BlurRadius : Math.Clamp(editor.GetToolSize(LazyStringTable.GetString897()), 0, 2);
                layout.AddLabel(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1792(), LazyStringTable.GetString1793()), 9f, FontStyle.Regular, null, 22);
                layout.CursorY += LogicalToDeviceUnits(2);
                AddButtonGroup(ref layout.CursorY, layout.ContentLeft, layout.ContentWidth, new (string, bool, Action)[]
                {
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1794(), LazyStringTable.GetString1795()), blur == 0, new Action(layout.GoToStart)),
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1796(), LazyStringTable.GetString1797()), blur == 1, new Action(layout.GoToNext)),
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1798(), LazyStringTable.GetString1799()), blur == 2, new Action(layout.GoToEnd))
                });
            }

            if (layout.ToolKey == LazyStringTable.GetString13())
            {
                var toggle = new ToggleCheckHandler
                {
                    Context = layout
                };
                toggle.Context.AddLabel(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1800(), LazyStringTable.GetString1801()), 9f, FontStyle.Regular, null, 22);
                toggle.Context.CursorY += LogicalToDeviceUnits(2);
                var arrow = shape as ArrowShape;
                var curved = arrow != null ? arrow.IsCurved : editor.CurvedArrows;
                // IsChecked is seeded from the current setting, so that ToggleCheck starts from
                // the real state when the third button is clicked.
                toggle.IsChecked = arrow != null ? arrow.ShowShadow : editor.ArrowShadow;
                AddButtonGroup(ref toggle.Context.CursorY, toggle.Context.ContentLeft, toggle.Context.ContentWidth, new (string, bool, Action)[]
                {
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1802(), LazyStringTable.GetString1803()), !curved, new Action(toggle.Context.SetStraightArrows)),
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1804(), LazyStringTable.GetString1805()), curved, new Action(toggle.Context.SetCurvedArrows)),
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1806(), LazyStringTable.GetString1807()), toggle.IsChecked, new Action(toggle.ToggleCheck))
                });
            }

            if (layout.ToolKey == LazyStringTable.GetString8())
            {
                // The outline setting comes from the selected text shape if there is one,
                // otherwise from the editor default. Exactly one of the two buttons is shown as
                // active.
                var outlined = shape is TextShape outlinedText ? outlinedText.Outlined : editor.OutlineText;
                layout.AddLabel(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1808(), LazyStringTable.GetString1809()), 9f, FontStyle.Regular, null, 22);
                layout.CursorY += LogicalToDeviceUnits(2);
                AddButtonGroup(ref layout.CursorY, layout.ContentLeft, layout.ContentWidth, new (string, bool, Action)[]
                {
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1810(), LazyStringTable.GetString1811()), outlined, new Action(layout.EnableTextOutline)),
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1812(), LazyStringTable.GetString1813()), !outlined, new Action(layout.DisableTextOutline))
                });
            }

            // The cursor is pulled back up by 10 units before the section is closed.
            layout.CursorY -= LogicalToDeviceUnits(10);
            layout.AddLink(null, null);
        }

        string hint;
        text = layout.ToolKey;
        // Only four tool keys have a hint. For every other key the hint is null, and the hint card
        // is skipped.
        if (text == LazyStringTable.GetString1643())
        {
            hint = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1814(), LazyStringTable.GetString1815());
        }
        else if (text == LazyStringTable.GetString1())
        {
            hint = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1816(), LazyStringTable.GetString1817());
        }
        else if (text == LazyStringTable.GetString1660())
        {
            hint = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1818(), LazyStringTable.GetString1819());
        }
        else if (text == LazyStringTable.GetString1652())
        {
            hint = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1820(), LazyStringTable.GetString1821());
        }
        else
        {
            hint = null;
        }

        if (hint != null)
        {
            layout.StartSection(false);
            using (var font = FontScaling.CreateFontForControl(this, 9f * ThemeManager.SoftScale(), FontStyle.Regular))
            {
                // The hint is measured with word wrapping at the content width. The 4000 px height
                // limit leaves room for any realistic text.
                var height = TextRenderer.MeasureText(hint, font, new Size(layout.ContentWidth, 4000), TextFormatFlags.WordBreak).Height;
                // The measured device-pixel height is converted back to 96-DPI units, the same
                // units as the fixed 22 used elsewhere, and 6 is added. For example, 36 px at 144
                // DPI becomes 24 + 6 = 30.
                layout.AddLabel(hint, 9f, FontStyle.Regular, ThemeManager.MutedTextColor, (int)Math.Ceiling(height * 96f / DeviceDpi) + 6);
            }

            if (layout.ToolKey == LazyStringTable.GetString1643())
            {
                layout.CursorY += LogicalToDeviceUnits(6);
                // These three action buttons appear under the hint only for the first hint key.
                // None of them is shown as active.
                AddButtonGroup(ref layout.CursorY, layout.ContentLeft, layout.ContentWidth, new (string, bool, Action)[]
                {
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString199(), LazyStringTable.GetString200()), false, new Action(layout.CopyArea)),
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1647(), LazyStringTable.GetString1648()), false, new Action(layout.CropToArea)),
                    (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1822(), LazyStringTable.GetString1823()), false, new Action(PasteImage))
                });
                layout.CursorY -= LogicalToDeviceUnits(10);
            }
            layout.AddLink(null, null);
        }

        layout.StartSection(true);
        // A missing document counts as zero items.
        var count = document?.GetItems().Count ?? 0;
        var rowHeight = LogicalToDeviceUnits(44);
        // The list shows between three and six 44-unit rows before it needs to scroll. For
        // example, 10 items give 6 × 44 = 264 units of height.
        layout.ListControl = new ClickableListBox
        {
            Bounds = new Rectangle(layout.ContentLeft - LogicalToDeviceUnits(4), layout.CursorY, layout.ContentWidth + LogicalToDeviceUnits(8), rowHeight * Math.Clamp(count, 3, 6)),
            BorderStyle = BorderStyle.None,
            BackColor = color,
            ForeColor = ThemeManager.TextColor,
            DrawMode = DrawMode.OwnerDrawFixed,
            ItemHeight = rowHeight,
            RightToLeft = RightToLeft,
            IntegralHeight = false,
            Tag = LazyStringTable.GetString1824(),
            Font = FontScaling.CreateTrackedFont(9.5f * ThemeManager.SoftScale(), FontStyle.Regular)
        };
        layout.ListControl.DrawItem += DrawListItem;
        // Clicks and hit-testing are delegated to the context. HookListEvents then attaches the
        // form's own handlers.
        layout.ListControl.onItemClicked = new Action<int, int>(layout.ApplyRange);
        layout.ListControl.rowAtPoint = new Func<Point, int>(layout.HitTestItem);
        layout.ListControl.SelectedIndexChanged += layout.HandleListSelection;
        HookListEvents(layout.ListControl);
        propertyPanel.Controls.Add(layout.ListControl);
        layout.CursorY += layout.ListControl.Height + LogicalToDeviceUnits(8);
        // An empty list is shrunk to a single row. The cursor is corrected by the change in
        // height, so it gains one row height (44 units) instead of three.
        if (count == 0)
        {
            layout.CursorY -= layout.ListControl.Height;
            layout.ListControl.Height = rowHeight;
            layout.CursorY += layout.ListControl.Height;
        }

        if (shape != null)
        {
            var spacing = LogicalToDeviceUnits(6);
            var iconWidth = LogicalToDeviceUnits(40);
            // Two text buttons split the width that remains after the icon-only delete button and
            // two gaps. With ContentWidth 259 at 96 DPI, this gives (259 - 40 - 12) / 2 = 103.
            var buttonWidth = (layout.ContentWidth - iconWidth - 2 * spacing) / 2;
            var buttonHeight = LogicalToDeviceUnits(36);
            // The move buttons are disabled unless there are at least two items to reorder.
            var canMove = count > 1;

            var nextButton = new RoundedButton();
            nextButton.SetIconKey(LazyStringTable.GetString1825());
            nextButton.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1826(), LazyStringTable.GetString1827());
            // The order is mirrored in right-to-left mode: the next button takes the leading edge,
            // the previous button follows, and the delete button sits at the trailing edge.
            var nextX = !layout.RightAligned ? layout.ContentLeft : layout.ContentLeft + layout.ContentWidth - buttonWidth;
            nextButton.Bounds = new Rectangle(nextX, layout.CursorY, buttonWidth, buttonHeight);
            nextButton.SetBorderColor(GetCardStroke());
            nextButton.RightToLeft = RightToLeft;
            nextButton.Enabled = canMove;
            nextButton.SetContentColor(ThemeManager.Blend(color, ThemeManager.TextColor, 0.05f));
            nextButton.BackColor = Color.Transparent;
            nextButton.Click += layout.MoveNextItem;

            var previousButton = new RoundedButton();
            previousButton.SetIconKey(LazyStringTable.GetString358());
            previousButton.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1828(), LazyStringTable.GetString1829());
            var previousX = !layout.RightAligned
                ? layout.ContentLeft + buttonWidth + spacing
                : layout.ContentLeft + layout.ContentWidth - 2 * buttonWidth - spacing;
            previousButton.Bounds = new Rectangle(previousX, layout.CursorY, buttonWidth, buttonHeight);
            previousButton.SetBorderColor(GetCardStroke());
            previousButton.RightToLeft = RightToLeft;
            previousButton.Enabled = canMove;
            previousButton.SetContentColor(ThemeManager.Blend(color, ThemeManager.TextColor, 0.05f));
            previousButton.BackColor = Color.Transparent;
            previousButton.Click += layout.MovePreviousItem;

            var deleteButton = new RoundedButton();
            deleteButton.SetIconKey(LazyStringTable.GetString1830());
            // The delete button has no text. Its AccessibleName and tooltip carry its meaning
            // instead.
            deleteButton.Text = LazyStringTable.GetString0();
            var deleteX = !layout.RightAligned ? layout.ContentLeft + layout.ContentWidth - iconWidth : layout.ContentLeft;
            deleteButton.Bounds = new Rectangle(deleteX, layout.CursorY, iconWidth, buttonHeight);
            deleteButton.SetBorderColor(GetCardStroke());
            deleteButton.RightToLeft = RightToLeft;
            deleteButton.SetHoverColor(ThemeManager.DangerLightColor);
            deleteButton.SetContentColor(ThemeManager.Blend(color, ThemeManager.DangerLightColor, 0.08f));
            deleteButton.BackColor = Color.Transparent;
            deleteButton.AccessibleName = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1831(), LazyStringTable.GetString1832());
            tooltip.SetToolTip(deleteButton, LocalizationHelper.SelectByDirection(LazyStringTable.GetString1833(), LazyStringTable.GetString1834()));
            deleteButton.Click += layout.DeleteSelectedShape;

            propertyPanel.Controls.Add(nextButton);
            propertyPanel.Controls.Add(previousButton);
            propertyPanel.Controls.Add(deleteButton);
            layout.CursorY += buttonHeight + LogicalToDeviceUnits(8);
        }

        // The clear-all button appears only when there is more than one item.
        if (count > 1)
        {
            var clearButton = new RoundedButton();
            clearButton.SetIconKey(LazyStringTable.GetString1830());
            clearButton.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1835(), LazyStringTable.GetString1836());
            clearButton.Bounds = new Rectangle(layout.ContentLeft, layout.CursorY, layout.ContentWidth, LogicalToDeviceUnits(34));
            clearButton.SetBorderColor(GetCardStroke());
            clearButton.RightToLeft = RightToLeft;
            clearButton.SetHoverBorderColor(ThemeManager.DangerLightColor);
            clearButton.SetHoverColor(ThemeManager.DangerLightColor);
            clearButton.BackColor = Color.Transparent;
            clearButton.SetContentColor(ThemeManager.Blend(color, ThemeManager.TextColor, 0.03f));
            clearButton.Click += layout.ClearShapes;
            propertyPanel.Controls.Add(clearButton);
            layout.CursorY += clearButton.Height + LogicalToDeviceUnits(4);
        }

        // The closing footer shows the item count in localized digits.
        layout.AddLink(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1837(), LazyStringTable.GetString1838()), NumberFormatting.ToLocalizedDigits(count));
        // The list is filled after it has been added to the panel. Layout then resumes once, and a
        // single repaint covers the whole rebuild.
        RefreshList();
        propertyPanel.ResumeLayout();
        propertyPanel.Invalidate();
    }
}
