/*
 * Draws a horizontal slider with a thin rounded track, a part filled up to the thumb, and a white
 * round thumb with a shadow and a coloured ring. A left press captures the mouse and starts a
 * drag. Each move turns the x position, through the track range and a power curve for wide ranges,
 * into an integer value, repaints, and notifies value-changed handlers. Release or loss of capture
 * ends the drag and fires the released handlers. SetValue changes the value from code without
 * notifying anyone.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Settings
{
    /// <summary>
    /// منزلق أفقي أنيق: مسار نحيل ومقبض دائري.
    /// </summary>
    internal sealed class SliderControl : Control
    {
        private readonly int _minimum;
        private readonly int _maximum;
        /// <summary>
        /// Stays within _minimum.._maximum because the constructor and SetValue clamp it, and
        /// ValueFromPosition clamps the position first.
        /// </summary>
        private int _value;
        /// <summary>
        /// Set from a left press until EndDrag. It gates updates on mouse move and lets EndDrag run
        /// its body only once per drag.
        /// </summary>
        private bool _dragging;
        private bool _hovered;

        public Color GetFillColor() => _fillColor;
        public void SetFillColor(Color color) => _fillColor = color;

        private Color _fillColor = ThemeManager.PrimaryColor;                // لون الجزء الممتلئ (قابل للتغيير)

        private Action? _pressed;                                            // عند بدء السحب/اللمس
        private Action? _released;                                           // عند الانتهاء
        private Action<int>? _valueChanged;                                  // مع كل تغيير قيمة
        /// <summary>
        /// Delegate.Combine appends, so a handler added twice runs twice.
        /// </summary>
        public void AddPressed(Action handler) => _pressed = (Action?)Delegate.Combine(_pressed, handler);
        public void RemovePressed(Action handler) => _pressed = (Action?)Delegate.Remove(_pressed, handler);
        public void AddReleased(Action handler) => _released = (Action?)Delegate.Combine(_released, handler);
        public void RemoveReleased(Action handler) => _released = (Action?)Delegate.Remove(_released, handler);
        public void AddValueChanged(Action<int> handler) => _valueChanged = (Action<int>?)Delegate.Combine(_valueChanged, handler);
        public void RemoveValueChanged(Action<int> handler) => _valueChanged = (Action<int>?)Delegate.Remove(_valueChanged, handler);

        public SliderControl(int minimum, int maximum, int value)
        {
            _minimum = minimum;
            // Maximum is forced at least one above minimum, so the divisor in ThumbPosition is
            // never zero. For example, (5, 5) becomes 5..6.
            _maximum = Math.Max(minimum + 1, maximum);
            _value = Math.Clamp(value, _minimum, _maximum);
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            BackColor = Color.Transparent;
            RightToLeft = RightToLeft.No;       // قيمة ثابتة لا يقلبها الانعكاس
            Cursor = Cursors.Hand;
            AccessibleRole = AccessibleRole.Slider;
        }

        public int GetValue() => _value;
        public void SetValue(int value)
        {
            value = Math.Clamp(value, _minimum, _maximum);
            // An unchanged value skips the repaint. This path raises no value-changed
            // notification, unlike dragging.
            if (value == _value) return;
            _value = value;
            Invalidate();
        }

        // النطاقات الضيقة تبقى خطية؛ الأوسع تُضغط بمنحنى أسّي كي تتسع
        // المسافة المخصصة للقيم الدنيا.
        private float CurveExponent() => (_maximum - _minimum) < 150 ? 1f : 2.2f;

        /// <summary>
        /// Inverse of ValueFromPosition. For 0..1000 and value 250, 0.25^(1/2.2) ≈ 0.53, so the
        /// thumb sits just past the middle.
        /// </summary>
        private float ThumbPosition()
            => (float)Math.Pow((_value - _minimum) / (float)(_maximum - _minimum), 1 / CurveExponent());   // موقع المقبض 0..1

        /// <summary>
        /// For 0..1000, position 0.5 gives 1000 × 0.5^2.2 ≈ 217.7, which rounds to 218. Positions
        /// past either end clamp to minimum or maximum.
        /// </summary>
        private int ValueFromPosition(float position)                        // عكس الموقع ← قيمة
            => _minimum + (int)Math.Round((_maximum - _minimum) * Math.Pow(Math.Clamp(position, 0f, 1f), CurveExponent()));

        /// <summary>
        /// Radius is 36% of the height, but at least 6. A height of 30 gives 10.8.
        /// </summary>
        private float ThumbRadius() => Math.Max(6f, Height * 0.36f);

        /// <summary>
        /// Track ends are inset by the radius plus 1 px, so the unscaled thumb fits inside the
        /// width at either extreme.
        /// </summary>
        private (float Left, float Right) TrackRange => (ThumbRadius() + 1, Width - ThumbRadius() - 1);

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            _hovered = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hovered = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            _dragging = true;
            // Capture keeps move and up events arriving while the pointer is outside the control.
            Capture = true;
            _pressed?.Invoke();
            // The value jumps to the press point at once, so a click on the track moves the thumb
            // there.
            UpdateFromMouse(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging) UpdateFromMouse(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Runs for any button. EndDrag does nothing if no drag is active.
            EndDrag();
        }

        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            base.OnMouseCaptureChanged(e);
            EndDrag();                            // التقاط ملغى (مثل فقد النافذة)
        }

        private void EndDrag()
        {
            if (!_dragging) return;
            // The flag is cleared before capture is released, so any capture-changed callback this
            // triggers returns at the guard.
            _dragging = false;
            Capture = false;
            Invalidate();
            _released?.Invoke();
        }

        private void UpdateFromMouse(int mouseX)
        {
            (float Left, float Right) range = TrackRange;
            // Math.Max(1, …) keeps the divisor positive when the control is narrower than two
            // thumbs.
            int value = ValueFromPosition((mouseX - range.Left) / Math.Max(1, range.Right - range.Left));
            if (value == _value) return;
            _value = value;
            Invalidate();
            // The new value is stored before handlers run, so GetValue inside a handler matches
            // the argument.
            _valueChanged?.Invoke(value);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            (float Left, float Right) range = TrackRange;
            float cy = Height / 2f;
            // Track thickness is 16% of the height, but at least 3 px.
            float th = Math.Max(3f, Height * 0.16f);
            float tx = range.Left + (range.Right - range.Left) * ThumbPosition();

            using (GraphicsPath track = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(range.Left, cy - th / 2, range.Right - range.Left, th), th / 2))
            using (var inactive = new SolidBrush(ThemeManager.Blend(ThemeManager.BorderColor, ThemeManager.SurfaceAltColor, 0.1f)))      // باهت مدروس لكلتا السمتين
                graphics.FillPath(inactive, track);
            // Skipped when the fill is under half a pixel long, which happens at the minimum
            // value.
            if (tx - range.Left > .5f)
                using (GraphicsPath fill = GraphicsHelpers.CreateRoundedRectPath(new RectangleF(range.Left, cy - th / 2, tx - range.Left, th), th / 2))
                using (var active = new SolidBrush(GetFillColor()))
                    graphics.FillPath(active, fill);

            // The thumb grows 8% while dragging and 4% while hovered.
            float r = ThumbRadius() * (_dragging ? 1.08f : _hovered ? 1.04f : 1);
            using (var shadow = new SolidBrush(Color.FromArgb(50, 0, 0, 0)))     // عمق مسطح بلا وهج
                graphics.FillEllipse(shadow, tx - r, cy - r + 1.5f, 2 * r, 2 * r);
            using (var thumb = new SolidBrush(Color.White))
                graphics.FillEllipse(thumb, tx - r, cy - r, 2 * r, 2 * r);
            // Ring width scales with the radius, but is at least 2 px.
            using (var ring = new Pen(GetFillColor(), Math.Max(2, r * .28f)))
                graphics.DrawEllipse(ring, tx - r + 1, cy - r + 1, 2 * r - 2, 2 * r - 2);
        }
    }
}
