using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace App.Settings;

/// <summary>
/// A borderless, top-most window that shows what its paint handlers draw and lets the screen show
/// through everywhere else. It never takes focus or clicks.
/// </summary>
internal sealed class OverlayForm : Form
{
    // Pixels the handlers leave transparent come out in this colour, which the window shows as
    // see-through.
    private static readonly Color KeyColor = Color.FromArgb(255, 1, 254);
    private Action<Graphics, Rectangle> paintHandlers;
    private Bitmap buffer;

    public OverlayForm()
    {
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        AutoScaleMode = AutoScaleMode.None;
        ShowInTaskbar = false;
        TopMost = true;
        BackColor = KeyColor;
        TransparencyKey = KeyColor;
        SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            // WS_EX_NOACTIVATE | WS_EX_TRANSPARENT | WS_EX_TOOLWINDOW, as for BackdropForm.
            createParams.ExStyle |= 134217760 | 128;
            return createParams;
        }
    }

    protected override bool ShowWithoutActivation => true;

    /// <summary>Adds a handler that paints the clip rectangle (client coordinates).</summary>
    public void AddPaintHandler(Action<Graphics, Rectangle> handler) => paintHandlers += handler;

    public void InvalidateAll() => Invalidate();

    /// <summary>
    /// The handlers draw into a transparent buffer (they may copy pixels, alpha included), which
    /// is then laid over the key colour.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        Rectangle clip = Rectangle.Intersect(e.ClipRectangle, ClientRectangle);
        if (paintHandlers == null || clip.IsEmpty)
        {
            return;
        }
        if (buffer == null || buffer.Size != ClientSize)
        {
            buffer?.Dispose();
            buffer = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height), PixelFormat.Format32bppPArgb);
        }
        using (Graphics graphics = Graphics.FromImage(buffer))
        {
            graphics.SetClip(clip);
            graphics.Clear(Color.Transparent);
            paintHandlers(graphics, clip);
        }
        e.Graphics.DrawImage(buffer, clip, clip, GraphicsUnit.Pixel);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            buffer?.Dispose();
            buffer = null;
        }
        base.Dispose(disposing);
    }
}
