using System;
using System.Collections.Generic;
using System.Drawing;

namespace App.Settings
{
    /// <summary>
    /// Finds the nested regions of a screenshot around a point that look like parts of a window
    /// (a field, a panel, a pane): each grows from the point until every side meets an edge line,
    /// and the next one grows again from just past those edges. Pixels are 32-bit ARGB, row by
    /// row.
    /// </summary>
    internal sealed class RegionExpander
    {
        private readonly int[] pixels;
        private readonly int width;
        private readonly int height;
        private readonly int step;

        public RegionExpander(int[] pixels, int width, int height, float scale)
        {
            this.pixels = pixels;
            this.width = width;
            this.height = height;
            // Borders are thicker at higher scales, so the step past an edge grows with them.
            step = (int)Math.Ceiling(3f * scale);
        }

        /// <summary>
        /// Returns the regions from the innermost outward, at most six, in bitmap coordinates.
        /// </summary>
        public IEnumerable<Rectangle> GetCandidateRegions(Point point)
        {
            Rectangle bounds = new Rectangle(0, 0, width, height);
            if (!bounds.Contains(point))
            {
                yield break;
            }

            Rectangle region = new Rectangle(point, new Size(1, 1));
            for (int level = 0; level < 6 && region != bounds; level++)
            {
                region = Grow(region);
                yield return region;
                region = Rectangle.Intersect(Rectangle.Inflate(region, step, step), bounds);
            }
        }

        private Rectangle Grow(Rectangle region)
        {
            // Inclusive edges. Each side moves out one pixel at a time until the line beyond it
            // is an edge or the bitmap ends.
            int left = region.Left, top = region.Top, right = region.Right - 1, bottom = region.Bottom - 1;
            bool grown = true;
            while (grown)
            {
                grown = false;
                if (left > 0 && !IsEdge(left - 1, top, 0, 1, bottom - top + 1, 1, 0)) { left--; grown = true; }
                if (right < width - 1 && !IsEdge(right + 1, top, 0, 1, bottom - top + 1, -1, 0)) { right++; grown = true; }
                if (top > 0 && !IsEdge(left, top - 1, 1, 0, right - left + 1, 0, 1)) { top--; grown = true; }
                if (bottom < height - 1 && !IsEdge(left, bottom + 1, 1, 0, right - left + 1, 0, -1)) { bottom++; grown = true; }
            }

            return Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        /// <summary>
        /// A line of length pixels from (x, y) along (dx, dy) is an edge when at least half of
        /// them differ clearly from their neighbour at (nx, ny), the side inside the region.
        /// </summary>
        private bool IsEdge(int x, int y, int dx, int dy, int length, int nx, int ny)
        {
            int differing = 0;
            for (int i = 0; i < length; i++)
            {
                int index = (y + dy * i) * width + x + dx * i;
                if (Differs(pixels[index], pixels[index + ny * width + nx]))
                {
                    differing++;
                }
            }

            return differing * 2 >= length;
        }

        private static bool Differs(int first, int second)
        {
            // The channel differences summed: 48 of 765 is a visible line, not gradient or noise.
            return Math.Abs(((first >> 16) & 255) - ((second >> 16) & 255)) + Math.Abs(((first >> 8) & 255) - ((second >> 8) & 255)) + Math.Abs((first & 255) - (second & 255)) > 48;
        }
    }
}
