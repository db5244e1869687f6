using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using App.Flyout;

namespace App.Settings;

/// <summary>
/// The recording toolbar: a small top-most bar over the top of the recorded area with the elapsed
/// time and buttons to pause or resume, to turn drawing on or off (foreground sessions) and to
/// stop. It never takes focus and is kept out of the recording.
/// </summary>
internal sealed class OverlayForm2 : Form
{
    private enum BarButton { Pause, Draw, Stop }

    private readonly ScreenRecorder recorder;
    private readonly List<(BarButton Kind, Rectangle Bounds)> buttons = new();
    private Rectangle timeBounds;
    private int hovered = -1;
    private bool hoverSuspended;

    public OverlayForm2(ScreenRecorder recorder)
    {
        this.recorder = recorder;
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        ShowInTaskbar = false;
        TopMost = true;
        BackColor = Color.FromArgb(32, 36, 44);
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        UpdateLayout();
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            // WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW: clicks work without taking the focus from the
            // recorded program, and no taskbar button.
            createParams.ExStyle |= 134217728 | 128;
            return createParams;
        }
    }

    protected override bool ShowWithoutActivation => true;

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        // Kept out of screen capture unless the fallback mode is on.
        ModeRouter.RouteHandle(Handle);
    }

    /// <summary>
    /// Lays the buttons out (the drawing button only for a foreground session, which has the
    /// annotation overlay) and centres the bar at the top of the recorded area, or of the screen
    /// for a session without one.
    /// </summary>
    public void UpdateLayout()
    {
        int size = LogicalToDeviceUnits(32);
        int gap = LogicalToDeviceUnits(4);
        timeBounds = new Rectangle(gap, gap, LogicalToDeviceUnits(96), size);
        buttons.Clear();
        int x = timeBounds.Right + gap;
        foreach (var kind in new[] { BarButton.Pause, BarButton.Draw, BarButton.Stop })
        {
            if (kind == BarButton.Draw && recorder.IsInBackground)
            {
                continue;
            }
            buttons.Add((kind, new Rectangle(x, gap, size, size)));
            x += size + gap;
        }
        hovered = -1;
        var area = recorder.CaptureRect.IsEmpty ? Screen.PrimaryScreen.Bounds : recorder.CaptureRect;
        Bounds = new Rectangle(area.X + (area.Width - x) / 2, area.Y + LogicalToDeviceUnits(8), x, size + 2 * gap);
        Invalidate();
    }

    public void Redraw() => Invalidate();

    public void HideOverlay() => Hide();

    public void ShowOverlay()
    {
        Show();
        TopmostHelper.RaiseTopmost(this);
    }

    /// <summary>While the user draws, the bar does not light up under the pointer.</summary>
    public void SetHoverSuspended(bool suspended)
    {
        hoverSuspended = suspended;
        if (suspended && hovered >= 0)
        {
            hovered = -1;
            Invalidate();
        }
    }

    /// <summary>
    /// Draws the bar into a capture of the screen area 'area', where it sits (it is not in the
    /// captured pixels itself).
    /// </summary>
    public void DrawForm(Graphics graphics, Rectangle area)
    {
        if (!Visible)
        {
            return;
        }
        var state = graphics.Save();
        graphics.TranslateTransform(Left - area.X, Top - area.Y);
        PaintBar(graphics);
        graphics.Restore(state);
    }

    protected override void OnPaint(PaintEventArgs e) => PaintBar(e.Graphics);

    private void PaintBar(Graphics graphics)
    {
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        using (var background = new SolidBrush(BackColor))
        {
            graphics.FillRectangle(background, 0, 0, Width, Height);
        }
        bool paused = recorder.IsSessionPaused;
        // A red dot while recording, grey while paused, then the elapsed time.
        int dot = timeBounds.Height / 3;
        using (var brush = new SolidBrush(paused ? Color.Gray : Color.FromArgb(230, 57, 70)))
        {
            graphics.FillEllipse(brush, timeBounds.X + dot / 2, timeBounds.Y + dot, dot, dot);
        }
        using (var font = FontScaling.CreateFontForControl(this, 10f, FontStyle.Bold))
        {
            var text = new Rectangle(timeBounds.X + 2 * dot, timeBounds.Y, timeBounds.Width - 2 * dot, timeBounds.Height);
            TextRenderer.DrawText(graphics, ScreenRecorder.FormatElapsed(recorder.ElapsedTime), font, text, Color.White, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
        }
        for (int index = 0; index < buttons.Count; index++)
        {
            var (kind, bounds) = buttons[index];
            bool on = kind == BarButton.Draw && (recorder.Overlay?.IsActive() ?? false);
            if (on || index == hovered)
            {
                using var highlight = new SolidBrush(on ? Color.FromArgb(70, 110, 200) : Color.FromArgb(64, 70, 82));
                graphics.FillRectangle(highlight, bounds);
            }
            DrawGlyph(graphics, kind, paused, Rectangle.Inflate(bounds, -bounds.Width / 4, -bounds.Height / 4));
        }
    }

    private static void DrawGlyph(Graphics graphics, BarButton kind, bool paused, Rectangle glyph)
    {
        using var brush = new SolidBrush(Color.White);
        switch (kind)
        {
            case BarButton.Pause when paused:
                // Resume: a play triangle.
                graphics.FillPolygon(brush, new[] { new Point(glyph.Left, glyph.Top), new Point(glyph.Right, glyph.Top + glyph.Height / 2), new Point(glyph.Left, glyph.Bottom) });
                break;
            case BarButton.Pause:
                graphics.FillRectangle(brush, glyph.X, glyph.Y, glyph.Width / 3, glyph.Height);
                graphics.FillRectangle(brush, glyph.Right - glyph.Width / 3, glyph.Y, glyph.Width / 3, glyph.Height);
                break;
            case BarButton.Draw:
                // A pen: a slanted stroke with a dot at its tip.
                using (var pen = new Pen(Color.White, Math.Max(2f, glyph.Width / 5f)) { StartCap = LineCap.Round, EndCap = LineCap.Triangle })
                {
                    graphics.DrawLine(pen, glyph.Right, glyph.Top, glyph.Left + glyph.Width / 5, glyph.Bottom - glyph.Height / 5);
                }
                break;
            case BarButton.Stop:
                using (var red = new SolidBrush(Color.FromArgb(230, 57, 70)))
                {
                    graphics.FillRectangle(red, glyph);
                }
                break;
        }
    }

    private int HitTest(Point point) => buttons.FindIndex(button => button.Bounds.Contains(point));

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        int index = hoverSuspended ? -1 : HitTest(e.Location);
        if (index != hovered)
        {
            hovered = index;
            Invalidate();
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        if (hovered >= 0)
        {
            hovered = -1;
            Invalidate();
        }
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        int index = e.Button == MouseButtons.Left ? HitTest(e.Location) : -1;
        if (index < 0)
        {
            return;
        }
        switch (buttons[index].Kind)
        {
            case BarButton.Pause:
                recorder.TogglePause();
                break;
            case BarButton.Draw:
                recorder.Overlay?.ToggleDrawing();
                break;
            case BarButton.Stop:
                // The tray's stop: the recorder finishes and the status tick ends the session.
                recorder.StopRecording();
                break;
        }
    }
}
