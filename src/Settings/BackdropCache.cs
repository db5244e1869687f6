using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Resources;

namespace App.Settings
{
    // Caches a control's painted background in one bitmap, keyed by size, back colour and the caller's
    // key. Paints then only blit the clipped part of the cached pixels.
    internal sealed class BackdropCache : IDisposable
    {
        public static int RenderCount;

        private Bitmap cachedBitmap;
        private string cachedKey;

        public void Draw(Control control, Graphics graphics, string key, Action<Graphics> paint)
        {
            Size size = control.ClientSize;
            // A minimised or collapsed control has no pixels to cache, and a zero-size Bitmap
            // would throw.
            if (size.Width <= 0 || size.Height <= 0)
            {
                return;
            }
            // Size and back colour are folded into the key, so a resize or colour change forces a
            // repaint even when the caller's key is unchanged.
            key = size.Width + LazyStringTable.GetString113() + size.Height + LazyStringTable.Of() + control.BackColor.ToArgb() + LazyStringTable.Of() + key;
            if (cachedBitmap == null || cachedKey != key)
            {
                RenderCount++;
                // Only one bitmap is kept per cache; the old one is disposed before its
                // replacement is made.
                cachedBitmap?.Dispose();
                cachedBitmap = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
                using (Graphics bitmapGraphics = Graphics.FromImage(cachedBitmap))
                {
                    bitmapGraphics.Clear(control.BackColor);
                    paint(bitmapGraphics);
                }
                cachedKey = key;
            }
            // The clip is intersected with the bitmap bounds so DrawImage never reads outside the
            // cached pixels; an empty overlap skips the blit.
            Rectangle area = Rectangle.Intersect(Rectangle.Ceiling(graphics.ClipBounds), new Rectangle(Point.Empty, size));
            if (area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            CompositingMode oldCompositing = graphics.CompositingMode;
            InterpolationMode oldInterpolation = graphics.InterpolationMode;
            PixelOffsetMode oldPixelOffset = graphics.PixelOffsetMode;
            // SourceCopy with nearest-neighbour and half-pixel offset copies cached pixels
            // one-to-one with no blending or smoothing at the edges; the previous modes are put
            // back afterwards. Under Mono a SourceCopy draw in a parent's paint leaves its child
            // controls unpainted; the cached pixels are opaque, so blending gives the same result.
#if !MONO
            graphics.CompositingMode = CompositingMode.SourceCopy;
#endif
            graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
            graphics.PixelOffsetMode = PixelOffsetMode.Half;
            graphics.DrawImage(cachedBitmap, area, area, GraphicsUnit.Pixel);
            graphics.CompositingMode = oldCompositing;
            graphics.InterpolationMode = oldInterpolation;
            graphics.PixelOffsetMode = oldPixelOffset;
        }

        public void Dispose()
        {
            cachedBitmap?.Dispose();
            cachedBitmap = null;
            cachedKey = null;
        }
    }
}
