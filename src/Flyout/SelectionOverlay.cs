/*
 * Provides a modal-style picker over the given screen bounds. It shows a frozen screenshot of that
 * area and shades everything except the rectangle being dragged, which gets a blue outline. If the
 * screenshot fails, the dark form is shown 55% opaque instead. Releasing a left-button drag of at
 * least 16x16 stores the region in screen coordinates and ends with OK, while Escape ends with
 * Cancel. The static ScrollMode flag picks the hint text and its right-to-left layout.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Flyout;

public sealed class SelectionOverlay : Form
{
    public static bool ScrollMode;
    private readonly Rectangle screenBounds;
    private Point dragStart, dragEnd;
    private bool selecting;
    private Bitmap background;

    public Rectangle SelectedRegion { get; private set; }

    public SelectionOverlay(Rectangle bounds)
    {
        screenBounds = bounds;
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        Bounds = bounds;
        TopMost = true;
        ShowInTaskbar = false;
        KeyPreview = true;
        Cursor = Cursors.Cross;
        DoubleBuffered = true;
        BackColor = Color.FromArgb(28, 36, 48);
        // If the capture fails, the partial bitmap is dropped, and lowered opacity lets the live
        // screen show through the dark form.
        try
        {
            background = new Bitmap(bounds.Width, bounds.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using Graphics graphics = Graphics.FromImage(background);
            NativeWindowMethods.CopyScreenRegionIncludingLayered(graphics, bounds);
        }
        catch
        {
            if (background is not null)
            {
                background.Dispose();
                background = null;
            }
            Opacity = .55d;
        }
    }

    private Rectangle GetSelectionRectangle()
    {
        // Normalises the drag so either corner can be the start, then clips it to the client area.
        return Rectangle.Intersect(ClientRectangle, Rectangle.FromLTRB(Math.Min(dragStart.X, dragEnd.X), Math.Min(dragStart.Y, dragEnd.Y), Math.Max(dragStart.X, dragEnd.X), Math.Max(dragStart.Y, dragEnd.Y)));
    }

    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        BringToFront();
        // Activation gives the form keyboard focus, which lets Escape reach ProcessCmdKey.
        Activate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (background is not null)
            e.Graphics.DrawImage(background, ClientRectangle, new Rectangle(Point.Empty, background.Size), GraphicsUnit.Pixel);
        Rectangle selection = GetSelectionRectangle();
        using (var shade = new SolidBrush(Color.FromArgb(96, 0, 0, 0)))
        {
            var state = e.Graphics.Save();
            // Excluding the selection from the clip leaves it unshaded while the rest is dimmed.
            // Restoring the saved state stops the clip from affecting later drawing.
            if (selecting)
                e.Graphics.ExcludeClip(selection);
            e.Graphics.FillRectangle(shade, ClientRectangle);
            e.Graphics.Restore(state);
        }
        if (selecting && selection.Width > 0 && selection.Height > 0)
            using (var pen = new Pen(Color.DeepSkyBlue, 3f))
                e.Graphics.DrawRectangle(pen, selection);
        Rectangle hintBox = new Rectangle(12, 12, 330, 40);
        e.Graphics.FillRectangle(Brushes.Black, hintBox);
        TextRenderer.DrawText(e.Graphics, ScrollMode ? Resources.LazyStringTable.GetString26() : Resources.LazyStringTable.GetString25(), Font, hintBox, Color.White, 
            TextFormatFlags.HorizontalCenter | 
            TextFormatFlags.VerticalCenter | 
            (ScrollMode ? TextFormatFlags.RightToLeft : 0));
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (e.Button != MouseButtons.Left) return;
        dragStart = dragEnd = e.Location;
        selecting = true;
        // Capture keeps mouse events coming to the form even if the pointer leaves it during the
        // drag.
        Capture = true;
        Invalidate();
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        if (!selecting) return;
        dragEnd = e.Location;
        Invalidate();
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        if (!selecting || e.Button != MouseButtons.Left) return;
        dragEnd = e.Location;
        Rectangle selection = GetSelectionRectangle();
        selecting = false;
        Capture = false;
        Invalidate();
        // A selection under 16 pixels in either direction is ignored, and the overlay stays open.
        if (selection.Width < 16 || selection.Height < 16) return;
        // Adds the bounds origin to convert to screen coordinates. & -2 rounds width and height
        // down to even values, so 301 becomes 300.
        SelectedRegion = new Rectangle(screenBounds.X + selection.X, screenBounds.Y + selection.Y, selection.Width & -2, selection.Height & -2);
        // Setting DialogResult on a form shown modally closes it.
        DialogResult = DialogResult.OK;
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData != Keys.Escape) return base.ProcessCmdKey(ref msg, keyData);
        DialogResult = DialogResult.Cancel;
        return true;
    }

protected override void Dispose(bool disposing)
    {
        // Releases the screenshot bitmap only when disposing from code.
        if (disposing && background is not null)
        {
            background.Dispose();
            background = null;
        }
        base.Dispose(disposing);
    }
}
