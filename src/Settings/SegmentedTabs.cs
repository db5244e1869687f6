/*
 * Lays out a row of pill-shaped segments, one per value/label pair, and tracks which value is
 * selected. Layout is rebuilt on every paint by EnsureSegments, and HitTest relies on the
 * rectangles from the last paint. Before the first paint, no point hits a segment. Mouse hover
 * only changes the fill, and a mouse-up on a different segment selects it and raises the selection
 * event. SetSelectedValue changes the selection silently.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace App.Settings;

internal sealed class SegmentedTabs : Control
{
    private float _uiScale = 1F;
    /// <summary>
    /// Order sets the visual order: the first item is leftmost, or rightmost in RTL.
    /// </summary>
    private readonly List<(string Value, string Label)> _items = [];
    private readonly List<RectangleF> _segments = [];
    private string _selectedValue;
    private int _hoverIndex = -1;
    private Color _accentColor = ThemeManager.PrimaryColor;
    private EventHandler? _selectionChanged;
    /// <summary>
    /// Set during paint when any label is wider than its segment.
    /// </summary>
    internal bool textClipped;

    public SegmentedTabs((string Value, string Label)[] items, string selectedValue)
    {
        _items.AddRange(items);
        _selectedValue = selectedValue;
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        BackColor = Color.Transparent;
        Cursor = Cursors.Hand;
        Font = FontScaling.CreateTrackedFont(9.5F, FontStyle.Regular);
    }

    public float GetScale() => _uiScale;

    public void SetScale(float value) => _uiScale = value;

    private int S(int logicalPixels) => LogicalToDeviceUnits((int)Math.Round(logicalPixels * GetScale()));

    public Color GetAccentColor() => _accentColor;

    public void SetAccentColor(Color value) => _accentColor = value;

    public void AddSelectionChanged(EventHandler value) => _selectionChanged += value;

    public void RemoveSelectionChanged(EventHandler value) => _selectionChanged -= value;

    public string GetSelectedValue() => _selectedValue;

    public void SetSelectedValue(string value)
    {
        _selectedValue = value;
        Invalidate();
    }

    private void EnsureSegments(Graphics graphics)
    {
        _segments.Clear();
        var gap = S(6);
        var pad = S(14);
        // Each segment's natural width is its label width plus S(14) of padding on both sides.
        var measured = _items.Select(i => TextRenderer.MeasureText(graphics, i.Label, Font).Width + 2F * pad).ToArray();
        // When the segments overflow, only the segment widths shrink and the gaps keep their size.
        // For example, natural widths of 68 and 88 with a 6px gap total 162; at Width 150 the
        // scale is (150 - 6) / 156 ≈ 0.923.
        var scale = measured.Sum() + gap * (measured.Length - 1) > Width
            ? (Width - gap * (measured.Length - 1)) / measured.Sum()
            : 1F;
        var rtl = RightToLeft == RightToLeft.Yes;
        // In RTL the cursor starts at the right edge and moves left, so the first item ends up
        // rightmost.
        float x = rtl ? Width : 0;
        foreach (var width in measured)
        {
            var segmentWidth = width * scale;
            if (rtl)
            {
                x -= segmentWidth;
                // The 1px inset at top and bottom keeps the border stroke inside the control.
                _segments.Add(new RectangleF(x, 1, segmentWidth, Height - 2));
                x -= gap;
            }
            else
            {
                _segments.Add(new RectangleF(x, 1, segmentWidth, Height - 2));
                x += segmentWidth + gap;
            }
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        var graphics = e.Graphics;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        EnsureSegments(graphics);
        textClipped = false;

        for (var i = 0; i < _items.Count; i++)
        {
            var rect = _segments[i];
            var selected = _items[i].Value == _selectedValue;
            // Compares the natural label width against the possibly scaled segment width, allowing
            // 2px of slack.
            if (TextRenderer.MeasureText(graphics, _items[i].Label, Font).Width > rect.Width - 2F)
            {
                textClipped = true;
            }

            // A radius of half the height gives fully rounded ends.
            using var path = GraphicsHelpers.CreateRoundedRectPath(rect, rect.Height / 2F);
            using (var fill = new SolidBrush(selected ? GetAccentColor() : i == _hoverIndex ? ThemeManager.PressedColor : ThemeManager.HoverColor))
            {
                graphics.FillPath(fill, path);
            }

            if (!selected)
            {
                using var border = new Pen(ThemeManager.BorderColor);
                graphics.DrawPath(border, path);
            }

            TextRenderer.DrawText(graphics, _items[i].Label, Font, Rectangle.Round(rect),
                selected ? Color.White : ThemeManager.TextColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    private int HitTest(Point point)
    {
        // Returns -1 for points in a gap or outside every segment.
        return _segments.FindIndex(rect => rect.Contains(point));
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        var index = HitTest(e.Location);
        if (index != _hoverIndex)
        {
            _hoverIndex = index;
            Invalidate();
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        _hoverIndex = -1;
        Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        var index = HitTest(e.Location);
        // Clicking the already selected segment does nothing and raises no event.
        if (index < 0 || _items[index].Value == _selectedValue)
        {
            return;
        }

        _selectedValue = _items[index].Value;
        Invalidate();
        // The field is updated before the event fires, so handlers read the new value through
        // GetSelectedValue.
        _selectionChanged?.Invoke(this, EventArgs.Empty);
    }
}
