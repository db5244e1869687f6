using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using App.Flyout;
using Resources;

// Manual hex-color entry with a live swatch preview.
namespace App.Settings;

internal sealed class ColorEditDialog : Form
{
    private readonly TextBox hexBox;
    private readonly Panel swatch;
    private Color selectedColor;

    public Color GetSelectedColor()
    {
        return selectedColor;
    }

    private void SetSelectedColor(Color color)
    {
        selectedColor = color;
    }

    public ColorEditDialog(Color color)
    {
        SetSelectedColor(color);
        Text = LocalizationHelper.SelectByDirection(LazyStringTable.ei(), LazyStringTable.eJ());
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        StartPosition = FormStartPosition.Manual;
        ShowInTaskbar = false;
        TopMost = true;
        MaximizeBox = (MinimizeBox = false);
        AutoScaleMode = AutoScaleMode.Dpi;
        Font = FontScaling.CreateTrackedFont(10f, FontStyle.Regular);
        BackColor = ThemeManager.ControlBackground;
        RightToLeft = (LocalizationHelper.IsRightToLeft() ? RightToLeft.Yes : RightToLeft.No);
        base.ClientSize = new Size(ToDevice(270), ToDevice(104));
        swatch = new Panel
        {
            Bounds = new Rectangle(ToDevice(14), ToDevice(14), ToDevice(32), ToDevice(32)),
            BackColor = color,
            BorderStyle = BorderStyle.FixedSingle
        };
        hexBox = new TextBox
        {
            Bounds = new Rectangle(ToDevice(56), ToDevice(16), ToDevice(198), ToDevice(28)),
            Text = HexColor.ToHexString(color),
            CharacterCasing = CharacterCasing.Upper,
            MaxLength = 7,
            BackColor = ThemeManager.SurfaceAltColor,
            ForeColor = ThemeManager.TextColor,
            BorderStyle = BorderStyle.FixedSingle,
            RightToLeft = RightToLeft.No
        };
        hexBox.TextChanged += OnHexTextChanged;
        Button okButton = new Button
        {
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.eT(), LazyStringTable.et()),
            Bounds = new Rectangle(LocalizationHelper.IsRightToLeft() ? ToDevice(14) : ToDevice(160), ToDevice(58), ToDevice(96), ToDevice(34)),
            DialogResult = DialogResult.OK
        };
        Button cancelButton = new Button
        {
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.eU(), LazyStringTable.eu()),
            Bounds = new Rectangle(LocalizationHelper.IsRightToLeft() ? ToDevice(116) : ToDevice(58), ToDevice(58), ToDevice(96), ToDevice(34)),
            DialogResult = DialogResult.Cancel
        };
        Button[] buttons = new Button[] { okButton, cancelButton };
        foreach (Button button in buttons)
        {
            button.FlatStyle = FlatStyle.Flat;
            button.ForeColor = ThemeManager.TextColor;
            button.BackColor = ThemeManager.SurfaceAltColor;
        }
        AcceptButton = okButton;
        CancelButton = cancelButton;
        Controls.AddRange(new Control[] { swatch, hexBox, okButton, cancelButton });
        FormClosing += OnDialogClosing;
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        ThemeManager.HookForm(this);
        ModeRouter.RouteHandle(base.Handle);
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        hexBox.Focus();
        hexBox.SelectAll();
    }

    private int ToDevice(int logicalValue)
    {
        return LogicalToDeviceUnits(logicalValue);
    }

    private void OnHexTextChanged(object sender, EventArgs e)
    {
        Color color;
        if (HexColor.TryParseHex(hexBox.Text, out color))
        {
            swatch.BackColor = color;
        }
    }

    private void OnDialogClosing(object sender, FormClosingEventArgs e)
    {
        if (DialogResult != DialogResult.OK)
        {
            return;
        }
        Color color;
        if (!HexColor.TryParseHex(hexBox.Text, out color))
        {
            e.Cancel = true;
            hexBox.Focus();
            hexBox.SelectAll();
            SystemSounds.Beep.Play();
            return;
        }
        SetSelectedColor(color);
    }
}
