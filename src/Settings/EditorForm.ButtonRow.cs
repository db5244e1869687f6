/*
 * Builds and lays out the editor's button row and paints the framed button groups behind it.
 * BuildButtonRow fills a single-line FlowLayoutPanel with a logo, spacers, RoundedButtons, a
 * filler panel and an expand button. It records titled groups in controlGroups and a hiding order
 * in flowOrder, then sizes and vertically aligns everything. The row is re-fitted by ArrangeRow
 * through arrangeRowAction after every layout pass and when the form is shown. ArrangeRow
 * collapses buttons to zero width in flowOrder order until the row fits, shows the expand button
 * while any are collapsed, and gives the leftover width to the filler. PaintGroups draws a tinted
 * background, then for each group a shadowed rounded frame with a coloured dot and title in the
 * header strip above it.
 */
using App.Flyout;
using App.Access;
using Shapes;
using Resources;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

using System.Drawing.Drawing2D;
#nullable disable

namespace App.Settings;

internal sealed partial class EditorForm : Form
{
    /// <summary>
    /// Creates the row and adds its controls in on-screen order, registers groups and the hiding
    /// order, and equalizes widths of text-bearing Primary buttons. It then derives the row and
    /// panel heights, sets top margins, records page entries and tooltips, and finally hands
    /// arrangement to ArrangeRow. The order matters: heights are measured only after all controls
    /// exist and widths are final, and margins are set only after contentPanel.Height is known.
    /// </summary>
    private void BuildButtonRow()
    {
        // The event handlers wired below are methods on this context object, so they keep access
        // to the row, logo, menu button and filler after this method returns.
        BuildContext context = new BuildContext();
        context.Owner = this;
        // WrapContents is off, so the row never breaks onto a second line; when it is too narrow,
        // ArrangeRow collapses buttons instead. The side padding is 10 logical units, which is 15
        // pixels at 144 DPI.
        context.Row = MakeDoubleBuffered(new FlowLayoutPanel
        {
            Dock = DockStyle.Fill,
            WrapContents = false,
            BackColor = ThemeManager.SurfaceColor,
            AutoScroll = false,
            FlowDirection = FlowDirection.LeftToRight,
            Padding = new Padding(this.LogicalToDeviceUnits(10), 0, this.LogicalToDeviceUnits(10), 0)
        });
        this.contentPanel.Controls.Add(context.Row);
        context.Row.Paint += context.PaintRow;
        this.Disposed += context.DisposeRowCache;

        context.Logo = new LogoButton
        {
            Size = this.LogicalToDeviceUnits(new Size(46, 46)),
            Margin = new Padding(0)
        };
        context.Logo.Click += context.ToggleLogoMenu;
        tooltip.SetToolTip(context.Logo, LazyStringTable.GetString134());
        context.Row.Controls.Add(context.Logo);
        context.Row.Controls.Add(CreateSpacer());

        // Cleared first so that building the row again does not leave the previous groups behind.
        controlGroups.Clear();
        // The fifth argument is non-null only when the hotkey display for the given key equals the
        // compared string; otherwise the button gets null there.
        RoundedButton blueButton = this.CreateRowButton(LazyStringTable.GetString351(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1721(), LazyStringTable.GetString981()), context.CaptureFullScreen, true, host.GetHotkeyDisplay(LazyStringTable.GetString294()) == LazyStringTable.GetString401() ? LazyStringTable.GetString402() : null, true, false, ColorPalette.DefaultBlue, LazyStringTable.GetString405());
        RoundedButton tealButton = this.CreateRowButton(LazyStringTable.GetString354(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString355(), LazyStringTable.GetString319()), context.CaptureArea, false, null, true, false, ColorPalette.Teal, LazyStringTable.GetString277());
        RoundedButton violetButton = this.CreateRowButton(LazyStringTable.GetString358(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString359(), LazyStringTable.GetString296()), context.CaptureScrolling, false, null, true, false, ColorPalette.Violet, LazyStringTable.GetString406());
        RoundedButton amberButton = this.CreateRowButton(LazyStringTable.GetString356(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString357(), LazyStringTable.GetString320()), context.CaptureWindow, false, null, true, false, ColorPalette.Amber, LazyStringTable.GetString303());
        this.cropButton = this.CreateRowButton(LazyStringTable.GetString1722(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1647(), LazyStringTable.GetString1()), context.SelectCropTool, false, null, true, false, ColorPalette.ColorForName(LazyStringTable.GetString1()), LazyStringTable.GetString1642());
        cropButton.SetHoverColor(ThemeManager.HoverColor);

        // Controls are added in this order, not in the order they were created, so the row reads
        // blue, amber, violet, teal, crop from left to right.
        foreach (var button in new[] { blueButton, amberButton, violetButton, tealButton, cropButton })
            context.Row.Controls.Add(button);

        // Each entry pairs a direction-selected title with its buttons. PaintGroups frames the
        // visible ones, and BuildStateKey includes their bounds.
        controlGroups.Add((LocalizationHelper.SelectByDirection(LazyStringTable.GetString1723(), LazyStringTable.GetString350()), [blueButton, amberButton, violetButton, tealButton, cropButton]));

        // redButton is the only button here that gets the danger colours and emphasis.
        RoundedButton redButton = this.CreateRowButton(LazyStringTable.GetString403(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1724(), LazyStringTable.GetString1725()), context.StartRecording, false, null, true, false, ColorPalette.Red, LazyStringTable.GetString420());
        redButton.SetBaseColor(ThemeManager.DangerSubtleColor);
        redButton.SetIconTint(ThemeManager.DangerDarkColor);
        redButton.SetEmphasis(true);
        // No click action is passed here; ShowMenu is attached on the next line instead. The
        // expand and indigo buttons below are wired the same way.
        context.MenuButton = this.CreateRowButton(LazyStringTable.GetString404(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1726(), LazyStringTable.GetString1727()), null, false, null, true, false, ColorPalette.Green, LazyStringTable.GetString263());
        context.MenuButton.Click += context.ShowMenu;
        context.Row.Controls.Add(redButton);
        context.Row.Controls.Add(context.MenuButton);
        context.Row.Controls.Add(CreateSpacer());

        this.historyButton = this.CreateRowButton(LazyStringTable.GetString1027(), NumberFormatting.ResolveLocalizedText(LazyStringTable.GetString1660()), context.ApplyPresetSix, false, null, true, false, ColorPalette.ColorForName(LazyStringTable.GetString1660()), LazyStringTable.GetString268());
        historyButton.SetHoverColor(ThemeManager.HoverColor);
        RoundedButton languageHelperButton = this.CreateRowButton(LazyStringTable.GetString1276(), NumberFormatting.ResolveLocalizedText(LazyStringTable.GetString198()), context.ShowOcrLanguageHelper, false, null, true, false, ColorPalette.ColorForName(LazyStringTable.GetString198()), LazyStringTable.GetString1728());
        RoundedButton openButton = this.CreateRowButton(LazyStringTable.GetString1729(), NumberFormatting.ResolveLocalizedText(LazyStringTable.GetString1730()), context.OpenImage, false, null, true, false, ColorPalette.ColorForName(LazyStringTable.GetString1730()), LazyStringTable.GetString1731());
        this.pointerButton = this.CreateRowButton(LazyStringTable.GetString1732(), NumberFormatting.ResolveLocalizedText(LazyStringTable.GetString1652()), context.SelectPointerTool, false, null, false, false, ColorPalette.ColorForName(LazyStringTable.GetString1652()), LazyStringTable.GetString1640());
        pointerButton.SetHoverColor(ThemeManager.HoverColor);
        this.markButton = this.CreateRowButton(LazyStringTable.GetString1733(), NumberFormatting.ResolveLocalizedText(LazyStringTable.GetString1643()), context.SelectMarkTool, false, null, true, false, ColorPalette.ColorForName(LazyStringTable.GetString1643()), LazyStringTable.GetString1661());
        markButton.SetHoverColor(ThemeManager.HoverColor);

        foreach (var button in new[] { historyButton, languageHelperButton, openButton, pointerButton, markButton })
            context.Row.Controls.Add(button);

        controlGroups.Add((LocalizationHelper.SelectByDirection(LazyStringTable.GetString1734(), LazyStringTable.GetString18()), [historyButton, languageHelperButton, openButton, pointerButton, markButton]));

        this.expandButton = this.CreateRowButton(LazyStringTable.GetString384(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString385(), LazyStringTable.GetString386()), null, false, null, true, false, null, LazyStringTable.GetString1735());
        expandButton.Click += context.ShowOverflowMenu;
        context.Row.Controls.Add(expandButton);

        // flowOrder is the order in which ArrangeRow collapses buttons when space runs out:
        // openButton goes first, then languageHelperButton, and so on to the end of the list.
        flowOrder.Clear();
        lastButton = context.MenuButton;
        flowOrder.AddRange([openButton, languageHelperButton, historyButton, context.MenuButton, amberButton, violetButton, tealButton]);

        // ArrangeRow resizes this panel to the row's unused width. That pushes the redo, undo,
        // save and settings buttons added after it to the far end of the row.
        context.Filler = new Panel
        {
            Width = LogicalToDeviceUnits(24),
            Height = 1,
            Margin = Padding.Empty,
            BackColor = Color.Transparent
        };
        context.Row.Controls.Add(context.Filler);

        this.redoButton = this.CreateRowButton(LazyStringTable.GetString1736(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1737(), LazyStringTable.GetString1738()), context.Redo, false, null, true, false, null, LazyStringTable.GetString1739());
        this.undoButton = this.CreateRowButton(LazyStringTable.GetString1740(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString438(), LazyStringTable.GetString439()), context.Undo, false, null, true, false, null, LazyStringTable.GetString437());
        RoundedButton skyButton = this.CreateRowButton(LazyStringTable.GetString1741(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString199(), LazyStringTable.GetString200()), this.CommitEdits, false, null, true, false, ColorPalette.Sky, LazyStringTable.GetString1644());
        RoundedButton primaryButton = this.CreateRowButton(LazyStringTable.GetString1742(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString201(), LazyStringTable.GetString202()), this.SaveNow, false, null, true, false, null, LazyStringTable.GetString253());
        primaryButton.SetBaseColor(ThemeManager.InfoColor);
        primaryButton.SetTextColor(ThemeManager.OnPrimaryColor);
        primaryButton.SetIconTint(ThemeManager.OnSurfaceColor);
        primaryButton.SetBorderColor(ThemeManager.OnSurfaceColor);
        RoundedButton resetButton = this.CreateRowButton(LazyStringTable.GetString1743(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1744(), LazyStringTable.GetString1745()), context.SaveAs, false, null, true, false, null, null);
        // resetButton and indigoButton get fixed RGB accents through ApplyScaledStyle rather than
        // a palette colour.
        this.ApplyScaledStyle(resetButton, Color.FromArgb(13, 148, 136), 0);

        foreach (var button in new[] { redoButton, undoButton, skyButton, primaryButton, resetButton })
            context.Row.Controls.Add(button);

        RoundedButton indigoButton = this.CreateRowButton(LazyStringTable.GetString1279(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString374(), LazyStringTable.GetString375()), null, false, null, true, false, null, null);
        indigoButton.Click += context.ShowSettings;
        this.ApplyScaledStyle(indigoButton, Color.FromArgb(99, 102, 241), 0);
        context.Row.Controls.Add(indigoButton);

        controlGroups.Add((LocalizationHelper.SelectByDirection(LazyStringTable.GetString1746(), LazyStringTable.GetString202()), [redoButton, undoButton, skyButton, primaryButton, resetButton, indigoButton]));

        flowOrder.AddRange([skyButton, redoButton, undoButton, resetButton]);
        flowOrder.AddRange([markButton, pointerButton, redButton, cropButton]);
        // Entries for which context.IsNotInRow returns true are dropped, so ArrangeRow only ever
        // collapses the buttons that remain.
        flowOrder.RemoveAll(context.IsNotInRow);

        // Only with a custom theme that is neither compact nor icons-only, every Primary button
        // with text is widened to the widest such button. DefaultIfEmpty(0) keeps Max from
        // throwing when none match; the loop then changes nothing.
        if (ThemeManager.CustomTheme() != null && !ThemeManager.CustomTheme().CompactMode && !ThemeManager.CustomTheme().IconsOnly)
        {
            int widest = context.Row.Controls
                .OfType<RoundedButton>()
                .Where(button => button.Variant() == AccessLevel.Primary && !string.IsNullOrEmpty(button.Text))
                .Select(button => button.Width)
                .DefaultIfEmpty(0)
                .Max();
            foreach (var button in context.Row.Controls.OfType<RoundedButton>())
            {
                if (button.Variant() == AccessLevel.Primary && !string.IsNullOrEmpty(button.Text))
                    button.Width = widest;
            }
        }

        // The row already holds the logo and the buttons added above, so Max always has input. The
        // tallest control sets the row height.
        int rowHeight = context.Row.Controls.Cast<Control>().Max(control => control.Height);

        if (context.Logo != null)
        {
            // Without a custom theme the base is 44 logical units; with one it is ButtonSize + 10,
            // but never under 40. The base is then scaled and 8 units are added, and the result is
            // capped at rowHeight. At 96 DPI with both scales at 1: 44 becomes 44 + 8 = 52, so a
            // row 50 high gives a 50-pixel logo.
            int logoSize = Math.Min(rowHeight, (int)(LogicalToDeviceUnits(ThemeManager.CustomTheme() == null ? 44 : Math.Max(40, ThemeManager.CustomTheme().ButtonSize + 10)) * ThemeManager.ScaleFactor() * dpiScale) + LogicalToDeviceUnits(8));
            // The logo is square at logoSize unless bodyPanel's width less the row's right padding
            // is larger; in that case it takes that width at the same height.
            context.Logo.Size = new Size(Math.Max(logoSize, bodyPanel.Width - context.Row.Padding.Right), logoSize);
        }

        headerHeight = MeasureHeaderHeight();
        // The panel holds the controls, the group header strip and a 24-unit margin, or 22 units
        // with a custom theme. panelHeight keeps the result.
        contentPanel.Height = rowHeight + headerHeight + LogicalToDeviceUnits(ThemeManager.CustomTheme() == null ? 24 : 22);
        panelHeight = contentPanel.Height;

        foreach (Control control in context.Row.Controls)
        {
            // Centres each control in the space below the header. For example, with a 100-high
            // panel, an 18 header and a 46-high control, top is 18 + (100 − 18 − 46) / 2 = 36.
            // Max(0) keeps a control that is too tall at the header line.
            int top = headerHeight + Math.Max(0, (contentPanel.Height - headerHeight - control.Height) / 2);
            control.Margin = new Padding(control.Margin.Left, top, control.Margin.Right, 0);
        }

        if (ThemeManager.CustomTheme() != null)
        {
            // In compact or icons-only themes, resetButton, indigoButton and the logo are centred
            // on the line through primaryButton's text rather than on the row. This happens only
            // when primaryButton is a Primary button.
            if (ThemeManager.CustomTheme().CompactMode || ThemeManager.CustomTheme().IconsOnly)
            {
                if (primaryButton.Variant() == AccessLevel.Primary)
                {
                    using Graphics graphics = CreateScreenGraphics();
                    float center = primaryButton.Margin.Top + ButtonPainter.GetVerticalTextOffset(primaryButton, graphics);
                    foreach (var button in new[] { resetButton, indigoButton })
                    {
                        if (button != null)
                            button.Margin = new Padding(button.Margin.Left, Math.Max(0, (int)Math.Round((double)(center - button.Height / 2f))), button.Margin.Right, 0);
                    }

                    if (context.Logo != null)
                        context.Logo.Margin = new Padding(context.Logo.Margin.Left, Math.Max(0, (int)Math.Round((double)(center - context.Logo.Height / 2f))), context.Logo.Margin.Right, 0);
                }
            }
        }

        // Each button with text is appended to pageEntries with its text, badge and width. The
        // flag is true for the primary, reset and indigo buttons and for any button with a badge.
        // The button's own text also becomes its tooltip.
        foreach (Control control in context.Row.Controls)
        {
            if (control is RoundedButton button && !string.IsNullOrEmpty(button.Text))
            {
                pageEntries.Add((button, button.Text, button.BadgeText(), button.Width, button == primaryButton || button == resetButton || button == indigoButton || button.BadgeText() != null));
                tooltip.SetToolTip(button, button.Text);
            }
        }

        // Resizing the row reruns the arrangement, in addition to the form's layout passes.
        context.Row.Resize += context.ArrangeRowOnResize;

        // arrangeRowAction runs after every layout pass and once more when the form is first shown.
        arrangeRowAction = context.ArrangeRow;

        // Hotkey-bound buttons get the host's current hotkey display as tooltip text; the rest get
        // fixed strings.
        UpdateToolTip(blueButton, this.host.GetHotkeyDisplay(LazyStringTable.GetString294()));
        UpdateToolTip(this.cropButton, LazyStringTable.GetString1747());
        UpdateToolTip(tealButton, this.host.GetHotkeyDisplay(LazyStringTable.GetString319()));
        UpdateToolTip(violetButton, this.host.GetHotkeyDisplay(LazyStringTable.GetString296()));
        UpdateToolTip(amberButton, this.host.GetHotkeyDisplay(LazyStringTable.GetString320()));
        UpdateToolTip(redButton, this.host.GetHotkeyDisplay(LazyStringTable.GetString290()));
        UpdateToolTip(context.MenuButton, this.host.GetHotkeyDisplay(LazyStringTable.GetString289()));
        UpdateToolTip(this.pointerButton, LazyStringTable.GetString1748());
        UpdateToolTip(this.redoButton, LazyStringTable.GetString1749());
        UpdateToolTip(this.undoButton, LazyStringTable.GetString474());
        UpdateToolTip(skyButton, LazyStringTable.GetString1750());
        UpdateToolTip(primaryButton, LazyStringTable.GetString1751());
        UpdateToolTip(resetButton, LazyStringTable.GetString1752());
    }

