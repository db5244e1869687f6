/*
 * Builds one tall image from repeated captures of a fixed screen area while its content scrolls.
 * Each CaptureFrame call grabs the area and paints over narrow moving gray bands found early in
 * the sequence. It then hashes every row into 12 cells and matches the hashes against the previous
 * frame to find how far the content moved and where to cut. Rows of the previous frame above that
 * cut become a saved segment, and the new frame becomes lastFrame. GetStitchedImage stacks the
 * segments and the unsaved tail of lastFrame. Dispose frees every bitmap held.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace App.Flyout;

public sealed class ScrollCapture : IDisposable
{
    [DllImport("user32.dll")] private static extern void mouse_event(uint flags, uint dx, uint dy, int data, UIntPtr extraInfo);

    [DllImport("user32.dll")]
    private static extern short GetAsyncKeyState(int key);

    /// <summary>
    /// Row hashes of lastFrame after masking, stored 12 cells per row. This stays null until the
    /// first frame is accepted.
    /// </summary>
    private uint[] previousHashes;
    /// <summary>
    /// The most recent accepted frame. This instance owns it and disposes it when a newer frame is
    /// accepted.
    /// </summary>
    private Bitmap lastFrame;
    /// <summary>
    /// The first row of lastFrame not yet copied into a segment.
    /// </summary>
    private int lastFrameOffset;
    /// <summary>
    /// The height of the stitched image. After each accepted frame it equals the summed segment
    /// heights plus the rows of lastFrame from lastFrameOffset down.
    /// </summary>
    private int totalHeight;

    private readonly List<Bitmap> segments = new List<Bitmap>();

    public Rectangle CaptureArea { get; private set; }

    /// <summary>
    /// Bands painted over in every frame. maskColors holds the matching fill color at the same
    /// index.
    /// </summary>
    private readonly List<Rectangle> maskedRegions = new List<Rectangle>();

    private readonly List<Color> maskColors = new List<Color>();

    private const int HashColumns = 12;

    public ScrollCapture(Rectangle area) { CaptureArea = area; }

    public void ScrollDown()
    {
        // Sends one synthetic input event through mouse_event with data value -120.
        mouse_event(2048u, 0u, 0u, -120, UIntPtr.Zero);
    }

    /// <summary>
    /// GetAsyncKeyState sets the most significant bit while the key is held, which makes the
    /// returned short negative.
    /// </summary>
    public static bool IsControlDown => GetAsyncKeyState(17) < 0;

    /// <summary>
    /// Finds narrow vertical bands that are gray in both frames and switch between two stable gray
    /// levels, in both directions, over a tall span. Only every third row is sampled, and only the
    /// first byte of each pixel is compared across frames.
    /// </summary>
    private static List<Rectangle> FindScrollbarRegions(Bitmap previous, Bitmap current)
    {
        int width = previous.Width;
        int height = previous.Height;
        var previousRow = new byte[width * 3];
        var currentRow = new byte[width * 3];
        int[] hits = new int[width], firstRow = new int[width], lastRow = new int[width], lowValue = new int[width], highValue = new int[width], lighterCount = new int[width], darkerCount = new int[width];
        var bounds = new Rectangle(0, 0, width, height);
        var previousData = previous.LockBits(bounds, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        try
        {
            var currentData = current.LockBits(bounds, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            try
            {
                for (int y = 0; y < height; y += 3)
                {
                    Marshal.Copy(IntPtr.Add(previousData.Scan0, y * previousData.Stride), previousRow, 0, previousRow.Length);
                    Marshal.Copy(IntPtr.Add(currentData.Scan0, y * currentData.Stride), currentRow, 0, currentRow.Length);
                    for (int x = 0; x < width; x++)
                    {
                        int i = x * 3, before = previousRow[i], after = currentRow[i];
                        // A column marked -1 stays excluded. A change smaller than 8 is ignored
                        // and does not count as a hit.
                        if (hits[x] < 0 || Math.Abs(before - after) < 8) continue;
                        // One changed pixel that is not gray disqualifies the whole column. A
                        // pixel counts as gray when its other bytes are within 4 of the first.
                        if (Math.Abs(before - previousRow[i + 1]) > 4 || Math.Abs(before - previousRow[i + 2]) > 4 || Math.Abs(after - currentRow[i + 1]) > 4 || Math.Abs(after - currentRow[i + 2]) > 4) { hits[x] = -1; continue; }
                        int low = Math.Min(before, after), high = Math.Max(before, after);
                        // The first hit fixes the column's two gray levels, and later pairs must
                        // stay within 8 of each. For example, levels 200/120 accept a 205/118 pair
                        // but reject 200/100.
                        if (hits[x] == 0) { firstRow[x] = y; lowValue[x] = low; highValue[x] = high; }
                        if (Math.Abs(low - lowValue[x]) > 8 || Math.Abs(high - highValue[x]) > 8) { hits[x] = -1; continue; }
                        if (before < after) lighterCount[x]++; else darkerCount[x]++;
                        hits[x]++;
                        lastRow[x] = y + 1;
                    }
                }
            }
            finally { current.UnlockBits(currentData); }
        }
        finally { previous.UnlockBits(previousData); }
        var regions = new List<Rectangle>();
        for (int x = 0; x < width;)
        {
            // A column qualifies with at least 8 hits and at least 3 changes in each direction.
            if (hits[x] < 8 || lighterCount[x] < 3 || darkerCount[x] < 3) { x++; continue; }
            int left = x++, top = firstRow[left], bottom = lastRow[left];
            while (x < width && hits[x] >= 8 && lighterCount[x] >= 3 && darkerCount[x] >= 3 && Math.Abs(firstRow[x] - top) <= 9 && Math.Abs(lastRow[x] - bottom) <= 9) x++;
            // Drops runs narrower than 3 or wider than 32 columns, and runs spanning less than a
            // tenth of the height. x already points past the run, so scanning resumes there.
            if (x - left < 3 || x - left > 32 || bottom - top < height / 10) continue;
            // A colour is sampled 3 rows below the span, clamped to the last row. The span then
            // grows up and down the left column while pixels match that colour exactly.
            int sampleRow = Math.Min(height - 1, bottom + 3);
            Color background = previous.GetPixel(left, sampleRow);
            int regionTop = top, regionBottom = bottom;
            while (regionTop > 0 && previous.GetPixel(left, regionTop - 1).ToArgb() == background.ToArgb()) regionTop--;
            while (regionBottom < height && previous.GetPixel(left, regionBottom).ToArgb() == background.ToArgb()) regionBottom++;
            // FromLTRB treats x and regionBottom as exclusive edges.
            regions.Add(Rectangle.FromLTRB(left, regionTop, x, regionBottom));
        }
        return regions;
    }

    private static void FillRegion(Bitmap bitmap, Rectangle region, Color color)
    {
        using Graphics graphics = Graphics.FromImage(bitmap);
        using var brush = new SolidBrush(color);
        graphics.FillRectangle(brush, region);
    }

    /// <summary>
    /// Each row gets 12 cells, and each cell is an FNV-1a hash over the three bytes of 12 pixels.
    /// The 144 sample positions are spread evenly: at width 1440 every 10th pixel is sampled, so
    /// cell 0 covers x 0 to 110.
    /// </summary>
    private static uint[] ComputeRowHashes(Bitmap bitmap)
    {
        uint[] hashes = new uint[bitmap.Height * 12];
        var data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        try
        {
            var row = new byte[bitmap.Width * 3];
            for (int y = 0; y < bitmap.Height; y++)
            {
                Marshal.Copy(IntPtr.Add(data.Scan0, y * data.Stride), row, 0, row.Length);
                for (int column = 0; column < 12; column++)
                {
                    uint hash = 2166136261u;
                    for (int sample = 0; sample < 12; sample++)
                    {
                        int index = bitmap.Width * (column * 12 + sample) / 144 * 3;
                        hash = (hash ^ row[index]) * 16777619u; hash = (hash ^ row[index + 1]) * 16777619u; hash = (hash ^ row[index + 2]) * 16777619u;
                    }
                    hashes[y * 12 + column] = hash;
                }
            }
        }
        finally { bitmap.UnlockBits(data); }
        return hashes;
    }

    /// <summary>
    /// Returns 0 when fewer than 8 cells changed. Returns -1 when no shift is clearly best or no
    /// cut row is found. Otherwise returns how many rows the content moved up, with cutRow set as
    /// an exclusive row of the previous frame.
    /// </summary>
    private static int FindScrollOffset(uint[] previous, uint[] current, int previousOffset, out int cutRow)
    {
        cutRow = 0;
        var changed = new bool[current.Length];
        int changedCount = 0;
        for (int i = 0; i < changed.Length; i++) { changed[i] = previous[i] != current[i]; if (changed[i]) changedCount++; }
        if (changedCount < 8) return 0;
        double best = 0d, secondBest = 0d;
        int bestShift = 0, rowCount = current.Length / 12;
        // Tries each upward shift that leaves at least max(24, rows / 5) rows overlapping. For
        // example, 600 rows allow shifts from 1 to 480.
        for (int shift = 1; shift <= rowCount - Math.Max(24, rowCount / 5); shift++)
        {
            int offset = shift * 12, compared = 0, matched = 0;
            for (int i = 0; i < current.Length - offset; i++)
            {
                // Only cells that changed at either end are compared, so unchanged areas do not
                // inflate the ratio.
                if (!changed[i] && !changed[i + offset]) continue;
                compared++;
                // A match means current cell i shows what the previous frame held shift rows
                // lower.
                if (previous[i + offset] == current[i]) matched++;
            }
            // A shift needs at least max(8, changedCount / 12) matches before its ratio is
            // considered.
            if (matched < Math.Max(8, changedCount / 12)) continue;
            double ratio = (double)matched / (double)compared;
            if (ratio > best) { secondBest = best; best = ratio; bestShift = shift; }
            else if (ratio > secondBest) secondBest = ratio;
        }
        // Rejects a best ratio below 0.55, or one less than 0.025 ahead of the runner-up. For
        // example, 0.80 against 0.79 counts as ambiguous.
        if (best < 0.55d || best - secondBest < 0.025d) return -1;
        var candidates = new List<int>();
        int rows = current.Length / 12;
        // Starts where the previous frame's source row is previousOffset - 1, so every candidate
        // cut (source row + 1) is at least previousOffset.
        for (int row = Math.Max(0, previousOffset - bestShift - 1); row < rows - bestShift; row++)
        {
            int matches = 0;
            for (int column = 0; column < 12; column++)
            {
                int currentIndex = row * 12 + column, previousIndex = (row + bestShift) * 12 + column;
                // A row becomes a candidate when at least 2 of its cells changed in the previous
                // frame and match the shifted previous row.
                if (changed[previousIndex] && previous[previousIndex] == current[currentIndex]) matches++;
            }
            if (matches >= 2) candidates.Add(row + bestShift + 1);
        }
        if (candidates.Count <= 0) return -1;
        // Takes the candidate three quarters of the way through the list. For example, 9
        // candidates give index 6.
        cutRow = candidates[(candidates.Count - 1) * 3 / 4];
        return bestShift;
    }

    /// <summary>
    /// Returns the rows added (the full height for the first frame), 0 for no visible change, -1
    /// for an unreliable match, or -2 when the size cap would be exceeded. Rejected frames are
    /// discarded without changing the stitched content.
    /// </summary>
    public int CaptureFrame()
    {
        Bitmap frame = new Bitmap(CaptureArea.Width, CaptureArea.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        try
        {
            {
                using Graphics graphics = Graphics.FromImage(frame);
                NativeWindowMethods.CopyScreenRegionIncludingLayered(graphics, CaptureArea);
            }
            // Band detection runs only while nothing is masked and no segment is saved yet. Found
            // bands are also painted into lastFrame and its hashes recomputed, so both frames hash
            // the same way.
            if (lastFrame is not null && maskedRegions.Count == 0 && segments.Count == 0)
            {
                foreach (Rectangle region in FindScrollbarRegions(lastFrame, frame)) { Color color = lastFrame.GetPixel(region.Left, region.Bottom - 1); maskedRegions.Add(region); maskColors.Add(color); FillRegion(lastFrame, region, color); }
                if (maskedRegions.Count > 0) previousHashes = ComputeRowHashes(lastFrame);
            }
            for (int i = 0; i < maskedRegions.Count; i++) FillRegion(frame, maskedRegions[i], maskColors[i]);
            uint[] hashes = ComputeRowHashes(frame);
            // With no previous hashes, the whole frame counts as new rows and the cut stays at 0.
            int shift = frame.Height, cutRow = 0;
            if (previousHashes is not null)
            {
                shift = FindScrollOffset(previousHashes, hashes, lastFrameOffset, out cutRow);
                if (shift <= 0) return shift;
                // The cut must be at or after lastFrameOffset, so the segment height is not
                // negative. It must also be at or after shift, so the new lastFrameOffset is not
                // negative.
                if (cutRow < lastFrameOffset || cutRow < shift) return -1;
            }
            // Caps the stitched image at 100663296 bytes of 3-byte pixels and at 24000 rows. At
            // width 1000 the byte cap allows about 33554 rows, so the row cap applies first.
            if ((long)(totalHeight + shift) * (long)CaptureArea.Width * 3L > 100663296 || totalHeight + shift > 24000) return -2;
            if (lastFrame is not null)
            {
                if (cutRow > lastFrameOffset)
                {
                    // Saves previous-frame rows from lastFrameOffset up to the cut. For example,
                    // offset 0 with cut 500 gives a 500-row segment.
                    Bitmap segment = lastFrame.Clone(new Rectangle(0, lastFrameOffset, CaptureArea.Width, cutRow - lastFrameOffset), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    segments.Add(segment);
                }
                lastFrame.Dispose();
                // Previous row cutRow appears at cutRow - shift in the new frame, so stitching
                // resumes there. For example, cut 500 with shift 400 gives offset 100.
                lastFrameOffset = cutRow - shift;
            }
            lastFrame = frame;
            // Ownership passes to lastFrame. Clearing the local stops the finally block from
            // disposing the frame.
            frame = null;
            totalHeight += shift;
            previousHashes = hashes;
            return shift;
        }
        finally { frame?.Dispose(); }
    }

    /// <summary>
    /// Needs at least one accepted frame. The caller owns the result.
    /// </summary>
    public Bitmap GetStitchedImage()
    {
        Bitmap result = new Bitmap(CaptureArea.Width, totalHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        try
        {
            using Graphics graphics = Graphics.FromImage(result);
            int y = 0;
            foreach (Bitmap segment in segments) { graphics.DrawImageUnscaled(segment, 0, y); y += segment.Height; }
            // Segment heights plus these remaining rows add up to totalHeight, so the result is
            // filled to its bottom.
            int remaining = CaptureArea.Height - lastFrameOffset;
            graphics.DrawImage(lastFrame, new Rectangle(0, y, CaptureArea.Width, remaining), new Rectangle(0, lastFrameOffset, CaptureArea.Width, remaining), GraphicsUnit.Pixel);
            return result;
        }
        catch { result.Dispose(); throw; }
    }

    public void Dispose()
    {
        if (lastFrame is not null) { lastFrame.Dispose(); lastFrame = null; }
        foreach (Bitmap bmp in segments) bmp.Dispose();
        segments.Clear();
    }
}
