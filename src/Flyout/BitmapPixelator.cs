/*
 * Draws a region of a bitmap as coarse blocks. The region is first shrunk into a small temporary
 * bitmap, then stretched back over the same area of the target graphics. The stretch is clipped to
 * that area, and the target's graphics state is saved before the draw and restored after it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace App.Flyout;

public static class BitmapPixelator
{
    public static void DrawPixelated(Graphics graphics, Bitmap source, Rectangle area, int strength)
    {
        // Clamps the area to the source bounds. An area lying wholly outside the source becomes
        // empty, and nothing is drawn.
        area.Intersect(new Rectangle(Point.Empty, source.Size));
        if (area.Width < 1 || area.Height < 1)
        {
            return;
        }
        // Strength 0 gives 2-pixel blocks and strength 2 gives 8-pixel blocks. For example, a
        // 100×40 area at strength 2 shrinks to 12×5 (100/8 and 40/8, using integer division), with
        // each side floored at 1.
        int blockSize = 2 + strength * 3;
        using Bitmap bitmap = new Bitmap(Math.Max(1, area.Width / blockSize), Math.Max(1, area.Height / blockSize));
        using (Graphics g2 = Graphics.FromImage(bitmap))
        {
            g2.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g2.DrawImage(source, new Rectangle(Point.Empty, bitmap.Size), area, GraphicsUnit.Pixel);
        }
        System.Drawing.Drawing2D.GraphicsState graphicsState = graphics.Save();
        try
        {
            graphics.SetClip(area, System.Drawing.Drawing2D.CombineMode.Intersect);
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            using ImageAttributes imageAttr = new ImageAttributes();
            // Flipped tiling gives the bicubic stretch mirrored pixels to sample beyond the small
            // bitmap's edges, so border blocks keep their colour instead of fading.
            imageAttr.SetWrapMode(WrapMode.TileFlipXY);
            graphics.DrawImage(bitmap, area, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, imageAttr);
        }
        finally
        {
            graphics.Restore(graphicsState);
        }
    }
}