    /// <summary>
    /// Draws a RoundedButton offscreen in three variants: Primary and Secondary with a badge, and
    /// None without one. It then draws a numbered BadgeShape on the same bitmap. Nothing is kept:
    /// each button, the bitmap and the Graphics are disposed when the method ends. It needs no form
    /// instance.
    /// </summary>
    public static void WarmUp()
    {
        using Bitmap image = new(220, 90);
        foreach ((AccessLevel buttonMode, string activeLabelText) in new[]
        {
                    (AccessLevel.Primary, LazyStringTable.GetString405()),
                    (AccessLevel.Secondary, LazyStringTable.GetString425()),
                    (AccessLevel.None, null)
                })
        {
            using RoundedButton testButton = new()
            {
                Text = LazyStringTable.GetString1753(),
            };
            testButton.SetBadgeText(activeLabelText);
            testButton.SetVariant(buttonMode);
            testButton.SetIconKey(LazyStringTable.GetString351());
            testButton.SetAccentColor(ColorPalette.DefaultBlue);
            testButton.Size = new Size(110, 80);
            // Every variant is drawn into the same 110×80 rectangle, so each one overwrites the
            // one before.
            testButton.DrawToBitmap(image, new Rectangle(0, 0, 110, 80));
        }

        using var g = Graphics.FromImage(image);
        // The badge sits at (150, 45), right of the button area and still inside the 220×90
        // bitmap.
        new BadgeShape { Number = 1, Center = new PointF(150f, 45f), Color = Color.Red }.Draw(g, null);
    }

