using System;
using System.Drawing;
using App.Flyout;

namespace App.Settings
{
    /// <summary>
    /// Paints the frozen screen behind a selection overlay: blurred and shaded outside the
    /// highlighted region, sharp inside it. The blurred copy is made once per screenshot.
    /// </summary>
    internal sealed class BlurBackdrop : IDisposable
    {
        private Bitmap source;
        private Bitmap blurred;

        /// <summary>
        /// Paints the part of the client area inside clip and returns that part. highlight is in
        /// client coordinates, which are the screenshot's.
        /// </summary>
        public Rectangle DrawBackdrop(Graphics graphics, Bitmap screenshot, Size clientSize, Rectangle clip, Rectangle highlight)
        {
            if (blurred == null || source != screenshot)
            {
                blurred?.Dispose();
                blurred = BlurEffect.SoftenBitmap(screenshot, 6);
                source = screenshot;
            }

            Rectangle area = Rectangle.Intersect(clip, new Rectangle(Point.Empty, clientSize));
            graphics.DrawImage(blurred, area, area, GraphicsUnit.Pixel);
            using (SolidBrush shade = new SolidBrush(Color.FromArgb(72, 0, 0, 0)))
            {
                graphics.FillRectangle(shade, area);
            }

            Rectangle sharp = Rectangle.Intersect(area, highlight);
            if (!sharp.IsEmpty)
            {
                graphics.DrawImage(screenshot, sharp, sharp, GraphicsUnit.Pixel);
            }

            return area;
        }

        public void Dispose()
        {
            blurred?.Dispose();
            blurred = null;
            source = null;
        }
    }
}
