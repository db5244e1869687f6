/*
 * Defines shapes described by two corner points, and their concrete kinds: outlined rectangle,
 * ellipse, straight or curved arrow, translucent highlight, and a region drawn by BitmapPixelator
 * from the page source. TwoPointShape keeps Start and End in drag order and derives Bounds by
 * normalizing them, so moving and remapping act only on the two points. Each subclass clones
 * through CopyTo and then copies its own fields, and Shape.Duplicate restores the ordinal
 * afterwards. Rectangles test a ring, ellipses a normalized radius and arrows a segment distance;
 * highlights and regions use the base box test.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using App.Flyout;
using App.Settings;
using Resources;
using Shapes;

namespace Shapes {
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
        /// Copies the points, color and width but not Ordinal or subclass fields, which each Clone
        /// adds afterwards.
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
                RectangleF bounds = Bounds;
                g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
            }
        }
        /// <summary>
        /// Accepts only a band around the outline: inside the box grown by tolerance plus half the
        /// stroke, and outside the box shrunk by the same amount. If no inner box remains, the
        /// whole outer box hits. For bounds (0,0,100,50), tolerance 2 and stroke 6, the band is 5:
        /// (50,25) misses and (2,25) hits.
        /// </summary>
        public override bool HitTest(PointF point, float tolerance) {
            RectangleF bounds = Bounds;
            float band = tolerance + StrokeWidth / 2f;
            RectangleF outer = RectangleF.Inflate(bounds, band, band);
            RectangleF inner = RectangleF.Inflate(bounds, -band, -band);
            return outer.Contains(point) && (!(inner.Width > 0f) || !(inner.Height > 0f) || !inner.Contains(point));
        }
        protected override Shape Clone() => CopyTo(new RectangleShape());
    }
    sealed class EllipseShape : TwoPointShape {
        public override string Kind => LazyStringTable.GetString493();
        public override void Draw(Graphics g, PageCache ctx) {
            using (Pen pen = new Pen(StrokeColor, StrokeWidth)) {
                RectangleF bounds = Bounds;
                g.DrawEllipse(pen, bounds.X, bounds.Y, bounds.Width, bounds.Height);
            }
        }
        /// <summary>
        /// Measures the point's normalized radius, which is 1 on the outline, and accepts a
        /// deviation of the band divided by the smaller radius. For a 100×50 box, tolerance 2 and
        /// stroke 6, the limit is 5/25 = 0.2, so (50,2) at radius 0.92 hits and the center misses.
        /// </summary>
        public override bool HitTest(PointF point, float tolerance) {
            RectangleF bounds = Bounds;
            float rx = bounds.Width / 2f;
            float ry = bounds.Height / 2f;
            // A box under 2 wide or tall would divide by a near-zero radius, so it falls back to
            // the box test.
            if (rx < 1f || ry < 1f) {
                return base.HitTest(point, tolerance);
            }
            float cx = bounds.X + rx;
            float cy = bounds.Y + ry;
            double distance = Math.Sqrt(Math.Pow((point.X - cx) / rx, 2) + Math.Pow((point.Y - cy) / ry, 2));
            double maxDeviation = (tolerance + StrokeWidth / 2f) / Math.Min(rx, ry);
            return Math.Abs(distance - 1) <= maxDeviation;
        }
        protected override Shape Clone() => CopyTo(new EllipseShape());
    }
    sealed class ArrowShape : TwoPointShape {
        public bool ShowShadow = false;
        public bool IsCurved = false;
        public override string Kind => LazyStringTable.GetString13();
        GraphicsPath BuildPath() {
            GraphicsPath path = new GraphicsPath();
            if (!IsCurved) {
                path.AddLine(Start, End);
                return path;
            }
            float midX = (Start.X + End.X) / 2f;
            float midY = (Start.Y + End.Y) / 2f;
            float dx = End.X - Start.X;
            float dy = End.Y - Start.Y;
            // The control point is the midpoint moved 18% of the chord along the perpendicular
            // (-dy, dx). Both Bezier controls are equal, which gives a single bow. From (0,0) to
            // (100,0) the control is (50,18).
            PointF control = new PointF(midX - dy * 0.18f, midY + dx * 0.18f);
            path.AddBezier(Start, control, control, End);
            return path;
        }
        public override void Draw(Graphics g, PageCache ctx) {
            using (GraphicsPath arrowPath = BuildPath()) {
                // The head size shrinks as the stroke grows, from 4.5 at width 0 to a floor of 3.5
                // from width 20 on; at width 6 it is 4.2.
                float num = Math.Max(3.5f, 4.5f - StrokeWidth / 20f);
                if (ShowShadow) {
                    // The shadow is a cloned path offset by half the stroke plus 2 on both axes,
                    // drawn first in translucent black so the arrow covers it.
                    using (GraphicsPath path = (GraphicsPath)arrowPath.Clone()) {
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
                g.DrawPath(pen2, arrowPath);
            }
        }
        /// <summary>
        /// Tests against the straight chord even for curved arrows, and for those it widens the
        /// tolerance by 10% of the Bounds width plus 10% of its height. From (0,0) to (100,0)
        /// Bounds is 100×0, which adds 10.
        /// </summary>
        public override bool HitTest(PointF point, float tolerance) => Shape.DistanceToSegment(point, Start, End) <= tolerance + StrokeWidth / 2f + (IsCurved ? Bounds.Width * 0.1f + Bounds.Height * 0.1f : 0f);
        protected override Shape Clone() {
            ArrowShape r = CopyTo(new ArrowShape());
            r.ShowShadow = ShowShadow;
            r.IsCurved = IsCurved;
            return r;
        }
    }
    sealed class HighlightShape : TwoPointShape {
        public override string Kind => LazyStringTable.GetString495();
        /// <summary>
        /// The constructor sets its own default color, and CopyTo overwrites it when cloning.
        /// </summary>
        public HighlightShape() {
            StrokeColor = Color.FromArgb(250, 204, 21);
        }
        public override void Draw(Graphics g, PageCache ctx) {
            using SolidBrush brush = new SolidBrush(Color.FromArgb(95, StrokeColor));
            g.FillRectangle(brush, Bounds);
        }
        protected override Shape Clone() => CopyTo(new HighlightShape());
    }
    sealed class TextRegionShape : TwoPointShape {
        /// <summary>
        /// Passed to BitmapPixelator as its size argument; redaction sets it from the tool size
        /// with a floor of 12.
        /// </summary>
        public int FontSize = 8;
        public bool IsLocked = false;
        public override string Kind => LazyStringTable.GetString5();
        public override void Draw(Graphics g, PageCache ctx) {
            Rectangle region = Rectangle.Round(Bounds);
            // Rounds the bounds to whole pixels and skips regions 1 pixel or less in either
            // direction.
            if (region.Width > 1 && region.Height > 1) {
                BitmapPixelator.DrawPixelated(g, ctx.GetSource(), region, FontSize);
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
