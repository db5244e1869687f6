/*
 * Builds a modal-style info window that shows a product header, a version line, a list of actions
 * that have a hotkey bound, a release-notes line and two buttons. All of these are laid out in one
 * two-column table. The owning tray context supplies the icon, the hotkey text for each action and
 * the settings window that the second button opens. Theme colours and the text direction are read
 * once during construction, so the dialog keeps the look it was built with.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Flyout;
using Resources;

namespace App.Settings;

internal sealed class InfoDialog : Form
{
    /// <summary>
    /// Builds the whole UI here, so each new dialog reflects the owner's hotkeys at that moment.
    /// Layout must be complete before the final height is measured at the end.
    /// </summary>
    public InfoDialog(TrayApplicationContext owner)
    {
        var isDark = ThemeManager.IsDarkMode();
        var backColor = ThemeManager.ControlBackground;
        var foreColor = ThemeManager.TextColor;
        var mutedColor = ThemeManager.MutedTextColor;
        var borderColor = ThemeManager.BorderColor;

        Text = LazyStringTable.GetString134();
        Icon = owner.GetAppIcon();
        AutoScaleMode = AutoScaleMode.Dpi;
        Font = FontScaling.CreateTrackedFont(10f, FontStyle.Regular);
        BackColor = backColor;
        ForeColor = foreColor;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        ThemeManager.HookForm(this);
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        TopMost = true;
        var rtl = LocalizationHelper.IsRightToLeft();
        RightToLeft = rtl ? RightToLeft.Yes : RightToLeft.No;
        // WinForms mirrors the layout only when RightToLeft is Yes, so this takes effect just for
        // right-to-left cultures.
        RightToLeftLayout = LocalizationHelper.IsRightToLeft();
        // The padding is in raw pixels, but the width is DPI-scaled: at 150% scaling, 460 logical
        // units become 690 pixels.
        Padding = new Padding(22, 18, 22, 16);
        Width = LogicalToDeviceUnits(460);

        // Column 0 takes all width left over, while column 1 shrinks to its widest hotkey badge,
        // which keeps the badges flush to one edge.
        var root = new TableLayoutPanel
        {
            Dock = DockStyle.Fill,
            ColumnCount = 2,
            AutoSize = true,
            BackColor = backColor
        };
        root.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
        root.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

        // The heading reuses the same string as the window title, prefixed by a
        // direction-dependent part.
        var productName = new Label
        {
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1424(), LazyStringTable.GetString1425()) + LazyStringTable.GetString134(),
            Font = FontScaling.CreateTrackedFont(14f, FontStyle.Bold),
            ForeColor = foreColor,
            AutoSize = true,
            Margin = new Padding(0, 0, 0, 4)
        };

        var version = new Label
        {
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1426(), LazyStringTable.GetString1427()),
            ForeColor = mutedColor,
            AutoSize = true,
            Margin = new Padding(0, 0, 0, 10)
        };

        // Rows 0 and 1 are reserved for the header, which is why the action rows start at 2.
        AddWide(productName, 0, root);
        AddWide(version, 1, root);

        // Array order is display order. Each tuple pairs a lookup key for the owner's hotkey with
        // a label and a swatch colour. Two entries share Color5.
        var shortcuts = new (string Key, string Label, Color Color)[]
        {
            (LazyStringTable.GetString294(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString352(), LazyStringTable.GetString353()), ActionColors.Color1),
            (LazyStringTable.GetString319(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString355(), LazyStringTable.GetString319()), ActionColors.Color2),
            (LazyStringTable.GetString320(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString357(), LazyStringTable.GetString320()), ActionColors.Color3),
            (LazyStringTable.GetString296(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString359(), LazyStringTable.GetString1350()), ActionColors.Color4),
            (LazyStringTable.GetString290(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1428(), LazyStringTable.GetString1429()), ActionColors.Color5),
            (LazyStringTable.GetString6(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString462(), LazyStringTable.GetString463()), ActionColors.Color5),
            (LazyStringTable.GetString289(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1430(), LazyStringTable.GetString1431()), ActionColors.Color6),
            (LazyStringTable.GetString298(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1248(), LazyStringTable.GetString1249()), ActionColors.Color7)
        };

        // The row counter advances only for entries that are actually shown, so skipped actions
        // leave no gaps. For example, if 3 of the 8 are skipped, rows 2–6 hold actions and the
        // release notes land on row 7.
        var row = 2;
        foreach (var (key, label, color) in shortcuts)
        {
            // Reserved keys are never listed, even if the owner reports a hotkey for them.
            if (Array.IndexOf(AppDefaults.ReservedKeys, key) >= 0)
                continue;

            var hotkey = owner.GetHotkeyText(key);
            // An empty hotkey text means nothing is bound, so the action is left out rather than
            // shown with a blank badge.
            if (hotkey.Length == 0)
                continue;

            var swatch = new Panel
            {
                Width = LogicalToDeviceUnits(10),
                Height = LogicalToDeviceUnits(10),
                BackColor = color,
                Margin = new Padding(0, 9, 8, 0)
            };
            var actionLabel = new Label
            {
                Text = label,
                ForeColor = foreColor,
                AutoSize = true,
                Margin = new Padding(0, 5, 0, 5)
            };
            // The swatch and label are wrapped in one non-wrapping flow panel so they stay on one
            // line inside the single cell of column 0.
            var labelRow = new FlowLayoutPanel
            {
                AutoSize = true,
                WrapContents = false,
                BackColor = backColor,
                Margin = Padding.Empty
            };
            labelRow.Controls.Add(swatch);
            labelRow.Controls.Add(actionLabel);
            root.Controls.Add(labelRow, 0, row);

            // The badge forces left-to-right so that a key combination keeps its order inside a
            // mirrored layout. Its fill is a fixed colour per theme rather than a ThemeManager
            // value.
            root.Controls.Add(new Label
            {
                Text = hotkey.Replace(LazyStringTable.GetString401(), LazyStringTable.GetString402()),
                Font = FontScaling.CreateNamedFont(LazyStringTable.GetString409(), 9.5f, FontStyle.Bold),
                ForeColor = foreColor,
                AutoSize = true,
                BackColor = isDark ? Color.FromArgb(38, 45, 59) : Color.FromArgb(241, 245, 249),
                Padding = new Padding(6, 2, 6, 2),
                Margin = new Padding(0, 4, 0, 4),
                RightToLeft = RightToLeft.No
            }, 1, row);
            row++;
        }

        var releaseNotes = new Label
        {
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1432(), LazyStringTable.GetString1433()),
            ForeColor = mutedColor,
            AutoSize = true,
            Margin = new Padding(0, 12, 0, 12)
        };
        // The post-increment places the notes on the current row and leaves the next row for the
        // buttons.
        AddWide(releaseNotes, row++, root);

        var buttonRow = new FlowLayoutPanel
        {
            AutoSize = true,
            WrapContents = false,
            BackColor = backColor,
            Margin = Padding.Empty
        };

        // DialogResult OK closes the dialog when it is shown modally. Together with AcceptButton
        // below, pressing Enter triggers this button.
        var updatesButton = new Button
        {
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1434(), LazyStringTable.GetString507()),
            AutoSize = true,
            FlatStyle = FlatStyle.Flat,
            BackColor = ThemeManager.PrimaryColor,
            ForeColor = Color.White,
            Padding = new Padding(14, 4, 14, 4),
            Margin = new Padding(0, 0, 8, 0),
            Cursor = Cursors.Hand,
            DialogResult = DialogResult.OK
        };
        updatesButton.FlatAppearance.BorderSize = 0;
        // The tray shows this dialog modeless, where a DialogResult alone closes nothing.
        updatesButton.Click += (_, _) => Close();

        // This button has no DialogResult, so only its Click handler closes the dialog.
        var closeButton = new Button
        {
            Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1435(), LazyStringTable.GetString1436()),
            AutoSize = true,
            FlatStyle = FlatStyle.Flat,
            BackColor = ThemeManager.HoverColor,
            ForeColor = foreColor,
            Padding = new Padding(10, 4, 10, 4),
            Cursor = Cursors.Hand
        };
        closeButton.FlatAppearance.BorderColor = borderColor;
        // The dialog is closed first and only then does the owner open settings, passing a string
        // key and no second argument.
        closeButton.Click += (_, _) =>
        {
            Close();
            owner.ShowSettings(LazyStringTable.GetString992(), null);
        };

        buttonRow.Controls.Add(updatesButton);
        buttonRow.Controls.Add(closeButton);
        AddWide(buttonRow, row, root);

        AcceptButton = updatesButton;
        Controls.Add(root);

        // The width set earlier is kept; only the height is fitted. The table is measured at the
        // client width minus 44 horizontal padding, then 34 vertical padding is added. For
        // example, a 444-wide client measures the table at 400, and a 380 preferred height yields
        // a client height of 414.
        ClientSize = new Size(ClientSize.Width, root.GetPreferredSize(new Size(ClientSize.Width - Padding.Horizontal, 0)).Height + Padding.Vertical);
        ThemeManager.BindFormSizing(this, root);
    }

    /// <summary>
    /// The licence entry of the About page, the logo menu and the editor: shows the activation
    /// dialog, or activates at once when a valid licence is stored.
    /// </summary>
    public static void OpenOrActivate(Form owner)
    {
        LicenseManager2.PromptActivation();
    }

    /// <summary>
    /// The control is placed in column 0 and spans both columns, so one control fills the row.
    /// Callers must pass a row no other control occupies.
    /// </summary>
    private static void AddWide(Control control, int row, TableLayoutPanel table)
    {
        table.Controls.Add(control, 0, row);
        table.SetColumnSpan(control, 2);
    }
}
