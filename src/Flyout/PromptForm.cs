/*
 * Shows a small top-most dialog that asks for a whole number between a minimum and a maximum, with
 * a range hint and OK and Cancel buttons. The constructor stores the starting value, then builds
 * the controls in logical units that are scaled to the display's DPI, and it mirrors the button
 * positions for right-to-left layouts. When the dialog closes with OK, the spinner's value
 * replaces the stored one. Any other close keeps the starting value, which GetTimeout then
 * returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Settings;
using Resources;

namespace App.Flyout;

/// <summary>Numeric input dialog bounded by a minimum and a maximum.</summary>
internal sealed class PromptForm : Form
{
    private readonly NumericSpinner _fields;
    /// <summary>
    /// Holds the caller's starting value until an OK close overwrites it.
    /// </summary>
    private int _timeout;

    public int GetTimeout() => _timeout;
    private void SetTimeout(int v) => _timeout = v;

    public PromptForm(string title, int minimum, int maximum, int value)
    {
        // Seeding here means GetTimeout returns the original value when the dialog is cancelled or
        // closed another way.
        SetTimeout(value);
        Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString292(), LazyStringTable.GetString293()) + title;
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        StartPosition = FormStartPosition.Manual;
        ShowInTaskbar = false;
        TopMost = true;
        MaximizeBox = MinimizeBox = false;
        AutoScaleMode = AutoScaleMode.Dpi;
        Font = FontScaling.CreateTrackedFont(10f, FontStyle.Regular);
        BackColor = ThemeManager.ControlBackground;
        RightToLeft = LocalizationHelper.IsRightToLeft() ? RightToLeft.Yes : RightToLeft.No;
        ClientSize = new Size(Scale(270), Scale(118));

        _fields = new NumericSpinner(minimum, maximum, value, LazyStringTable.GetString0())
        {
            Bounds = new Rectangle(Scale(14), Scale(14), Scale(242), Scale(34)),
            BackColor = ThemeManager.ControlBackground,
        };
        _fields.ApplyAccessibleName(title);

        var hint = new Label
        {
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString294(), LazyStringTable.GetString295()) + minimum + LocalizationHelper.SelectByDirection(LazyStringTable.GetString296(), LazyStringTable.GetString297()) + maximum,
            Bounds = new Rectangle(Scale(14), Scale(50), Scale(242), Scale(20)),
            ForeColor = ThemeManager.MutedTextColor,
            TextAlign = ContentAlignment.MiddleCenter,
            Font = FontScaling.CreateTrackedFont(8.5f, FontStyle.Regular),
        };

        // In right-to-left mode OK moves to x=14 and Cancel to x=116, which swaps the
        // left-to-right positions of 160 and 58.
        var ok = new Button { Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString298(), LazyStringTable.GetString299()), Bounds = new Rectangle(LocalizationHelper.IsRightToLeft() ? Scale(14) : Scale(160), Scale(76), Scale(96), Scale(32)), DialogResult = DialogResult.OK };
        var cancel = new Button { Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString300(), LazyStringTable.GetString301()), Bounds = new Rectangle(LocalizationHelper.IsRightToLeft() ? Scale(116) : Scale(58), Scale(76), Scale(96), Scale(32)), DialogResult = DialogResult.Cancel };
        foreach (var b in new[] { ok, cancel }) { b.FlatStyle = FlatStyle.Flat; b.ForeColor = ThemeManager.TextColor; b.BackColor = ThemeManager.SurfaceAltColor; }
        AcceptButton = ok; CancelButton = cancel;

        Controls.AddRange(new Control[] { _fields, hint, ok, cancel });
        FormClosing += OnClosing;
    }

    internal NumericSpinner GetInputBox() => _fields;

    /// <summary>
    /// Converts logical pixels to device pixels for this form, so 14 becomes 21 at 150% scaling.
    /// </summary>
    private int Scale(int v) => LogicalToDeviceUnits(v);

    protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ThemeManager.HookForm(this); ModeRouter.RouteHandle(Handle); }
    /// <summary>
    /// Selecting all of the text once the dialog is shown lets typing replace the whole value.
    /// </summary>
    protected override void OnShown(EventArgs e) { base.OnShown(e); _fields.ValueBox().Focus(); _fields.ValueBox().SelectAll(); }

    private void OnClosing(object? sender, FormClosingEventArgs e)
    {
        // Cancel and other closes skip the commit, so the stored value stays unchanged.
        if (DialogResult != DialogResult.OK) return;
        // The spinner's input is committed before Value is read into the stored timeout.
        _fields.CommitValue();
        SetTimeout(_fields.Value());
    }
}
