/*
 * Provides a horizontal slider whose track leaves a fixed-width value readout on the trailing
 * side: on the right in LTR, on the left in RTL. Mouse drags map an x position to a value snapped
 * to the step, and arrow, Home and End keys move it. Every change passes through SetValue, which
 * clamps to the range and raises the change event only when the stored value actually changes.
 * Changing the minimum or maximum does not re-clamp the current value until the next SetValue
 * call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Resources;

namespace App.Settings;

internal sealed class Slider : Control
{
    private float _uiScale = 1F;
    private int _value;
    private int _maximum = 100;
    private int _minimum;
    private int _step = 1;
    /// <summary>
    /// Appended to the number in the readout; a null suffix is drawn as nothing.
    /// </summary>
    private string? _suffix = LazyStringTable.GetString0();
    /// <summary>
    /// True between mouse down and mouse up; movement only updates the value while this is true.
    /// </summary>
    private bool _dragging;
    private Color _accentColor = ThemeManager.PrimaryColor;
    private EventHandler? _valueChanged;

    public Slider()
    {
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        BackColor = Color.Transparent;
        Cursor = Cursors.Hand;
        TabStop = true;
        Font = FontScaling.CreateTrackedFont(9.5F, FontStyle.Bold);
    }

    public float GetScale() => _uiScale;

    public void SetScale(float value) => _uiScale = value;

    private int S(int logicalPixels) => LogicalToDeviceUnits((int)Math.Round(logicalPixels * GetScale()));

    public int GetMinimum() => _minimum;

    public void SetMinimum(int value) => _minimum = value;

    public int GetMaximum() => _maximum;

    public void SetMaximum(int value) => _maximum = value;

    public int GetStep() => _step;

    public void SetStep(int value) => _step = value;

    public string? GetValueSuffix() => _suffix;

    public void SetValueSuffix(string? value) => _suffix = value;

    public Color GetFillColor() => _accentColor;

    public void SetFillColor(Color value) => _accentColor = value;

    public void AddValueChanged(EventHandler value) => _valueChanged += value;

    public void RemoveValueChanged(EventHandler value) => _valueChanged -= value;

    public int GetValue() => _value;

    public void SetValue(int value)
    {
        var clamped = Math.Clamp(value, GetMinimum(), GetMaximum());
        if (clamped == _value)
        {
            return;
        }

        _value = clamped;
        Invalidate();
        _valueChanged?.Invoke(this, EventArgs.Empty);
    }

    private bool Rtl => RightToLeft == RightToLeft.Yes;
    private int ValueWidth => S(52);

    private RectangleF TrackBounds()
    {
        var knob = (float)S(16);
        // Half a knob of margin at each end lets the knob centre reach both ends without leaving
        // the bounds. For example, Width 300 at scale 1 in LTR gives left 8, right 300 - 52 - 8 =
        // 240 and a track width of 232.
        var leftMargin = (Rtl ? ValueWidth : 0) + knob / 2F;
        var rightMargin = Width - (Rtl ? 0 : ValueWidth) - knob / 2F;
        // The minimum width of 1 keeps the division in SetFromX from dividing by zero on a very
        // narrow control.
        return new RectangleF(leftMargin, Height / 2F - S(2), Math.Max(1F, rightMargin - leftMargin), S(4));
    }

    /// <summary>
    /// Returns 0 when the range is empty, instead of dividing by zero.
    /// </summary>
    private float Fraction => GetMaximum() != GetMinimum() ? (float)(_value - GetMinimum()) / (GetMaximum() - GetMinimum()) : 0F;

    protected override void OnPaint(PaintEventArgs e)
    {
        var graphics = e.Graphics;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;

        var track = TrackBounds();
        using (var trackPath = GraphicsHelpers.CreateRoundedRectPath(track, track.Height / 2F))
        using (var inactive = new SolidBrush(ThemeManager.BorderColor))
        {
            graphics.FillPath(inactive, trackPath);
        }

        // In RTL the minimum sits at the right end, so the thumb moves left as the value grows.
        var thumbX = Rtl ? track.Right - Fraction * track.Width : track.X + Fraction * track.Width;
        var activeRect = Rtl
            ? RectangleF.FromLTRB(thumbX, track.Y, track.Right, track.Bottom)
            : RectangleF.FromLTRB(track.X, track.Y, thumbX, track.Bottom);

        // At the minimum the filled part has zero width and is skipped.
        if (activeRect.Width > 0)
        {
            using var activePath = GraphicsHelpers.CreateRoundedRectPath(activeRect, track.Height / 2F);
            using var active = new SolidBrush(GetFillColor());
            graphics.FillPath(active, activePath);
        }

        var knob = (float)S(16);
        using (var thumb = new SolidBrush(Color.White))
        {
            graphics.FillEllipse(thumb, thumbX - knob / 2F, Height / 2F - knob / 2F, knob, knob);
        }
        using (var ring = new Pen(GetFillColor(), 2.5F))
        {
            graphics.DrawEllipse(ring, thumbX - knob / 2F, Height / 2F - knob / 2F, knob, knob);
        }

        var valueRect = new Rectangle(Rtl ? 0 : Width - ValueWidth, 0, ValueWidth, Height);
        TextRenderer.DrawText(graphics, _value + (GetValueSuffix() ?? ""), Font, valueRect, ThemeManager.TextColor,
            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
    }

    private void SetFromX(int x)
    {
        var track = TrackBounds();
        // Positions past either end clamp to 0 or 1. For example, x = 124 on a track at 8 with
        // width 232 gives 0.5.
        var fraction = Math.Clamp((x - track.X) / track.Width, 0F, 1F);
        if (Rtl)
        {
            fraction = 1F - fraction;
        }

        var raw = GetMinimum() + (int)Math.Round(fraction * (GetMaximum() - GetMinimum()));
        // Snaps relative to the minimum, then SetValue clamps. For example, with minimum 0 and
        // step 5, a raw value of 53 rounds 10.6 to 11, giving 55. With a maximum of 98, a raw
        // value of 98 snaps to 100 and is clamped back to 98.
        SetValue(GetMinimum() + (int)Math.Round((double)(raw - GetMinimum()) / GetStep()) * GetStep());
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Taking focus on click lets the arrow keys act on this slider straight away.
        Focus();
        _dragging = true;
        SetFromX(e.X);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (_dragging)
        {
            SetFromX(e.X);
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        _dragging = false;
    }

    protected override bool IsInputKey(Keys keyData)
    {
        // Without this, the arrow, Home and End keys would be used for focus navigation and never
        // reach OnKeyDown.
        return keyData is Keys.Right or Keys.Left or Keys.Home or Keys.End || base.IsInputKey(keyData);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        var step = e.KeyCode == Keys.Right ? 1 : e.KeyCode == Keys.Left ? -1 : 0;
        if (Rtl)
        {
            // Flipped so the arrows follow the visual direction, because the minimum is on the
            // right in RTL.
            step = -step;
        }

        if (step != 0)
        {
            SetValue(GetValue() + step * GetStep());
        }

        if (e.KeyCode == Keys.Home)
        {
            SetValue(GetMinimum());
        }

        if (e.KeyCode == Keys.End)
        {
            SetValue(GetMaximum());
        }
    }
}
