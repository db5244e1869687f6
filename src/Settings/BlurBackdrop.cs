using System;
using System.Drawing;
using App.Flyout;

namespace App.Settings
{
    /// <summary>
    /// Paints the frozen screen behind a selection overlay: blurred and shaded outside the
    /// highlighted region, sharp inside it. The blurred copy and a 32-bit sharp copy are made
    /// once per screenshot (libgdiplus drops a screen-sized 24-bit draw into a double-buffered
    /// window, and the rest of that paint with it).
    /// </summary>
    internal sealed class BlurBackdrop : IDisposable
    {
        private Bitmap source;
        private Bitmap sharp;
        private Bitmap blurred;

        /// <summary>
        /// Paints the part of the client area inside clip and returns that part. highlight is in
        /// client coordinates, which are the screenshot's.
        /// </summary>
        public Rectangle DrawBackdrop(Graphics graphics, Bitmap screenshot, Size clientSize, Rectangle clip, Rectangle highlight)
        {
            if (blurred == null || source != screenshot)
            {
                Dispose();
                blurred = BlurEffect.SoftenBitmap(screenshot, 6);
                sharp = new Bitmap(screenshot);
                source = screenshot;
            }

            Rectangle area = Rectangle.Intersect(clip, new Rectangle(Point.Empty, clientSize));
            graphics.DrawImage(blurred, area, area, GraphicsUnit.Pixel);
            using (SolidBrush shade = new SolidBrush(Color.FromArgb(72, 0, 0, 0)))
            {
                graphics.FillRectangle(shade, area);
            }

            Rectangle inside = Rectangle.Intersect(area, highlight);
            if (!inside.IsEmpty)
            {
                graphics.DrawImage(sharp, inside, inside, GraphicsUnit.Pixel);
            }

            return area;
        }

        public void Dispose()
        {
            blurred?.Dispose();
            sharp?.Dispose();
            blurred = null;
            sharp = null;
            source = null;
        }
    }
}
