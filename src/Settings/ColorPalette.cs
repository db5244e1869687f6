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
        /// Names are compared ordinally and case-sensitively. Null or an unmatched name gives the
        /// same colour as DefaultBlue. Several entries repeat palette values as literals, so
        /// editing a palette field does not change them.
        /// </summary>
        public static Color ColorForName(string aa) {
            if (aa != null) {
                if (aa == LazyStringTable.GetString1652()) {
                    return Color.FromArgb(148, 163, 184);
                }
                if (aa == LazyStringTable.GetString1770()) {
                    return Color.FromArgb(100, 116, 139);
                }
                if (aa == LazyStringTable.GetString1()) {
                    return Color.FromArgb(249, 115, 22);
                }
                if (aa == LazyStringTable.GetString8()) {
                    return Color.FromArgb(234, 179, 8);
                }
                if (aa == LazyStringTable.GetString895()) {
                    return Color.FromArgb(34, 197, 94);
                }
                if (aa == LazyStringTable.GetString5()) {
                    return Color.FromArgb(100, 116, 139);
                }
                if (aa == LazyStringTable.GetString1643()) {
                    return Color.FromArgb(99, 102, 241);
                }
                if (aa == LazyStringTable.GetString493()) {
                    return Color.FromArgb(139, 92, 246);
                }
                if (aa == LazyStringTable.GetString198()) {
                    return Color.FromArgb(168, 85, 247);
                }
                if (aa == LazyStringTable.GetString489()) {
                    return Color.FromArgb(236, 72, 153);
                }
                if (aa == LazyStringTable.GetString491()) {
                    return Color.FromArgb(56, 189, 248);
                }
                if (aa == LazyStringTable.GetString495()) {
                    return Color.FromArgb(250, 204, 21);
                }
                if (aa == LazyStringTable.GetString13()) {
                    return Color.FromArgb(239, 68, 68);
                }
                if (aa == LazyStringTable.GetString894()) {
                    return Color.FromArgb(217, 70, 239);
                }
                if (aa == LazyStringTable.GetString1730()) {
                    return Color.FromArgb(20, 184, 166);
                }
                if (aa == LazyStringTable.GetString1660()) {
                    return Color.FromArgb(14, 165, 233);
                }
            }
            return Color.FromArgb(59, 130, 246);
        }
    }
    abstract class Shape : IDrawable {
        /// <summary>
        /// This default matches ColorPalette.Red.
        /// </summary>
        public Color StrokeColor = Color.FromArgb(239, 68, 68);
        public float StrokeWidth = 6;
        public int Ordinal = 0;
        bool drawErrorLogged = false;
        public abstract string Kind { get; }
        public abstract RectangleF Bounds { get; }
        /// <summary>
        /// Save and Restore stop transform or clip changes made in Draw from leaking into the next
        /// shape, even when Draw throws. Each instance logs only its first draw failure. Restore
        /// failures are swallowed so the finally never throws.
        /// </summary>
        public void SafeDraw(Graphics aa, PageCache ab) {
            GraphicsState gstate = aa.Save();
            try {
                Draw(aa, ab);
            } catch (Exception ex) {
                if (!drawErrorLogged) {
                    drawErrorLogged = true;
                    Logger.LogError(LazyStringTable.GetString1952() + Kind + LazyStringTable.GetString1953() + ex.Message);
                }
            } finally {
                try {
                    aa.Restore(gstate);
                } catch {
                }
            }
        }
        public abstract void Draw(Graphics g, PageCache ctx);
        public abstract void Offset(float dx, float dy);
        public abstract void Remap(RectangleF from, RectangleF to);
        /// <summary>
        /// Clone implementations do not carry Ordinal, so use this method when the copy must keep
        /// its number.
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
        public virtual string Description => NumberFormatting.ResolveLocalizedText(Name) + LazyStringTable.GetString77() + NumberFormatting.ToLocalizedDigits(Ordinal);
        public virtual bool HitTest(PointF aa, float ab) {
            RectangleF ac = Bounds;
            // The stroke is centred on the outline, so half of it lies outside Bounds. With
            // tolerance 4 and stroke 6, the box grows by 7 on each side.
            ac.Inflate(ab + StrokeWidth / 2, ab + StrokeWidth / 2);
            return ac.Contains(aa);
        }
        protected static PointF MapPoint(PointF aa, RectangleF ab, RectangleF ac) {
            // A side narrower than 0.5 in the source keeps scale 1 instead of dividing by nearly
            // zero. The point is then only moved to the target origin. Mapping (50,25) from
            // (0,0,100,50) to (10,10,200,100) gives (110,60).
            float ad = ab.Width < 0.5f ? 1f : (ac.Width / ab.Width);
            float ae = ab.Height < 0.5f ? 1f : (ac.Height / ab.Height);
            return new PointF(ac.X + (aa.X - ab.X) * ad, ac.Y + (aa.Y - ab.Y) * ae);
        }
        /// <summary>
        /// Start and end may come in any order, since a drag can go in any direction.
        /// </summary>
        protected static RectangleF NormalizeRect(PointF aa, PointF ab) => RectangleF.FromLTRB(Math.Min(aa.X, ab.X), Math.Min(aa.Y, ab.Y), Math.Max(aa.X, ab.X), Math.Max(aa.Y, ab.Y));
        protected static float DistanceToSegment(PointF aa, PointF ab, PointF ac) {
            float ad = ac.X - ab.X;
            float ae = ac.Y - ab.Y;
            float af = ad * ad + ae * ae;
            // The projection is clamped to [0,1], so points beyond an end measure to that
            // endpoint. Segments with squared length under 0.001 are treated as the point ab. For
            // (5,5) against (0,0)-(10,0) the distance is 5, and for (15,0) it is also 5.
            float ag = af < 0.001f ? 0f : Math.Clamp(((aa.X - ab.X) * ad + (aa.Y - ab.Y) * ae) / af, 0f, 1f);
            float ah = ab.X + ag * ad - aa.X;
            float ai = ab.Y + ag * ae - aa.Y;
            return (float)Math.Sqrt(ah * ah + ai * ai);
        }
    }
}
