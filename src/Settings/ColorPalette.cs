/*
 * Supplies fixed RGB colors and a name-to-color lookup, and defines the abstract base for drawable
 * annotations. Shape holds the stroke color, width and ordinal that every subclass shares.
 * Subclasses supply bounds, drawing, moving, remapping and cloning. SafeDraw wraps Draw so that a
 * shape that throws still has its Graphics state restored, and each instance logs only its first
 * failure. Duplicate and the IDrawable members route copies and identity through the ordinal. The
 * static helpers give subclasses rectangle normalizing, proportional point mapping and
 * point-to-segment distance for hit testing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Access;
using App.Flyout;
using Resources;

namespace App.Settings {
    static class ColorPalette {
        public static readonly Color DefaultBlue = Color.FromArgb(59, 130, 246);
        public static readonly Color Teal = Color.FromArgb(20, 184, 166);
        public static readonly Color Violet = Color.FromArgb(139, 92, 246);
        public static readonly Color Amber = Color.FromArgb(245, 158, 11);
        public static readonly Color Red = Color.FromArgb(239, 68, 68);
        public static readonly Color Green = Color.FromArgb(34, 197, 94);
        public static readonly Color Sky = Color.FromArgb(56, 189, 248);
        /// <summary>
        /// Compares name with ordinal string equality against a fixed sequence of table strings and
        /// returns the color of the first match. A null name or no match falls through to the same
        /// RGB as DefaultBlue. Two different entries both return (100,116,139), so the mapping
        /// can't be reversed from a color.
        /// </summary>
        public static Color ColorForName(string name) {
            if (name != null) {
                if (name == LazyStringTable.GetString1652()) {
                    return Color.FromArgb(148, 163, 184);
                }
                if (name == LazyStringTable.GetString1770()) {
                    return Color.FromArgb(100, 116, 139);
                }
                if (name == LazyStringTable.GetString1()) {
                    return Color.FromArgb(249, 115, 22);
                }
                if (name == LazyStringTable.GetString8()) {
                    return Color.FromArgb(234, 179, 8);
                }
                if (name == LazyStringTable.GetString895()) {
                    return Color.FromArgb(34, 197, 94);
                }
                if (name == LazyStringTable.GetString5()) {
                    return Color.FromArgb(100, 116, 139);
                }
                if (name == LazyStringTable.GetString1643()) {
                    return Color.FromArgb(99, 102, 241);
                }
                if (name == LazyStringTable.GetString493()) {
                    return Color.FromArgb(139, 92, 246);
                }
                if (name == LazyStringTable.GetString198()) {
                    return Color.FromArgb(168, 85, 247);
                }
                if (name == LazyStringTable.GetString489()) {
                    return Color.FromArgb(236, 72, 153);
                }
                if (name == LazyStringTable.GetString491()) {
                    return Color.FromArgb(56, 189, 248);
                }
                if (name == LazyStringTable.GetString495()) {
                    return Color.FromArgb(250, 204, 21);
                }
                if (name == LazyStringTable.GetString13()) {
                    return Color.FromArgb(239, 68, 68);
                }
                if (name == LazyStringTable.GetString894()) {
                    return Color.FromArgb(217, 70, 239);
                }
                if (name == LazyStringTable.GetString1730()) {
                    return Color.FromArgb(20, 184, 166);
                }
                if (name == LazyStringTable.GetString1660()) {
                    return Color.FromArgb(14, 165, 233);
                }
            }
            return Color.FromArgb(59, 130, 246);
        }
    }
    abstract class Shape : IDrawable {
        /// <summary>
        /// Starts at the same RGB as Red with width 6; subclasses such as HighlightShape change the
        /// color in their constructor.
        /// </summary>
        public Color StrokeColor = Color.FromArgb(239, 68, 68);
        public float StrokeWidth = 6;
        /// <summary>
        /// Serves as the IDrawable Id and as the number shown in Description. Duplicate carries it
        /// over, but subclass Clone alone leaves it at 0.
        /// </summary>
        public int Ordinal = 0;
        /// <summary>
        /// Per-instance flag, so a shape that fails on every repaint logs only its first exception.
        /// </summary>
        bool drawErrorLogged = false;
        public abstract string Kind { get; }
        public abstract RectangleF Bounds { get; }
        public void SafeDraw(Graphics g, PageCache ctx) {
            // The state is saved before Draw so that transforms or clips a subclass leaves behind
            // don't leak into later shapes; the restore runs in finally even when Draw throws.
            GraphicsState gstate = g.Save();
            try {
                Draw(g, ctx);
            } catch (Exception ex) {
                if (!drawErrorLogged) {
                    drawErrorLogged = true;
                    Logger.LogError(LazyStringTable.GetString1952() + Kind + LazyStringTable.GetString1953() + ex.Message);
                }
            } finally {
                // A failing restore is ignored as well, so the finally block itself never throws.
                try {
                    g.Restore(gstate);
                } catch {
                }
            }
        }
        public abstract void Draw(Graphics g, PageCache ctx);
        public abstract void Offset(float dx, float dy);
        public abstract void Remap(RectangleF from, RectangleF to);
        /// <summary>
        /// Subclass Clone copies geometry and style through CopyTo, which leaves Ordinal at 0, so
        /// this wrapper sets the number back and the copy keeps the source's identity.
        /// </summary>
        public Shape Duplicate() {
            Shape y = Clone();
            y.Ordinal = Ordinal;
            return y;
        }
        protected abstract Shape Clone();
        int IDrawable.Id { get => Ordinal; set => Ordinal = value; }
        string IDrawable.Tool => Kind;
        // Page snapshots keep each item's number, so the copy is a Duplicate.
        IDrawable IDrawable.Clone() => Duplicate();
        public virtual string Name => Kind;
        /// <summary>
        /// Joins the localized name, a separator string and the ordinal written in localized
        /// digits.
        /// </summary>
        public virtual string Description => NumberFormatting.ResolveLocalizedText(Name) + LazyStringTable.GetString77() + NumberFormatting.ToLocalizedDigits(Ordinal);
        /// <summary>
        /// The default test is a box check on the bounds grown by tolerance plus half the stroke on
        /// each side. With bounds (10,10,20,20), tolerance 2 and stroke 6, the accepted box runs
        /// from (5,5) to (35,35).
        /// </summary>
        public virtual bool HitTest(PointF point, float tolerance) {
            RectangleF bounds = Bounds;
            bounds.Inflate(tolerance + StrokeWidth / 2, tolerance + StrokeWidth / 2);
            return bounds.Contains(point);
        }
        /// <summary>
        /// Maps a point's offset inside from into to by the size ratio of each axis. An axis of
        /// from under 0.5 keeps scale 1 instead of dividing by a near-zero size. With from
        /// (0,0,10,10) and to (100,100,20,40), the point (5,5) becomes (110,120).
        /// </summary>
        protected static PointF MapPoint(PointF point, RectangleF from, RectangleF to) {
            float scaleX = from.Width < 0.5f ? 1f : (to.Width / from.Width);
            float scaleY = from.Height < 0.5f ? 1f : (to.Height / from.Height);
            return new PointF(to.X + (point.X - from.X) * scaleX, to.Y + (point.Y - from.Y) * scaleY);
        }
        /// <summary>
        /// Builds the box from two corners given in any order, so dragging left or up still gives a
        /// non-negative width and height.
        /// </summary>
        protected static RectangleF NormalizeRect(PointF start, PointF end) => RectangleF.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
        protected static float DistanceToSegment(PointF point, PointF start, PointF end) {
            float dx = end.X - start.X;
            float dy = end.Y - start.Y;
            float lengthSquared = dx * dx + dy * dy;
            // The projection is clamped to [0,1], so points beyond an end measure to that
            // endpoint. Segments with squared length under 0.001 are treated as the point start. For
            // (5,5) against (0,0)-(10,0) the distance is 5, and for (15,0) it is also 5.
            float projection = lengthSquared < 0.001f ? 0f : Math.Clamp(((point.X - start.X) * dx + (point.Y - start.Y) * dy) / lengthSquared, 0f, 1f);
            float offsetX = start.X + projection * dx - point.X;
            float offsetY = start.Y + projection * dy - point.Y;
            return (float)Math.Sqrt(offsetX * offsetX + offsetY * offsetY);
        }
    }
}
