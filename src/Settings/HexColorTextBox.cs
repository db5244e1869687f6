/*
 * Shows a color as uppercase hex text and converts typed text to a color only on commit, when
 * Enter is pressed or the field is left. Commit parses the text with HexColor.TryParseHex and
 * rewrites it in canonical form, but raises ColorChanged only when the ARGB value differs from
 * committedColor; unparsable text reverts. Escape restores the text of committedColor without
 * committing. SetColor updates committedColor from outside but leaves the text alone while
 * focused, so an edit in progress survives.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Flyout;
using Resources;

namespace App.Settings;

// Hex input, normalized on commit.
internal sealed class HexColorTextBox : TextBox
{
    private Color committedColor; // last normalized color of the field

    public event Action<Color> ColorChanged;

    public void AddColorChanged(Action<Color> handler) => ColorChanged += handler;

    public HexColorTextBox(Color color) { committedColor = color; Text = HexColor.ToHexString(color); CharacterCasing = CharacterCasing.Upper; MaxLength = 7; BorderStyle = BorderStyle.FixedSingle; BackColor = ThemeManager.HoverColor; ForeColor = ThemeManager.TextColor; Font = FontScaling.CreateTrackedFont(10f, FontStyle.Regular); RightToLeft = RightToLeft.No; TextAlign = HorizontalAlignment.Center; AccessibleName = LocalizationHelper.SelectByDirection(LazyStringTable.ei(), LazyStringTable.eJ()); }

    public void SetColor(Color color) { committedColor = color; if (!Focused) Text = HexColor.ToHexString(color); }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            e.Handled = e.SuppressKeyPress = true;
            Commit();
            // ColorChanged handlers run inside Commit and may dispose this box, so the check keeps
            // focus from moving on from a disposed control.
            if (!IsDisposed) FindForm()?.SelectNextControl(this, true, true, true, true);
        }
        else if (e.KeyCode == Keys.Escape)
        {
            e.Handled = e.SuppressKeyPress = true;
            Text = HexColor.ToHexString(committedColor);
            SelectAll();
        }
        else base.OnKeyDown(e);
    }

    protected override void OnLeave(EventArgs e) { base.OnLeave(e); Commit(); }

    // Invalid or empty input reverts; a valid input change notifies once.
    private void Commit()
    {
        if (Disposing || IsDisposed) return;
        if (HexColor.TryParseHex(Text, out Color parsed))
        {
            Text = HexColor.ToHexString(parsed);
            if (parsed.ToArgb() != committedColor.ToArgb()) { committedColor = parsed; ColorChanged?.Invoke(parsed); }
        }
        else Text = HexColor.ToHexString(committedColor);
    }
}
