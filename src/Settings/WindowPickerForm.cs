using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace App.Settings
{
    /// <summary>
    /// A full-screen overlay over a frozen screenshot that highlights the window under the
    /// cursor; a left click picks it. Escape or a right click cancels.
    /// </summary>
    internal sealed class WindowPickerForm : Form
    {
        private readonly Rectangle screenBounds;
        private readonly Bitmap screenshot;
        private readonly List<(nint Handle, Rectangle Bounds, string Title)> windows;
        private readonly BlurBackdrop backdrop = new BlurBackdrop();
        private Rectangle hoverRect;
        private Rectangle selection;

        public WindowPickerForm(Rectangle bounds, Bitmap image)
        {
            screenBounds = bounds;
            screenshot = image;
            // The same window list as the region selector: top of the Z-order first, this
            // process's own windows left out.
            windows = RegionSelectorForm.EnumerateWindows(bounds);
            base.FormBorderStyle = FormBorderStyle.None;
            base.StartPosition = FormStartPosition.Manual;
            base.AutoScaleMode = AutoScaleMode.None;
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.KeyPreview = true;
            base.DoubleBuffered = true;
            base.Cursor = Cursors.Hand;
            base.Bounds = bounds;
        }

        /// <summary>
        /// The picked window cut from the screenshot and clipped to the screen, or null when
        /// none was picked. The caller owns the bitmap.
        /// </summary>
        public Bitmap GetSelectedBitmap()
        {
            Rectangle rectangle = Rectangle.Intersect(selection, screenBounds);
            if (rectangle.Width <= 0 || rectangle.Height <= 0)
            {
                return null;
            }

            rectangle.Offset(-screenBounds.X, -screenBounds.Y);
            return screenshot.Clone(rectangle, screenshot.PixelFormat);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            base.Bounds = screenBounds;
            Activate();
            UpdateHover(Cursor.Position);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            UpdateHover(Cursor.Position);
        }

        private void UpdateHover(Point point)
        {
            // The first window containing the point is the topmost one there.
            Rectangle bounds = Rectangle.Empty;
            foreach (var window in windows)
            {
                if (window.Bounds.Contains(point))
                {
                    bounds = window.Bounds;
                    break;
                }
            }

            if (bounds != hoverRect)
            {
                hoverRect = bounds;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right)
            {
                base.DialogResult = DialogResult.Cancel;
            }
            else if (e.Button == MouseButtons.Left && !hoverRect.IsEmpty)
            {
                selection = hoverRect;
                base.DialogResult = DialogResult.OK;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                base.DialogResult = DialogResult.Cancel;
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle local = new Rectangle(hoverRect.X - screenBounds.X, hoverRect.Y - screenBounds.Y, hoverRect.Width, hoverRect.Height);
            backdrop.DrawBackdrop(e.Graphics, screenshot, base.ClientSize, e.ClipRectangle, local);
            if (!hoverRect.IsEmpty)
            {
                using Pen pen = new Pen(Color.FromArgb(56, 189, 248), 3f);
                e.Graphics.DrawRectangle(pen, local.X + 1, local.Y + 1, Math.Max(1, local.Width - 3), Math.Max(1, local.Height - 3));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                backdrop.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
