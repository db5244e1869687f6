/*
 * Draws an on/off switch as a pill-shaped track with a round knob, aligned to the trailing edge of
 * the control: the right in LTR, the left in RTL. A click, Space or Enter flips the state through
 * SetChecked, which repaints and raises the change event only when the state actually changes.
 * Gaining or losing focus repaints so the focus ring appears or disappears.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Settings;

internal sealed class ToggleSwitch : Control
{
    private float _uiScale = 1F;
    private bool _value;
    private Color _accentColor = ThemeManager.PrimaryColor;
    private EventHandler? _valueChanged;

    public ToggleSwitch()
    {
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        BackColor = Color.Transparent;
        Cursor = Cursors.Hand;
        TabStop = true;
    }

    public float GetScale() => _uiScale;

    public void SetScale(float value) => _uiScale = value;

    private int S(int logicalPixels) => LogicalToDeviceUnits((int)Math.Round(logicalPixels * GetScale()));

    public bool GetChecked() => _value;

    public void SetChecked(bool value)
    {
        if (_value == value)
        {
            return;
        }

        _value = value;
        Invalidate();
        _valueChanged?.Invoke(this, EventArgs.Empty);
    }

    public Color GetOnColor() => _accentColor;

    public void SetOnColor(Color value) => _accentColor = value;

    public void AddCheckedChanged(EventHandler value) => _valueChanged += value;

    public void RemoveCheckedChanged(EventHandler value) => _valueChanged -= value;

    protected override void OnClick(EventArgs e)
    {
        base.OnClick(e);
        SetChecked(!GetChecked());
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        if (e.KeyCode is Keys.Space or Keys.Enter)
        {
            SetChecked(!GetChecked());
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        var graphics = e.Graphics;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;

        // Height is capped at S(24) and at 2px less than the control height. Width is then 2h -
        // h/4 in integer maths, e.g. h = 24 gives 48 - 6 = 42.
        var height = Math.Min(Height - 2, S(24));
        var width = height * 2 - height / 4;
        var rtl = RightToLeft == RightToLeft.Yes;
        // The 1px offset from the outer edge leaves room for the border stroke.
        var rect = new RectangleF(rtl ? 1 : Width - width - 1, (Height - height) / 2F, width, height);

        using (var path = GraphicsHelpers.CreateRoundedRectPath(rect, height / 2F))
        {
            using var track = new SolidBrush(_value ? GetOnColor() : ThemeManager.HoverColor);
            graphics.FillPath(track, path);
            if (!_value)
            {
                using var border = new Pen(ThemeManager.BorderColor, 1.5F);
                graphics.DrawPath(border, path);
            }
        }

        // Leaves S(3) between the knob and the track on every side.
        var knobSize = height - S(6);
        // XOR of state and direction: the knob goes to the right end when on in LTR or off in RTL,
        // and to the left end otherwise.
        var knobX = _value != rtl ? rect.Right - knobSize - S(3) : rect.X + S(3);
        using var knob = new SolidBrush(_value ? Color.White : ThemeManager.MutedTextColor);
        graphics.FillEllipse(knob, knobX, rect.Y + (height - knobSize) / 2F, knobSize, knobSize);

        if (Focused)
        {
            using var focus = new Pen(Color.FromArgb(120, ThemeManager.PrimaryColor), 2F);
            graphics.DrawPath(focus,
                GraphicsHelpers.CreateRoundedRectPath(RectangleF.Inflate(rect, 2, 2), height / 2F + 2));
        }
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        Invalidate();
    }

    protected override void OnLostFocus(EventArgs e)
    {
        base.OnLostFocus(e);
        Invalidate();
    }
}