    /// <summary>
    /// arrangeRowAction stays null until BuildButtonRow sets it, so the row is fitted here only if
    /// it was built before the form was shown. The redraw is then queued, not run immediately.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        Program.DebugLog?.Invoke(LazyStringTable.GetString1754());
        arrangeRowAction?.Invoke();
        QueueRefresh();
        Program.DebugLog?.Invoke(LazyStringTable.GetString1755());
    }

    /// <summary>
    /// Posts RedrawFrame to run later on the UI thread, after the current message finishes. Without
    /// a window handle BeginInvoke cannot post, so the call is skipped. Any exception it throws is
    /// ignored.
    /// </summary>
    private void QueueRefresh()
    {
        if (!IsHandleCreated)
        {
            return;
        }

        try
        {
            BeginInvoke(new Action(RedrawFrame));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Logs the affected control name and property, then re-fits the row after base layout so
    /// ArrangeRow sees the final client size.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
        Program.DebugLog?.Invoke(LazyStringTable.GetString1756() + e.AffectedControl?.Name + LazyStringTable.GetString1757() + e.AffectedProperty);
        base.OnLayout(e);
        arrangeRowAction?.Invoke();
    }

    /// <summary>
    /// Returns a fixed 16-unit transparent gap with no margin. BuildButtonRow gives it a top margin
    /// like every other row control.
    /// </summary>
    private Control CreateSpacer()
    {
        return new Panel
        {
            Width = LogicalToDeviceUnits(16),
            Height = 1,
            BackColor = Color.Transparent,
            Margin = Padding.Empty
        };
    }
    /// <summary>
    /// Returns the height of the group title strip: one line of a sample string at 8.25 pt ×
    /// SoftScale, measured without padding, plus 4 logical units. PaintGroups draws the titles at
    /// the same size but in bold.
    /// </summary>
    private int MeasureHeaderHeight()
    {
        using var g = CreateScreenGraphics();
        using var f = FontScaling.CreateFontForControl(this, 8.25f * ThemeManager.SoftScale(), FontStyle.Regular);
        Size size = TextRenderer.MeasureText(g, LazyStringTable.GetString1758(), f, Size.Empty, TextFormatFlags.NoPadding);
        return size.Height + LogicalToDeviceUnits(4);
    }

    /// <summary>
    /// Blends the surface colour with white, using weight 0.72 in light mode and 0.045 in dark
    /// mode.
    /// </summary>
    internal static Color BackgroundColor()
    {
        if (!ThemeManager.IsDarkMode())
        {
            return ThemeManager.Blend(ThemeManager.SurfaceColor, Color.White, 0.72f);
        }
        return ThemeManager.Blend(ThemeManager.SurfaceColor, Color.White, 0.045f);
    }

    /// <summary>
    /// Blends BackgroundColor with the text colour, using weight 0.1 in dark mode and 0.12 in light
    /// mode.
    /// </summary>
    internal static Color BorderColor()
    {
        return ThemeManager.Blend(BackgroundColor(), ThemeManager.TextColor, ThemeManager.IsDarkMode() ? 0.1f : 0.12f);
    }

    private void PaintGroups(Control panel, Graphics graphics)
    {
        GroupPaintContext context = new GroupPaintContext();
        context.Parent = panel;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        Rectangle bounds = context.Parent.ClientRectangle;

        // The angle of 90 degrees gives a top-to-bottom gradient from a primary-tinted surface to
        // the plain surface. Panels 2 pixels high or less get no background.
        if (bounds.Height > 2)
        {
            using var lb = new LinearGradientBrush(bounds, ThemeManager.Blend(ThemeManager.SurfaceColor, ThemeManager.PrimaryColor, ThemeManager.IsDarkMode() ? 0.07f : 0.05f), ThemeManager.SurfaceColor, 90f);
            graphics.FillRectangle(lb, bounds);
        }

        if (controlGroups.Count == 0) return;

        int horizontalPadding = LogicalToDeviceUnits(5);
        int verticalPadding = LogicalToDeviceUnits(4);

        using var f = FontScaling.CreateFontForControl(this, 8.25f * ThemeManager.SoftScale(), FontStyle.Bold);

        bool rightToLeft = LocalizationHelper.IsRightToLeft();
        // At 96 DPI the width is 15 / 10 = 1.5; at 192 DPI it is 3.0. It never drops below 1.2.
        float penWidth = Math.Max(1.2f, LogicalToDeviceUnits(15) / 10f);

        foreach (var group in controlGroups)
        {
            var title = group.Title;
            // Only visible items count, and a group with none is skipped entirely.
            var visibleItems = group.Items.Where(context.IsVisibleChild).ToArray();
            if (visibleItems.Length == 0) continue;

            // The frame is the union of the visible items, padded 5 units sideways and 4
            // vertically. Its top never rises above headerHeight, leaving the title strip clear.
            // Its bottom stays 2 pixels above the panel's bottom edge.
            var groupBounds = Rectangle.FromLTRB(
                visibleItems.Min(control => control.Left) - horizontalPadding,
                Math.Max(headerHeight, visibleItems.Min(control => control.Top) - verticalPadding),
                visibleItems.Max(control => control.Right) + horizontalPadding,
                Math.Min(bounds.Height - 2, visibleItems.Max(control => control.Bottom) + verticalPadding));

            Color groupColor = ColorForGroup(title!);

            using var path = GraphicsHelpers.CreateRoundedRectPath(groupBounds, LogicalToDeviceUnits(12));
            // The same rounded shape, moved 2 units down, is filled with translucent black before
            // the body. The body then covers all of it except a strip along the bottom.
            using (var shadow = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(groupBounds.X, groupBounds.Y + LogicalToDeviceUnits(2), groupBounds.Width, groupBounds.Height), LogicalToDeviceUnits(12)))
            using (var shadowBrush = new SolidBrush(Color.FromArgb(ThemeManager.IsDarkMode() ? 70 : 28, 0, 0, 0)))
                graphics.FillPath(shadowBrush, shadow);

            using (var gradient = new LinearGradientBrush(groupBounds, ThemeManager.Blend(BackgroundColor(), groupColor, ThemeManager.IsDarkMode() ? 0.13f : 0.09f), ThemeManager.Blend(BackgroundColor(), groupColor, ThemeManager.IsDarkMode() ? 0.04f : 0.03f), 90f))
                graphics.FillPath(gradient, path);

            using (var pen = new Pen(ThemeManager.Blend(BorderColor(), groupColor, ThemeManager.IsDarkMode() ? 0.55f : 0.45f), penWidth))
                graphics.DrawPath(pen, path);

            int dotSize = LogicalToDeviceUnits(7);
            int dotSpacing = LogicalToDeviceUnits(5);
            // The label gets the frame width less 12 units and the dot and spacing, or its
            // measured title width plus 2 if that is larger. A long title can therefore extend
            // past the frame.
            int labelWidth = Math.Max(groupBounds.Width - LogicalToDeviceUnits(12) - dotSize - dotSpacing, TextRenderer.MeasureText(graphics, title ?? string.Empty, f, Size.Empty, TextFormatFlags.NoPadding).Width + 2);
            // In right-to-left layouts the dot sits 8 units in from the frame's right edge instead
            // of the left. The label goes to the dot's left.
            int dotX = rightToLeft ? groupBounds.Right - LogicalToDeviceUnits(8) - dotSize : groupBounds.X + LogicalToDeviceUnits(8);

            using (var dot = new SolidBrush(groupColor))
                graphics.FillEllipse(dot, dotX, groupBounds.Y - headerHeight + ((headerHeight - dotSize) / 2f), dotSize, dotSize);

            Rectangle dotLabelBounds = new(rightToLeft ? dotX - dotSpacing - labelWidth : dotX + dotSize + dotSpacing, groupBounds.Y - headerHeight, labelWidth, headerHeight);
            // EndEllipsis cuts text that still does not fit, and NoPrefix draws '&' literally
            // instead of as a mnemonic.
            TextRenderer.DrawText(graphics, title ?? string.Empty, f, dotLabelBounds, ThemeManager.Blend(groupColor, ThemeManager.TextColor, ThemeManager.IsDarkMode() ? 0.25f : 0.35f), TextFormatFlags.NoPadding | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | (rightToLeft ? TextFormatFlags.Right | TextFormatFlags.RightToLeft : TextFormatFlags.Left));
        }
    }

    /// <summary>
    /// Concatenates header height, text direction, dark mode and the primary and surface colours.
    /// For each group it adds the title and, for every live item, its bounds, a visibility flag (v
    /// or h) and a parent flag (p if parented to the given control, x otherwise). Two calls return
    /// equal strings when none of these values changed. Null and disposed items are left out.
    /// </summary>
    private string BuildStateKey(Control parent)
    {
        System.Text.StringBuilder builder = new(256);
        builder.Append(headerHeight).Append(LocalizationHelper.IsRightToLeft()).Append(ThemeManager.IsDarkMode()).Append(ThemeManager.PrimaryColor.ToArgb()).Append(ThemeManager.SurfaceColor.ToArgb());

        foreach (var group in controlGroups)
        {
            var title = group.Title;
            var items = group.Items;
            builder.Append('|').Append(title);

            foreach (var item in items)
            {
                if (item != null && !item.IsDisposed)
                    builder.Append(';').Append(item.Left).Append(',').Append(item.Top).Append(',').Append(item.Width).Append(',').Append(item.Height).Append(item.Visible ? 'v' : 'h').Append(item.Parent == parent ? 'p' : 'x');
            }
        }

        return builder.ToString();
    }

    /// <summary>
    /// Compares the title against three direction-selected strings, each mapped to a fixed RGB
    /// colour. Any other title, including null, gets (168, 85, 247).
    /// </summary>
    private static Color ColorForGroup(string title)
    {
        if (title == LocalizationHelper.SelectByDirection(LazyStringTable.GetString1723(), LazyStringTable.GetString350())) return Color.FromArgb(59, 130, 246);
        if (title == LocalizationHelper.SelectByDirection(LazyStringTable.GetString1759(), LazyStringTable.GetString1760())) return Color.FromArgb(239, 68, 68);
        if (title == LocalizationHelper.SelectByDirection(LazyStringTable.GetString1746(), LazyStringTable.GetString202())) return Color.FromArgb(20, 184, 166);
        return Color.FromArgb(168, 85, 247);
    }

    private void ArrangeRow(FlowLayoutPanel panel, Control filler)
    {
        LayoutMetrics metrics = new LayoutMetrics();
        metrics.Owner = this;
        metrics.Root = filler;
        Size clientSize = panel.ClientSize;
        // Nothing happens before the panel has a width, while isRebuildingButtonRow is set, or before the expand
        // button exists.
        if (clientSize.Width <= 0 || isRebuildingButtonRow || expandButton == null)
        {
            return;
        }

        Program.DebugLog?.Invoke(LazyStringTable.GetString1761() + panel.ClientSize.Width);
        // The usable width is the client width less the panel padding and a 12-unit reserve.
        int available = panel.ClientSize.Width - panel.Padding.Horizontal - LogicalToDeviceUnits(12);

        // Width and margin are recorded the first time each control (other than the filler) has a
        // positive width. Collapsed controls have width 0, so they are never recorded with that
        // size, and every later run restores them from this cache.
        foreach (Control control in panel.Controls)
        {
            if (control != metrics.Root && !originalSizes.ContainsKey(control) && control.Width > 0)
            {
                originalSizes[control] = (control.Width, control.Margin);
            }
        }

        // The required width is the outer width of everything except the filler and the expand
        // button, plus 8 units.
        int required = panel.Controls
            .Cast<Control>()
            .Where(metrics.IsNotRootOrExpandButton)
            .Sum(control => metrics.GetOuterWidth(control)) + LogicalToDeviceUnits(8);

        metrics.Exclusions = new HashSet<Control>();
        if (required > available)
        {
            // Counting starts with the expand button's width included, since it will appear.
            // Buttons are then collapsed in flowOrder until the total fits. For example, with
            // available 600, required 700 and expand 40, the start is 740; dropping widths of 60
            // and 90 leaves 590, so two are collapsed. If flowOrder runs out, every listed button
            // stays collapsed.
            int remaining = required + metrics.GetOuterWidth(expandButton);
            foreach (RoundedButton button in flowOrder)
            {
                if (remaining <= available)
                    break;

                metrics.Exclusions.Add(button);
                remaining -= metrics.GetOuterWidth(button);
            }
        }

        panel.SuspendLayout();
        foreach (Control control in panel.Controls)
        {
            if (control != metrics.Root && originalSizes.TryGetValue(control, out (int Width, Padding Margin) size))
            {
                // The expand button shows only while something is collapsed; other controls show
                // unless excluded. A collapsed control keeps its top margin so its alignment
                // survives, and loses TabStop so keyboard focus skips it. Controls missing from
                // originalSizes are left untouched.
                bool visible = control == expandButton ? metrics.Exclusions.Count > 0 : !metrics.Exclusions.Contains(control);
                control.Width = visible ? size.Width : 0;
                control.Margin = visible ? size.Margin : new Padding(0, size.Margin.Top, 0, 0);
                control.TabStop = visible;
            }
        }

        // A new set is built each run, so hiddenControls always reflects the latest arrangement.
        hiddenControls = metrics.Exclusions;
        int usedWidth = panel.Controls.Cast<Control>().Where(metrics.IsCountedChild).Sum(control => metrics.GetOuterWidth(control));
        int totalWidth = usedWidth + panel.Padding.Horizontal;
        int freeWidth = panel.ClientSize.Width - totalWidth - LogicalToDeviceUnits(4);
        // The filler takes the width that remains after the counted controls, the padding and 4
        // units, with a floor of 8 units. For example, a 900-wide panel with 760 used and 20
        // padding leaves 900 − 780 − 4 = 116 at 96 DPI.
        metrics.Root.Width = Math.Max(freeWidth, LogicalToDeviceUnits(8));
        panel.ResumeLayout();
    }
}
