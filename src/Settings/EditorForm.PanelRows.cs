/*
 * Builds the editor form's property-panel rows and shape list, and applies setting changes to the
 * editor and the selected shape. Row builders append controls to propertyPanel and advance a
 * shared vertical cursor, curY, which is passed by ref so each caller keeps stacking rows. Setting
 * methods write defaults into editor.toolSizes or editor flags; when a matching shape is selected
 * and a document exists, they wrap the shape edit in document.Checkpoint and CommitChange. The
 * owner-drawn list shows document items in reverse order with cached thumbnails, two per-row flag
 * glyphs and a drop line while a drag reorder is in progress. BuildStatusBar fills the footer
 * panel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.InteropServices;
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
    /// Adds a label and NumericSpinner row at curY and returns the spinner, leaving curY below
    /// everything added. apply is stored as the DeferredSelection callback, and the spinner's
    /// begin, change and end events are routed to that selection object. Passing selectedColor also
    /// adds a slider under the spinner that drives it.
    /// </summary>
    private NumericSpinner AddSpinnerRow(ref int curY, int leftBound, int width, string label, int minimum, int maximum, int value, string unit, bool requireCustomItem, Action<int> apply, string tooltipAction, Color? selectedColor = null)
    {
        var selection = new DeferredSelection();
        selection.Owner = this;
        selection.RequireCustomItem = requireCustomItem;
        selection.Callback = apply;
        var rtl = LocalizationHelper.IsRightToLeft();
        var rowHeight = LogicalToDeviceUnits(30);
        var gap = LogicalToDeviceUnits(8);
        var labelFont = FontScaling.CreateTrackedFont(9f * ThemeManager.SoftScale(), FontStyle.Regular);
        int labelWidth;
        using (var measureFont = FontScaling.CreateFontForControl(this, 9f * ThemeManager.SoftScale(), FontStyle.Regular))
        {
            // Two extra logical units of slack keep the measured label from being clipped or
            // ellipsized at its exact width.
            labelWidth = TextRenderer.MeasureText(label, measureFont).Width + LogicalToDeviceUnits(2);
        }

        // The spinner is at most 150 units wide and shares the row with the label. At 96 DPI, with
        // width 300 and a 120-pixel label, this gives min(150, 172) = 150 and the row stays side
        // by side. With width 200 it gives min(150, 72) = 72, which is under 118, so the row is
        // stacked.
        var width2 = Math.Min(LogicalToDeviceUnits(150), width - labelWidth - gap);
        var stacked = width2 < LogicalToDeviceUnits(118);
        if (stacked)
        {
            // In stacked mode the label takes the full width on its own 22-unit line, so the
            // spinner no longer has to share space and takes up to 150 units.
            width2 = Math.Min(width, LogicalToDeviceUnits(150));
        }

        // Side by side, the label gets whatever width the spinner and gap leave. In right-to-left
        // mode the label moves past the spinner, which then sits at the left edge.
        var label2 = new Label
        {
            Text = label,
            Font = labelFont,
            ForeColor = ThemeManager.MutedTextColor,
            AutoSize = false,
            BackColor = Color.Transparent,
            Bounds = stacked
                ? new Rectangle(leftBound, curY, width, LogicalToDeviceUnits(22))
                : new Rectangle(rtl
                    ? leftBound + width2 + gap
                    : leftBound, curY, width - width2 - gap, rowHeight),
            RightToLeft = RightToLeft,
            TextAlign = rtl ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft,
            AutoEllipsis = true
        };
        propertyPanel.Controls.Add(label2);

        if (stacked)
        {
            // A stacked label pushes the spinner down by the label's height plus two units.
            curY += label2.Height + LogicalToDeviceUnits(2);
        }

        // The spinner's x mirrors the label: right edge for left-to-right, leftBound for
        // right-to-left. Tag carries tooltipAction for the spinner.
        var spinner = new NumericSpinner(minimum, maximum, value, unit)
        {
            Bounds = new Rectangle(rtl ? leftBound : leftBound + width - width2, curY, width2, rowHeight),
            Tag = tooltipAction
        };
        spinner.ApplyAccessibleName(label);
        spinner.BackColor = GetCardFill();
        selection.Pending = false;
        spinner.AddChangeBegan(selection.CommitPendingChange);
        spinner.AddValueChanged(selection.InvokeCallback);
        spinner.AddChangeEnded(selection.FlushPending);
        // The range text is built once from localized digits of minimum and maximum plus the unit.
        // The spinner tooltip and the slider tooltip both reuse it.
        var range = NumberFormatting.ToLocalizedDigits(minimum) + LazyStringTable.GetString1095() + NumberFormatting.ToLocalizedDigits(maximum) + unit;
        // The tooltip is attached to the spinner's inner value box, not the spinner itself. Its
        // wording is picked by text direction.
        tooltip.SetToolTip(spinner.ValueBox(), LocalizationHelper.SelectByDirection(
            LazyStringTable.GetString502() + range + LazyStringTable.GetString1839(),
            LazyStringTable.GetString503() + range + LazyStringTable.GetString1840()));
        propertyPanel.Controls.Add(spinner);

        curY += rowHeight + LogicalToDeviceUnits(6);
        // The slider exists only when a fill color is given. Its press, value and release events
        // call the spinner's StartChange, SetValue and FinishChange, so dragging follows the same
        // begin, change and end path as typing. Spinner value changes are pushed back to the
        // slider through ScrollForwarder.ScrollTo.
        if (selectedColor.HasValue)
        {
            var color = selectedColor.GetValueOrDefault();
            var forwarder = new ScrollForwarder();
            var slider = new SliderControl(minimum, maximum, value)
            {
                Bounds = new Rectangle(leftBound, curY, width, LogicalToDeviceUnits(24))
            };
            slider.SetFillColor(color);
            slider.AccessibleName = label;
            slider.Tag = tooltipAction + LazyStringTable.GetString1841();
            forwarder.Scroller = slider;
            slider.AddPressed(spinner.StartChange);
            slider.AddValueChanged(spinner.SetValue);
            slider.AddReleased(spinner.FinishChange);
            spinner.AddValueChanged(forwarder.ScrollTo);
            tooltip.SetToolTip(slider, label + LazyStringTable.GetString1842() + range);
            propertyPanel.Controls.Add(slider);
            curY += slider.Height + LogicalToDeviceUnits(10);
        }
        else
        {
            curY += LogicalToDeviceUnits(6);
        }
        return spinner;
    }

    /// <summary>
    /// Lays out one RoundedButton per item inside a 36-unit-high card at curY, in item order. Each
    /// button shows the item's text, is checked when Selected is true, and runs the item's Action
    /// on click.
    /// </summary>
    private void AddButtonGroup(ref int curY, int leftBound, int width, (string Text, bool Selected, Action Action)[] items)
    {
        var sizer = new ColumnSizer();
        sizer.Owner = this;
        sizer.Items = items;
        var gap = LogicalToDeviceUnits(4);
        var height = LogicalToDeviceUnits(36);
        var groupBounds = new Rectangle(leftBound, curY, width, height);
        cardItems.Add((groupBounds, LazyStringTable.GetString0(), null));
        // The button width budget is the row width minus 3 units of padding on each side and one
        // gap between each pair of buttons. For width 300 and three items at 96 DPI, that is 300 -
        // 6 - 8 = 286.
        sizer.TotalWidth = width - LogicalToDeviceUnits(6) - gap * (sizer.Items.Length - 1);
        var measurer = new TextWidthMeasurer();
        measurer.Layout = sizer;
        using (var font = FontScaling.CreateFontForControl(this, 9f * ThemeManager.SoftScale(), FontStyle.Bold))
        {
            measurer.Font = font;
            // Text is measured in bold because a checked button uses a bold font. The weights must
            // fit that wider style.
            sizer.Weights = sizer.Items.Select(measurer.MeasureItemWidth).ToArray();
        }

        // A non-negative remainder means the measured texts fit the budget, and widths come from
        // ComputeColumnWidth. When the texts overflow, ComputeWeightedWidth is used instead.
        sizer.Remainder = sizer.TotalWidth - sizer.Weights.Sum();
        var widths = sizer.Remainder >= 0
            ? sizer.Weights.Select(sizer.ComputeColumnWidth).ToArray()
            : sizer.Weights.Select(sizer.ComputeWeightedWidth).ToArray();
        var offset = LogicalToDeviceUnits(3);
        for (var i = 0; i < sizer.Items.Length; i++)
        {
            // Each button gets its own handler holding its item, so its click runs that item's
            // action and not the last one in the loop.
            var handler = new ItemActionHandler();
            handler.Layout = sizer;
            handler.Item = handler.Layout.Items[i];
            var buttonWidth = widths[i];
            // In right-to-left mode buttons are placed from the right edge inward. offset grows by
            // each width plus gap in both directions.
            var x = LocalizationHelper.IsRightToLeft()
                ? leftBound + width - offset - buttonWidth
                : leftBound + offset;
            offset += buttonWidth + gap;
            var button = new RoundedButton
            {
                Text = handler.Item.Item1
            };
            button.SetChecked(handler.Item.Item2);
            button.Bounds = new Rectangle(x,
                curY + LogicalToDeviceUnits(3), buttonWidth,
                height - LogicalToDeviceUnits(6));
            button.RightToLeft = RightToLeft;
            button.BackColor = Color.Transparent;
            button.SetBackgroundColor(Color.Transparent);
            button.SetHoverColor(Color.Empty);
            // The border blends more of the primary color in dark mode (0.45) than in light mode
            // (0.18).
            button.SetBorderColor(ThemeManager.IsDarkMode() ? ThemeManager.Blend(GetCardFill(), ThemeManager.PrimaryColor, 0.45f) : ThemeManager.Blend(GetCardFill(), ThemeManager.PrimaryColor, 0.18f));
            button.SetCheckedColor(ThemeManager.Blend(GetCardFill(), ThemeManager.TextColor, 0.1f));
            button.Font = FontScaling.CreateTrackedFont(9f * ThemeManager.SoftScale(), handler.Item.Item2 ? FontStyle.Bold : FontStyle.Regular);
            button.Click += handler.RunItemAction;
            propertyPanel.Controls.Add(button);
        }
        curY += height + LogicalToDeviceUnits(10);
    }

    /// <summary>
    /// Sets the shadow blur mode, clamped to 0..2, as the tool default and on a selected
    /// ShadowPolyline, then redraws and saves settings. The opacity rule is checked twice. The tool
    /// default compares against the previously stored mode, and the shape compares against its own
    /// BlurRadius, so the two can take different branches.
    /// </summary>
    private void SetShadowBlur(int mode)
    {
        mode = Math.Clamp(mode, 0, 2);
        var previous = editor.GetToolSize(LazyStringTable.GetString897());
        editor.toolSizes[LazyStringTable.GetString897()] = mode;
        // Entering mode 2 lowers a stored value above 60 to 40. Leaving mode 2 restores 100, but
        // only if the value is still exactly 40, so a 40 chosen by hand in mode 2 also becomes
        // 100. This key is the same one SetShadowOpacity writes.
        if (mode == 2 && editor.GetToolSize(LazyStringTable.GetString896()) > 60)
        {
            editor.toolSizes[LazyStringTable.GetString896()] = 40;
        }
        else if (mode != 2 && previous == 2 && editor.GetToolSize(LazyStringTable.GetString896()) == 40)
        {
            editor.toolSizes[LazyStringTable.GetString896()] = 100;
        }

        // The shape edit is bracketed by Checkpoint and CommitChange. Blur and any opacity
        // adjustment therefore land in the document as a single change.
        if (editor.SelectedShape is ShadowPolyline shadow && document != null)
        {
            document.Checkpoint();
            var oldMode = shadow.BlurRadius;
            shadow.BlurRadius = mode;
            if (mode == 2 && shadow.Opacity > 60)
            {
                shadow.Opacity = 40;
            }
            else if (mode != 2 && oldMode == 2 && shadow.Opacity == 40)
            {
                shadow.Opacity = 100;
            }

            document.CommitChange();
        }

        editor.RequestRedraw();
        host.GetSettings().Save();
    }

    /// <summary>
    /// Runs one of three shape commands. Nothing happens without a document and a selected shape,
    /// and any other key is ignored. Duplicate sets the status text only when DuplicateSelected
    /// returns a shape.
    /// </summary>
    private void RunShapeCommand(string key)
    {
        if (document == null || editor.SelectedShape == null)
        {
            return;
        }

        if (key == LazyStringTable.GetString1653())
        {
            if (editor.DuplicateSelected() != null)
            {
                statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1843(), LazyStringTable.GetString1844());
            }
        }
        else if (key == LazyStringTable.GetString1649())
        {
            editor.DeleteSelected();
        }
        else if (key == LazyStringTable.GetString1657())
        {
            ShowPalettePopup();
        }
    }

    /// <summary>
    /// Opens a dropdown color grid anchored under the shape panel. It shows up to seven recent
    /// colors and a separator line, then the full Palette, all in 7 columns of 30-unit cells.
    /// Returns at once when no shape is selected.
    /// </summary>
    private void ShowPalettePopup()
    {
        var grid = new ColorGridBuilder();
        grid.Owner = this;
        grid.SelectedItem = editor.SelectedShape;
        if (grid.SelectedItem == null)
        {
            return;
        }

        grid.CellSize = LogicalToDeviceUnits(30);
        grid.Columns = 7;
        grid.OriginX = LogicalToDeviceUnits(8);
        grid.Host = new Panel { BackColor = GetCardFill(), RightToLeft = RightToLeft.No };
        var dropdown = new ToolStripDropDown { Padding = Padding.Empty, DropShadowEnabled = true };
        dropdown.BackColor = GetCardFill();
        grid.Dropdown = dropdown;
        // OriginY starts equal to OriginX, so the grid has the same 8-unit margin on top and at
        // the sides. OriginY then acts as the vertical layout position.
        grid.OriginY = grid.OriginX;
        var recent = host.GetSettings().RecentColors().Take(7).Select(ColorCache.Instance.ToColor).ToList();
        if (recent.Count > 0)
        {
            grid.PopulateSwatches(recent);
            grid.Host.Controls.Add(new Panel
            {
                Bounds = new Rectangle(grid.OriginX, grid.OriginY + LogicalToDeviceUnits(4), grid.Columns * grid.CellSize, 1),
                BackColor = GetCardStroke()
            });
            // The one-pixel separator is drawn 4 units below the recent row, and OriginY moves 9
            // units so the palette starts below it.
            grid.OriginY += LogicalToDeviceUnits(9);
        }

        grid.PopulateSwatches(Palette);
        // Width is 7 × 30 plus both side margins, 226 pixels at 96 DPI. Height is the final
        // OriginY plus OriginX as a bottom margin.
        grid.Host.Size = new Size(grid.Columns * grid.CellSize + 2 * grid.OriginX, grid.OriginY + grid.OriginX);
        var controlHost = new ToolStripControlHost(grid.Host);
        controlHost.Margin = Padding.Empty;
        controlHost.Padding = Padding.Empty;
        controlHost.AutoSize = false;
        controlHost.Size = grid.Host.Size;
        grid.Dropdown.Items.Add(controlHost);
        // Closing the dropdown hands it to DisposeDropdownLater.
        grid.Dropdown.Closed += grid.DisposeDropdownLater;
        // The popup opens 4 units below the shape panel bounds, aligned to the panel's right edge
        // in right-to-left mode. With empty bounds it opens at the cursor.
        var anchor = editor.ShapePanelBounds();
        var location = anchor.IsEmpty
            ? Cursor.Position
            : new Point(LocalizationHelper.IsRightToLeft() ? anchor.Right - grid.Host.Width : anchor.X, anchor.Bottom + LogicalToDeviceUnits(4));
        grid.Dropdown.Show(location);
    }

    /// <summary>
    /// Records the color in the recent-colors list and saves settings. It then recolors the
    /// selected shape's stroke as one document change and, unless the current tool matches the
    /// GetString495 key, makes the color the default. Finally it redraws and rebuilds the property
    /// panel.
    /// </summary>
    private void ApplyColor(Color value)
    {
        // The recent list stores opaque ARGB integers. A half-transparent color and its opaque
        // version share one entry.
        var num = Color.FromArgb(255, value).ToArgb();
        var list = host.GetSettings().RecentColors();
        // When the color is already first, the list is left alone and no save happens.
        if (list.Count == 0 || list[0] != num)
        {
            // Removing before inserting moves an existing entry to the front, not duplicating it.
            // With [A, B, C] and B picked, the list becomes [B, A, C]. The list is then capped at
            // seven entries.
            list.Remove(num);
            list.Insert(0, num);
            if (list.Count > 7)
            {
                list.RemoveRange(7, list.Count - 7);
            }

            // A failed save is logged and does not stop the shape and default-color updates below.
            try
            {
                host.GetSettings().Save();
            }
            catch (Exception ex)
            {
                Logger.LogError(LazyStringTable.GetString1845() + ex.Message);
            }
        }

        if (editor.SelectedShape != null && document != null)
        {
            document.Checkpoint();
            editor.SelectedShape.StrokeColor = value;
            document.CommitChange();
        }

        if (editor.Tool() != LazyStringTable.GetString495())
        {
            editor.DefaultColor = value;
            host.GetSettings().SetDefaultColor(value);
        }

        editor.RequestRedraw();
        RefreshPropertyPanel();
    }

    /// <summary>
    /// Stores value under key as the tool size, then updates the selected shape. Four keys each map
    /// to a property on one shape type and change nothing when another type is selected. For
    /// example, the GetString8 key with a BadgeShape selected leaves the badge untouched. Any other
    /// key sets StrokeWidth on whatever shape is selected.
    /// </summary>
    private void ApplyToolSize(string key, int value)
    {
        var selectedShape = editor.SelectedShape;
        editor.toolSizes[key] = value;
        if (key == LazyStringTable.GetString8())
        {
            if (selectedShape is TextShape textShape)
            {
                textShape.FontSize = value;
            }
        }
        else if (key == LazyStringTable.GetString895())
        {
            if (selectedShape is BadgeShape badgeShape)
            {
                badgeShape.Diameter = value;
            }
        }
        else if (key == LazyStringTable.GetString5())
        {
            if (selectedShape is TextRegionShape textRegionShape)
            {
                textRegionShape.FontSize = value;
            }
        }
        else if (key == LazyStringTable.GetString894())
        {
            if (selectedShape is ShadowPolyline shadowPolyline)
            {
                shadowPolyline.StrokeWidth = value;
            }
        }
        else if (selectedShape != null)
        {
            selectedShape.StrokeWidth = value;
        }

        editor.RequestRedraw();
    }

    /// <summary>
    /// Opacity is clamped to 10..100, so 5 becomes 10 and 150 becomes 100. It is written to the
    /// same key SetShadowBlur adjusts.
    /// </summary>
    private void SetShadowOpacity(int value)
    {
        value = Math.Clamp(value, 10, 100);
        editor.toolSizes[LazyStringTable.GetString896()] = value;
        if (editor.SelectedShape is ShadowPolyline shadowPolyline)
        {
            shadowPolyline.Opacity = value;
        }

        editor.RequestRedraw();
    }

    /// <summary>
    /// A null argument leaves that option unchanged. Non-null values update both the editor default
    /// and a selected ArrowShape, the latter as one document change.
    /// </summary>
    private void ApplyArrowOptions(bool? curved, bool? shadow)
    {
        if (curved.HasValue)
        {
            editor.CurvedArrows = curved.Value;
        }

        if (shadow.HasValue)
        {
            editor.ArrowShadow = shadow.Value;
        }

        if (editor.SelectedShape is ArrowShape arrowShape && document != null)
        {
            document.Checkpoint();
            if (curved.HasValue)
            {
                arrowShape.IsCurved = curved.Value;
            }

            if (shadow.HasValue)
            {
                arrowShape.ShowShadow = shadow.Value;
            }

            document.CommitChange();
        }
    }

    private void SetTextOutlined(bool value)
    {
        editor.OutlineText = value;
        if (editor.SelectedShape is TextShape textShape && document != null)
        {
            document.Checkpoint();
            textShape.Outlined = value;
            document.CommitChange();
        }
    }

    /// <summary>
    /// Rebuilds the first ListBox in propertyPanel accepted by IsTaggedList from the document,
    /// restores its selection by reference, and updates the undo and redo buttons. Without such a
    /// list it returns before touching the buttons.
    /// </summary>
    private void RefreshList()
    {
        var list = propertyPanel.Controls.OfType<ListBox>().FirstOrDefault(ColorCache.Instance.IsTaggedList);
        if (list is null)
        {
            return;
        }

        // isSyncingSelection stays true while the items are replaced and the selection is restored.
        isSyncingSelection = true;
        list.BeginUpdate();
        list.Items.Clear();
        if (document != null)
        {
            // Items are added last to first, so document items [A, B, C] show as C, B, A, with the
            // last item at the top.
            for (var num = document.GetItems().Count - 1; num >= 0; num--)
            {
                list.Items.Add(document.GetItems()[num]);
            }
        }

        if (editor.SelectedShape != null)
        {
            list.SelectedItem = editor.SelectedShape;
        }

        list.EndUpdate();
        isSyncingSelection = false;
        if (undoButton != null)
        {
            // With no document, both undo and redo are disabled.
            undoButton.Enabled = document?.CanUndo() ?? false;
            redoButton.Enabled = document?.CanRedo() ?? false;
            undoButton.Invalidate();
            redoButton.Invalidate();
        }
    }

    /// <summary>
    /// Owner-draws one shape row: background and highlight, a thumbnail, two flag glyphs, the
    /// description, and a drop indicator during a drag. An index below zero is skipped.
    /// </summary>
    private void DrawListItem(object? sender, DrawItemEventArgs e)
    {
        if (e.Index < 0)
        {
            return;
        }

        var listBox = (ListBox)sender;
        var shape = (Shape)listBox.Items[e.Index];
        // While dragging, the highlight follows the dragged item instead of the editor's
        // selection.
        var isHighlighted = ReferenceEquals(shape, dragState.IsDragging ? dragState.item : editor.SelectedShape);
        var graphics = e.Graphics;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        var isPinned = document != null && document.IsPinned(shape);
        var isHidden = document != null && document.IsHidden(shape);
        using (var solidBrush = new SolidBrush(listBox.BackColor))
        {
            graphics.FillRectangle(solidBrush, e.Bounds);
        }

        if (isHighlighted)
        {
            using var path = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(e.Bounds.X, e.Bounds.Y + 2, e.Bounds.Width - 1, e.Bounds.Height - 4), 8f);
            using var brush = new SolidBrush(ThemeManager.PrimarySubtleColor);
            graphics.FillPath(brush, path);
        }

        var isRtl = LocalizationHelper.IsRightToLeft();
        // The thumbnail is a square 8 units shorter than the row and centered vertically. A
        // 40-pixel row at 96 DPI gives a 32-pixel square at y + 4, inset 6 units from the leading
        // edge.
        var thumbSize = e.Bounds.Height - LogicalToDeviceUnits(8);
        var bounds = new Rectangle(
            isRtl ? e.Bounds.Right - thumbSize - LogicalToDeviceUnits(6) : e.Bounds.X + LogicalToDeviceUnits(6),
            e.Bounds.Y + (e.Bounds.Height - thumbSize) / 2, thumbSize, thumbSize);
        using (var path2 = GraphicsHelpers.CreateRoundedRectPath(bounds, LogicalToDeviceUnits(6)))
        {
            using (var brush2 = new SolidBrush(ThemeManager.IsDarkMode()
                       ? Color.FromArgb(30, 34, 42)
                       : Color.FromArgb(241, 245, 249)))
            {
                graphics.FillPath(brush2, path2);
            }

            if (GetItemIcon(shape, thumbSize) is { } image)
            {
                graphics.DrawImageUnscaled(image, bounds.X, bounds.Y);
            }

            // Pinned rows get their thumbnail washed with a 160-alpha layer of the list
            // background, and their text is muted.
            if (isPinned)
            {
                using var brush3 = new SolidBrush(Color.FromArgb(160, listBox.BackColor));
                graphics.FillPath(brush3, path2);
            }

            using var pen = new Pen(ThemeManager.BorderColor);
            graphics.DrawPath(pen, path2);
        }

        // The glyph rectangles come from GetButtonRects, the same layout HitTestItemArea uses, so
        // what is drawn matches what is clicked.
        var glyphBounds = GetButtonRects(e.Bounds);
        var pinRect = glyphBounds.Visibility;
        var hideRect = glyphBounds.Lock;
        var iconSize = new ResumeToken { Value = LogicalToDeviceUnits(18) };
        SymbolRenderer.DrawSymbol(graphics, isPinned ? LazyStringTable.GetString1847() : LazyStringTable.GetString1846(), GetIconBounds(pinRect, ref iconSize),
            isPinned ? ThemeManager.Blend(ThemeManager.MutedTextColor, listBox.BackColor, 0.25f) : ThemeManager.MutedTextColor, 2f, false);
        SymbolRenderer.DrawSymbol(graphics, isHidden ? LazyStringTable.GetString258() : LazyStringTable.GetString1848(), GetIconBounds(hideRect, ref iconSize),
            isHidden ? ThemeManager.PrimaryColor : ThemeManager.Blend(ThemeManager.MutedTextColor, listBox.BackColor, 0.3f), 2f, false);
        var textGap = LogicalToDeviceUnits(10);
        // The text runs from the thumbnail's edge plus 10 units to 4 units before the inner glyph.
        // It is mirrored in right-to-left mode and ellipsized when too long.
        var textRect = isRtl
            ? Rectangle.FromLTRB(
                hideRect.Right + LogicalToDeviceUnits(4),
                e.Bounds.Y, bounds.X - textGap, e.Bounds.Bottom)
            : Rectangle.FromLTRB(bounds.Right + textGap, e.Bounds.Y,
                hideRect.X - LogicalToDeviceUnits(4), e.Bounds.Bottom);
        TextRenderer.DrawText(graphics, shape.Description, listBox.Font, textRect,
            isPinned ? ThemeManager.MutedTextColor : ThemeManager.TextColor,
            TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | (isRtl ? TextFormatFlags.RightToLeft | TextFormatFlags.Right : TextFormatFlags.Left));
        // The drop line is drawn only on the target row and only when it differs from the start
        // row.
        if (dragState.IsDragging && e.Index == dragState.dropIndex && dragState.dropIndex != dragState.startIndex)
        {
            // The line sits at the row's top when moving up and at its bottom when moving down,
            // marking which side of the target the item will land.
            var dropLineY = dragState.dropIndex < dragState.startIndex
                ? e.Bounds.Top + 1
                : e.Bounds.Bottom - 2;
            using var pen2 = new Pen(ThemeManager.PrimaryColor, LogicalToDeviceUnits(3)) { StartCap = LineCap.Round, EndCap = LineCap.Round };
            graphics.DrawLine(pen2, e.Bounds.X + 4, dropLineY, e.Bounds.Right - 4, dropLineY);
        }
    }

    /// <summary>
    /// Returns a cached square thumbnail of shape, or null without a document or below 8 pixels.
    /// The whole cache is dropped when the document, its revision or the size changes. Bitmaps stay
    /// owned by the cache, which disposes them in ClearIconCache, so callers must not dispose them.
    /// </summary>
    private Bitmap? GetItemIcon(Shape shape, int pixelSize)
    {
        if (document is null || pixelSize < 8)
        {
            return null;
        }

        if (!ReferenceEquals(cachedDocument, document) || cachedRevision != document.GetRevision() || cachedIconSize != pixelSize)
        {
            ClearIconCache();
            cachedDocument = document;
            cachedRevision = document.GetRevision();
            cachedIconSize = pixelSize;
        }

        if (bitmapCache.TryGetValue(shape, out var value))
        {
            return value;
        }

        var bitmap = new Bitmap(pixelSize, pixelSize, PixelFormat.Format32bppPArgb);
        try
        {
            using var graphics = Graphics.FromImage(bitmap);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            var rectangleF = shape.Bounds;
            // Stroked shape types have their bounds grown so the stroke fits in the thumbnail: by
            // half the stroke width, or by 2.4 times it for arrows.
            var flag = shape is PolylineShape or RectangleShape or EllipseShape or ArrowShape;
            var num = !flag ? 0f : shape is ArrowShape ? shape.StrokeWidth * 2.4f : shape.StrokeWidth / 2f;
            rectangleF.Inflate(num, num);
            var num2 = pixelSize * 0.78f;
            // The shape is scaled to fill 78% of the square. For 32 pixels the target is 24.96,
            // and 200×100 bounds give min(0.1248, 0.2496) = 0.1248. Max(1, …) keeps zero-size
            // bounds from dividing by zero.
            var num3 = Math.Min(num2 / Math.Max(1f, rectangleF.Width), num2 / Math.Max(1f, rectangleF.Height));
            // Drawing uses a duplicate, so raising the stroke width for visibility never changes
            // the real shape.
            var shape2 = shape.Duplicate();
            if (flag)
            {
                // The stroke is raised so it stays about 2.2 pixels after scaling. At scale 0.1248
                // that is 2.2 / 0.1248 ≈ 17.6 units.
                shape2.StrokeWidth = Math.Max(shape2.StrokeWidth, 2.2f / num3);
            }

            // The transforms apply to points in reverse order: the shape's center moves to the
            // origin, is scaled, then moves to the bitmap's center.
            graphics.TranslateTransform(pixelSize / 2f, pixelSize / 2f);
            graphics.ScaleTransform(num3, num3);
            graphics.TranslateTransform(-(rectangleF.X + rectangleF.Width / 2f), -(rectangleF.Y + rectangleF.Height / 2f));
            shape2.Draw(graphics, document);
        }
        catch (Exception ex)
        {
            Logger.LogError(LazyStringTable.GetString1849() + ex.Message);
        }

        // The bitmap is cached even after a drawing error, so a failing shape is not redrawn until
        // the cache is reset.
        bitmapCache[shape] = bitmap;
        return bitmap;
    }

    /// <summary>
    /// Disposes every cached thumbnail before clearing, so bitmaps handed out earlier become
    /// unusable.
    /// </summary>
    private void ClearIconCache()
    {
        foreach (var value in bitmapCache.Values)
        {
            value.Dispose();
        }

        bitmapCache.Clear();
    }

    /// <summary>
    /// Places two 28-unit squares, vertically centered at the row's trailing end, 4 units from the
    /// edge and 2 units apart. At 96 DPI, for a row at x 0 and 300 wide, left to right, Visibility
    /// sits at x 268 and Lock at x 238. Right-to-left mirrors them to the left edge.
    /// </summary>
    private (Rectangle Visibility, Rectangle Lock) GetButtonRects(Rectangle itemBounds)
    {
        var num = LogicalToDeviceUnits(28);
        var num2 = LogicalToDeviceUnits(2);
        var num3 = LogicalToDeviceUnits(4);
        var y = itemBounds.Y + (itemBounds.Height - num) / 2;
        return LocalizationHelper.IsRightToLeft()
            ? (new Rectangle(itemBounds.X + num3, y, num, num),
                new Rectangle(itemBounds.X + num3 + num + num2, y, num, num))
            : (new Rectangle(itemBounds.Right - num3 - num, y, num, num),
                new Rectangle(itemBounds.Right - num3 - 2 * num - num2, y, num, num));
    }

    /// <summary>
    /// Returns 1 for a point in a row's Visibility rectangle, 2 for its Lock rectangle, and 0
    /// otherwise, including points below the last row, where IndexFromPoint gives -1.
    /// </summary>
    private int HitTestItemArea(ListBox listBox, Point point)
    {
        var num = listBox.IndexFromPoint(point);
        if (num < 0 || num >= listBox.Items.Count)
        {
            return 0;
        }

        var glyphBounds = GetButtonRects(listBox.GetItemRectangle(num));
        var rectangle = glyphBounds.Visibility;
        var rectangle2 = glyphBounds.Lock;
        if (!rectangle.Contains(point))
        {
            if (!rectangle2.Contains(point))
            {
                return 0;
            }

            return 2;
        }

        return 1;
    }

    /// <summary>
    /// Validates index and the item's type, then queues ToggleItemState with BeginInvoke. The
    /// toggle therefore runs after the current event handler returns. Invalid input does nothing.
    /// </summary>
    private void ToggleItemFlagLater(ListBox listBox, int index, int mode)
    {
        var toggle = new VisibilityToggleHandler();
        toggle.Owner = this;
        toggle.Mode = mode;
        if (document == null || index < 0 || index >= listBox.Items.Count)
        {
            return;
        }

        toggle.Item = listBox.Items[index] as Shape;
        if (toggle.Item == null)
        {
            return;
        }

        BeginInvoke(new Action(toggle.ToggleItemState));
    }

    /// <summary>
    /// delta is in document order, which the list shows reversed, so +1 moves the selected item one
    /// row up on screen. The panel is rebuilt only when MoveItem reports a move.
    /// </summary>
    private void MoveSelection(int delta)
    {
        var selectedShape = editor.SelectedShape;
        if (document is null || selectedShape is null)
        {
            return;
        }

        var num = document.GetItems().IndexOf(selectedShape);
        if (num < 0)
        {
            return;
        }

        if (document.MoveItem(selectedShape, num + delta))
        {
            RefreshPropertyPanel();
        }
    }

    /// <summary>
    /// One DragReorderHandler per list holds the ListBox and receives its mouse down, move and up
    /// events and its KeyDown.
    /// </summary>
    private void HookListEvents(ListBox listBox)
    {
        var handler = new DragReorderHandler();
        handler.Owner = this;
        handler.ListBox = listBox;
        handler.ListBox.MouseDown += handler.BeginDrag;
        handler.ListBox.MouseMove += handler.DragItem;
        handler.ListBox.MouseUp += handler.EndDrag;
        handler.ListBox.KeyDown += handler.CancelDragOnEscape;
    }

    /// <summary>
    /// Clears the drag fields to their idle values of -1 and null. The list is repainted only if a
    /// drag was active, so its highlight and drop line disappear. A disposed list is not touched.
    /// </summary>
    private void ResetDragState(ListBox listBox)
    {
        var wasDragging = dragState.IsDragging;
        dragState.IsDragging = false;
        dragState.startIndex = -1;
        dragState.dropIndex = -1;
        dragState.item = null;
        if (!listBox.IsDisposed)
        {
            listBox.Cursor = Cursors.Default;
            if (wasDragging)
            {
                listBox.Invalidate();
            }
        }
    }

    /// <summary>
    /// Fills the footer with a fill panel (help link, then status label) and an autosized side
    /// panel docked right, or left in right-to-left mode (description label, then footer link).
    /// InitializeFooter runs last, after all controls exist.
    /// </summary>
    private void BuildStatusBar()
    {
        var rtl = LocalizationHelper.IsRightToLeft();
        var flowLayoutPanel = new FlowLayoutPanel
        {
            Dock = DockStyle.Fill,
            WrapContents = false,
            FlowDirection = FlowDirection.LeftToRight,
            BackColor = Color.Transparent,
            Padding = new Padding(LogicalToDeviceUnits(10), 0, LogicalToDeviceUnits(10), 0)
        };
        var flowLayoutPanel2 = new FlowLayoutPanel
        {
            Dock = rtl ? DockStyle.Left : DockStyle.Right,
            AutoSize = true,
            AutoSizeMode = AutoSizeMode.GrowAndShrink,
            WrapContents = false,
            FlowDirection = FlowDirection.LeftToRight,
            BackColor = Color.Transparent,
            Padding = new Padding(LogicalToDeviceUnits(10), 0, LogicalToDeviceUnits(10), 0)
        };
        statusLabel = StyleLabel(new Label
        {
            ForeColor = ThemeManager.SuccessColor
        }, 14);
        helpLink = StyleLabel(new LinkLabel
        {
            ForeColor = ThemeManager.MutedTextColor,
            LinkColor = ThemeManager.PrimaryColor,
            ActiveLinkColor = ThemeManager.TextColor,
            VisitedLinkColor = ThemeManager.PrimaryColor,
            LinkBehavior = LinkBehavior.HoverUnderline
        }, 6);
        // hintLabel and helpLink refer to the same LinkLabel.
        hintLabel = helpLink;
        helpLink.LinkClicked += OnOpenPathClicked;
        descriptionLabel = StyleLabel(new Label
        {
            ForeColor = ThemeManager.MutedTextColor
        }, 6);
        var footerLink = StyleLabel(new LinkLabel
        {
            Text = LazyStringTable.GetString1850(),
            LinkColor = ThemeManager.PrimaryColor,
            ActiveLinkColor = ThemeManager.TextColor,
            LinkBehavior = LinkBehavior.HoverUnderline
        }, 6);
        footerLink.Font = FontScaling.CreateTrackedFont(8.5f, FontStyle.Regular);
        footerLink.LinkClicked += ColorCache.Instance.OnLinkClicked;
        flowLayoutPanel.Controls.Add(helpLink);
        flowLayoutPanel.Controls.Add(statusLabel);
        flowLayoutPanel2.Controls.Add(descriptionLabel);
        flowLayoutPanel2.Controls.Add(footerLink);
        // The fill panel is added first, which places it in front in z-order. WinForms docks
        // controls from the back, so the side panel claims its edge first and the fill panel takes
        // the rest.
        footerPanel.Controls.Add(flowLayoutPanel);
        footerPanel.Controls.Add(flowLayoutPanel2);
        footerPanel.Paint += DrawSeparator;
        InitializeFooter();
    }
}
