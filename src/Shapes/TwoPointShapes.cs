using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Flyout;
using App.Settings;
using Resources;
using Shapes;

namespace Shapes {
    /// <summary>
    /// Start and End are unordered, and Bounds normalises them.
    /// </summary>
    abstract class TwoPointShape : Shape {
        public PointF Start;
        public PointF End;
        public override RectangleF Bounds => Shape.NormalizeRect(Start, End);
        public override void Offset(float dx, float dy) {
            Start = new PointF(Start.X + dx, Start.Y + dy);
            End = new PointF(End.X + dx, End.Y + dy);
        }
        public override void Remap(RectangleF from, RectangleF to) {
            Start = Shape.MapPoint(Start, from, to);
            End = Shape.MapPoint(End, from, to);
        }
        /// <summary>
        /// Copies geometry and stroke only. Subclasses copy their own fields, and Ordinal is copied
        /// only by Duplicate.
        /// </summary>
        protected T CopyTo<T>(T to) where T : TwoPointShape {
            to.Start = Start;
            to.End = End;
            to.StrokeColor = StrokeColor;
            to.StrokeWidth = StrokeWidth;
            return to;
        }
    }
}
namespace Shadows {
    sealed class RectangleShape : TwoPointShape {
        public override string Kind => LazyStringTable.GetString491();
        public override void Draw(Graphics g, PageCache ctx) {
            using (Pen pen = new Pen(StrokeColor, StrokeWidth)) {
                pen.LineJoin = LineJoin.Round;
                RectangleF aa = Bounds;
                g.DrawRectangle(pen, aa.X, aa.Y, aa.Width, aa.Height);
            }
        }
        public override bool HitTest(PointF aa, float ab) {
            RectangleF ac = Bounds;
            float ad = ab + StrokeWidth / 2f;
            RectangleF ae = RectangleF.Inflate(ac, ad, ad);
            RectangleF af = RectangleF.Inflate(ac, -ad, -ad);
            // Only a band around the outline hits, not the interior. For 100x50 with band 7, the
            // point must be inside 114x64 but outside 86x36. When the inner rectangle collapses,
            // the whole box counts.
            return ae.Contains(aa) && (!(af.Width > 0f) || !(af.Height > 0f) || !af.Contains(aa));
        }
        protected override Shape Clone() => CopyTo(new RectangleShape());
    }
    sealed class EllipseShape : TwoPointShape {
        public override string Kind => LazyStringTable.GetString493();
        public override void Draw(Graphics g, PageCache ctx) {
            using (Pen pen = new Pen(StrokeColor, StrokeWidth)) {
                RectangleF aa = Bounds;
                g.DrawEllipse(pen, aa.X, aa.Y, aa.Width, aa.Height);
            }
        }
        public override bool HitTest(PointF aa, float ab) {
            RectangleF ac = Bounds;
            float ad = ac.Width / 2f;
            float ae = ac.Height / 2f;
            // Radii under 1 would make the normalised distance explode, so the box test is used
            // instead.
            if (ad < 1f || ae < 1f) {
                return base.HitTest(aa, ab);
            }
            float af = ac.X + ad;
            float ag = ac.Y + ae;
            double ai = Math.Sqrt(Math.Pow((aa.X - af) / ad, 2) + Math.Pow((aa.Y - ag) / ae, 2));
            // A point exactly on the outline gives 1, and the allowed deviation scales by the
            // smaller radius. With radii 50 and 25, tolerance 4 and stroke 6, hits fall between
            // 0.72 and 1.28.
            double ah = (ab + StrokeWidth / 2f) / Math.Min(ad, ae);
            return Math.Abs(ai - 1) <= ah;
        }
        protected override Shape Clone() => CopyTo(new EllipseShape());
    }
    sealed class ArrowShape : TwoPointShape {
        public bool ShowShadow = false;
        public bool IsCurved = false;
        public override string Kind => LazyStringTable.GetString13();
        GraphicsPath BuildPath() {
            GraphicsPath aa = new GraphicsPath();
            if (!IsCurved) {
                aa.AddLine(Start, End);
                return aa;
            }
            float ab = (Start.X + End.X) / 2f;
            float ac = (Start.Y + End.Y) / 2f;
            float ad = End.X - Start.X;
            float ae = End.Y - Start.Y;
            // The control point sits 0.18 times the chord length off the midpoint, perpendicular
            // to the chord. For (0,0) to (100,0) it is (50,18), and both Bezier controls use it.
            PointF af = new PointF(ab - ae * 0.18f, ac + ad * 0.18f);
            aa.AddBezier(Start, af, af, End);
            return aa;
        }
        public override void Draw(Graphics g, PageCache ctx) {
            using (GraphicsPath vaa = BuildPath()) {
                // The arrowhead factor shrinks for thick pens but never goes below 3.5. Stroke 6
                // gives 4.2, and stroke 20 or more gives 3.5.
                float num = Math.Max(3.5f, 4.5f - StrokeWidth / 20f);
                // The shadow is drawn first, so the arrow covers it. It is offset by half the
                // stroke plus 2 px.
                if (ShowShadow) {
                    using (GraphicsPath path = (GraphicsPath)vaa.Clone()) {
                        using (Matrix matrix = new Matrix()) {
                            matrix.Translate(StrokeWidth * 0.5f + 2f, StrokeWidth * 0.5f + 2f);
                            path.Transform(matrix);
                            using (Pen pen = new Pen(Color.FromArgb(90, 0, 0, 0), StrokeWidth) {
                                StartCap = LineCap.Round
                            })
                            using (AdjustableArrowCap adjustableArrowCap = new AdjustableArrowCap(num, num, isFilled: true)) {
                                pen.CustomEndCap = adjustableArrowCap;
                                g.DrawPath(pen, path);
                            }
                        }
                    }
                }
                using Pen pen2 = new Pen(StrokeColor, StrokeWidth) {
                    StartCap = LineCap.Round
                };
                using AdjustableArrowCap adjustableArrowCap2 = new AdjustableArrowCap(num, num, isFilled: true);
                pen2.CustomEndCap = adjustableArrowCap2;
                g.DrawPath(pen2, vaa);
            }
        }
        /// <summary>
        /// A curved arrow is still tested against its straight chord. Extra slack of 10% of the
        /// width plus 10% of the height makes up the difference.
        /// </summary>
        public override bool HitTest(PointF aa, float ab) => Shape.DistanceToSegment(aa, Start, End) <= ab + StrokeWidth / 2f + (IsCurved ? Bounds.Width * 0.1f + Bounds.Height * 0.1f : 0f);
        protected override Shape Clone() {
            ArrowShape r = CopyTo(new ArrowShape());
            r.ShowShadow = ShowShadow;
            r.IsCurved = IsCurved;
            return r;
        }
    }
    sealed class HighlightShape : TwoPointShape {
        public override string Kind => LazyStringTable.GetString495();
        public HighlightShape() {
            // This matches ColorForName for the same string that Kind returns.
            StrokeColor = Color.FromArgb(250, 204, 21);
        }
        public override void Draw(Graphics g, PageCache ctx) {
            using SolidBrush brush = new SolidBrush(Color.FromArgb(95, StrokeColor));
            g.FillRectangle(brush, Bounds);
        }
        protected override Shape Clone() => CopyTo(new HighlightShape());
    }
    sealed class TextRegionShape : TwoPointShape {
        public int FontSize = 8;
        public bool IsLocked = false;
        public override string Kind => LazyStringTable.GetString5();
        public override void Draw(Graphics g, PageCache ctx) {
            Rectangle aa = Rectangle.Round(Bounds);
            // Regions of 1 px or less after rounding are skipped.
            if (aa.Width > 1 && aa.Height > 1) {
                BitmapPixelator.DrawPixelated(g, ctx.GetSource(), aa, FontSize);
            }
        }
        protected override Shape Clone() {
            TextRegionShape s = CopyTo(new TextRegionShape());
            s.FontSize = FontSize;
            s.IsLocked = IsLocked;
            return s;
        }
    }
}
