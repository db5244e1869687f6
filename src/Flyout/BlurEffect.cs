/*
 * Produces a blurred copy of a bitmap at the bitmap's own size. Larger sources are first scaled
 * down by 2 or 3, depending on pixel count. A separable Gaussian blur then runs over the small
 * copy's raw bytes, horizontal pass first and vertical second, and the result is scaled back up
 * with bicubic interpolation. The output is always fully opaque, whatever the source alpha was,
 * and the caller owns the returned bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace App.Flyout;

public static class BlurEffect
{
    public static Bitmap SoftenBitmap(Bitmap source, int radius)
    {
        // A null source throws before any bitmap is allocated.
        if (source is null) throw new ArgumentNullException(Resources.LazyStringTable.GetString27());
        long pixelCount = source.Width * (long)source.Height;
        // The downscale factor depends on pixel count. For example, 1920x1080 is 2,073,600 pixels,
        // which gives scale 3, and 1280x720 is 921,600 pixels, which gives scale 2.
        int scale = pixelCount > 1800000L ? 3 : pixelCount > 550000L ? 2 : 1;
        // Max(1, ...) keeps each dimension at least one pixel, so a tiny source still yields a
        // valid bitmap.
        int width = Math.Max(1, source.Width / scale), height = Math.Max(1, source.Height / scale);
        using Bitmap small = new(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        using (Graphics graphics = Graphics.FromImage(small))
        {
            // SourceCopy overwrites the destination pixels instead of blending them into the blank
            // bitmap.
            graphics.CompositingMode = CompositingMode.SourceCopy;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.DrawImage(source, new Rectangle(0, 0, width, height));
        }
        var bounds = new Rectangle(0, 0, width, height);
        var smallData = small.LockBits(bounds, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        byte[] pixels = new byte[width * height * 4];
        try
        {
            // When rows have no padding, one bulk copy is enough. Otherwise each row is copied on
            // its own, so the stride padding is skipped and the array stays packed at width * 4
            // bytes per row.
            if (smallData.Stride == width * 4)
            {
                Marshal.Copy(smallData.Scan0, pixels, 0, pixels.Length);
            }
            else
            {
                for (int y = 0; y < height; y++)
                    Marshal.Copy(IntPtr.Add(smallData.Scan0, y * smallData.Stride), pixels, y * width * 4, width * 4);
            }
        }
        finally { small.UnlockBits(smallData); }
        // The kernel radius grows with the requested radius, shrinks with the downscale factor and
        // is clamped to 2..28. For example, radius 10 at scale 2 gives ceil(9.0) = 9, and radius 0
        // gives 2.
        int kernelRadius = Math.Max(2, Math.Min(28, (int)Math.Ceiling(radius * 1.8 / scale)));
        // Sigma is tied to the kernel radius with a floor of 0.9. Radius 9 gives about 4.09, and
        // radius 2 gives the floor.
        double sigma = Math.Max(.9, kernelRadius / 2.2);
        var kernel = new double[kernelRadius * 2 + 1];
        double sum = 0d;
        for (int k = -kernelRadius; k <= kernelRadius; k++)
        {
            double weight = Math.Exp(-k * k / (2d * sigma * sigma));
            kernel[k + kernelRadius] = weight;
            sum += weight;
        }
        // Normalising the weights to sum to 1 keeps overall brightness unchanged.
        for (int i = 0; i < kernel.Length; i++) kernel[i] /= sum;
        var horizontal = new byte[pixels.Length];
        var vertical = new byte[pixels.Length];
        // The horizontal pass clamps sample columns to the image edges, so border pixels are
        // repeated rather than read out of range. Bytes are handled in memory order B, G, R, A.
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
            {
                double blue = 0d, green = 0d, red = 0d;
                for (int k = -kernelRadius; k <= kernelRadius; k++)
                {
                    int sampleX = Math.Min(width - 1, Math.Max(0, x + k));
                    int index = (y * width + sampleX) * 4;
                    double weight = kernel[k + kernelRadius];
                    blue += pixels[index] * weight;
                    green += pixels[index + 1] * weight;
                    red += pixels[index + 2] * weight;
                }
                int target = (y * width + x) * 4;
                horizontal[target] = (byte)Math.Min(255, Math.Max(0, (int)Math.Round(blue)));
                horizontal[target + 1] = (byte)Math.Min(255, Math.Max(0, (int)Math.Round(green)));
                horizontal[target + 2] = (byte)Math.Min(255, Math.Max(0, (int)Math.Round(red)));
                // Alpha is forced to 255 in both passes, so transparency in the source is
                // discarded.
                horizontal[target + 3] = 255;
            }
        // The vertical pass reads the horizontal result, which completes the two-dimensional blur,
        // and clamps sample rows at the top and bottom edges.
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
            {
                double blue = 0d, green = 0d, red = 0d;
                for (int k = -kernelRadius; k <= kernelRadius; k++)
                {
                    int index = (Math.Min(height - 1, Math.Max(0, y + k)) * width + x) * 4;
                    double weight = kernel[k + kernelRadius];
                    blue += horizontal[index] * weight;
                    green += horizontal[index + 1] * weight;
                    red += horizontal[index + 2] * weight;
                }
                int target = (y * width + x) * 4;
                vertical[target] = (byte)Math.Min(255, Math.Max(0, (int)Math.Round(blue)));
                vertical[target + 1] = (byte)Math.Min(255, Math.Max(0, (int)Math.Round(green)));
                vertical[target + 2] = (byte)Math.Min(255, Math.Max(0, (int)Math.Round(red)));
                vertical[target + 3] = 255;
            }
        using Bitmap blurred = new(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        var blurredData = blurred.LockBits(bounds, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        try
        {
            // Writes the packed array back into the bitmap, copying row by row when the stride
            // carries padding.
            if (blurredData.Stride == width * 4)
            {
                Marshal.Copy(vertical, 0, blurredData.Scan0, vertical.Length);
            }
            else
            {
                for (int y = 0; y < height; y++)
                    Marshal.Copy(vertical, y * width * 4, IntPtr.Add(blurredData.Scan0, y * blurredData.Stride), width * 4);
            }
        }
        finally { blurred.UnlockBits(blurredData); }
        // Scales the blurred small image back to the source size. On any failure the new bitmap is
        // disposed before the exception is rethrown.
        var result = new Bitmap(source.Width, source.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        try
        {
            using Graphics graphics = Graphics.FromImage(result);
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.DrawImage(blurred, new Rectangle(0, 0, result.Width, result.Height));
            return result;
        }
        catch { result.Dispose(); throw; }
    }
}
