using App.Access;
using App.Flyout;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace App.Settings
{
    /// <summary>
    /// شريحة شفافة في شريط الحالة: رمز (ث.أ) + نص.
    /// </summary>
    internal sealed class TagBar : Control
    {
        /// <summary>بيانات شريحة واحدة.</summary>
        internal sealed class TagItem
        {
            public string? Key;
            public string? Glyph;
            public string? Caption;
            public string? Tooltip;                   // تلميح (tooltip) خاص بالشريحة
            public Color TextColor = Color.Empty;
            public Color BadgeColor = Color.Empty;    // دائرة الحالة الرقمية
            public bool HasSeparatorBefore;           // فاصل قبل هذه الشريحة
            public bool IsDisabled;                   // شريحة عرض فقط (غير تفاعلية)
            public int MinWidth;                      // عرض مُبقى عند التجديد
            public Rectangle Bounds;
        }

        /// <summary>
        /// قائمة الشرائح بترتيب العرض. في الواجهة العربية تبدأ الشرائح
        /// من الهامش الأيمن ويسبق النص رمزه بصرياً.
        /// </summary>
        public readonly List<TagItem> Items = new List<TagItem>();

        /// <summary>
        /// When this is false, IsMirrored() is always false, so a display-only bar keeps
        /// left-to-right order even in a right-to-left interface.
        /// </summary>
        private bool _interactive = true;
        public bool GetInteractive() => _interactive;
        public void SetInteractive(bool value) => _interactive = value;

        private Color _tintColor;
        public Color GetTintColor() => _tintColor;
        public void SetTintColor(Color color) => _tintColor = color;

        /// <summary>واجهة عربية تبدأ الشريحة من هامشها الأيمن.</summary>
        private bool IsMirrored() => GetInteractive() && LocalizationHelper.IsRightToLeft();

        private readonly ToolTip _toolTip = new() { InitialDelay = 400 };
        private TagItem? _hoverItem;
        private TagItem? _pressedItem;

        // يُستدعى عند النقر على شريحة بمفتاحها.
        private Action<string>? _activated;
        /// <summary>
        /// Delegate.Combine adds the handler again if it is already present, so it would then run
        /// once per registration. Delegate.Remove takes out only the last matching entry.
        /// </summary>
        public void AddActivated(Action<string> handler) => _activated = (Action<string>?)Delegate.Combine(_activated, handler);
        public void RemoveActivated(Action<string> handler) => _activated = (Action<string>?)Delegate.Remove(_activated, handler);

        public TagBar()
        {
            // UserPaint with AllPaintingInWmPaint and double buffering means OnPaint draws
            // everything, including the transparent background. ResizeRedraw repaints the whole
            // control on every resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.SupportsTransparentBackColor, true);
            // A bar that is not selectable never takes keyboard focus, so clicks do not move focus
            // away from other controls.
            SetStyle(ControlStyles.Selectable, false);
            // شفافة وتترك خط شريط الحالة الفاصل يمر — الشكل الفعلي يُرسم في OnPaint.
            BackColor = Color.Transparent;
            // The tint is picked once, when the control is built. Later theme switches need
            // SetTintColor.
            _tintColor = ThemeManager.IsDarkMode() ? Color.FromArgb(30, 34, 42) : Color.White;
            Font = FontScaling.CreateTrackedFont(9.5f, FontStyle.Regular);
            // المؤشر العام (الأسهم)؛ يتغير إلى اليد فوق الشرائح التفاعلية.
            Cursor = Cursors.Default;
        }

        /// <summary>يضيف شريحة.</summary>
        public TagItem AddItem(string key, string glyph, string caption, Color? textColor = null, bool separatorBefore = false, string? tooltip = null)
        {
            // AddItem does not call Relayout. Items added after the handle exists stay unplaced
            // until Relayout is called.
            TagItem item = new() { Key = key, Glyph = glyph, Caption = caption, TextColor = textColor ?? Color.Empty, HasSeparatorBefore = separatorBefore, Tooltip = tooltip };
            Items.Add(item);
            return item;
        }

        /// <summary>تجديد نص شريحة باسمها.</summary>
        public void SetItemText(string key, string caption)
        {
            // Only the first chip with a matching key is updated. An unknown key or an unchanged
            // caption skips the relayout.
            TagItem? item = Items.Find(candidate => candidate.Key == key);
            if (item == null || item.Caption == caption) return;
            item.Caption = caption;
            Relayout();
        }

        /// <summary>يحسب مواضع الشرائح من قياساتها ويضبط عرض البنية.</summary>
        public void Relayout()
        {
            int dpi = FontScaling.GetControlDpi(this);
            // Math.Round rounds halves to even. At 144 dpi Scale(10) = 15. At 120 dpi Scale(10) =
            // 12.5, which rounds to 12.
            int Scale(int value) => (int)Math.Round(value * dpi / 96.0);   // قياسات منطقية ← بكسلات فعلية
            int padding = Scale(10);
            int iconSize = Scale(16);
            int gap = Scale(6);
            int barHeight = Scale(36);
            int x = Scale(4);
            // A screen device context allows measuring before this control has a handle. Text is
            // measured with a font made for the target dpi, not with Font.
            using (var g = Graphics.FromHwnd(IntPtr.Zero))
            using (Font font = FontScaling.CreateFontForDpi(dpi, 9.5f, FontStyle.Regular))
                foreach (TagItem item in Items)
                {
                    if (item.HasSeparatorBefore) x += Scale(5);
                    int textWidth = string.IsNullOrEmpty(item.Caption) ? 0
                        : TextRenderer.MeasureText(g, item.Caption!, font, Size.Empty, TextFormatFlags.NoPadding).Width;
                    bool hasIcon = item.Glyph != null || item.BadgeColor != Color.Empty;
                    // At 96 dpi, a 40 px caption with an icon gives 16 + 6 + 40 + 2*10 = 82 px.
                    int width = (hasIcon ? iconSize : 0) + (hasIcon && textWidth > 0 ? gap : 0) + textWidth + 2 * padding;
                    // An icon alone is 16 + 2*8 = 32 px at 96 dpi, whatever the padding.
                    if (hasIcon && textWidth == 0) width = iconSize + 2 * Scale(8);      // رمز وحده: مربع متوازن
                    // An empty chip stays 0 wide and ignores MinWidth, so it takes up only its
                    // separator gap.
                    if (!hasIcon && textWidth == 0) width = 0;                           // فاصل بلا محتوى
                    else width = Math.Max(width, Scale(item.MinWidth));                  // عرض مُبقى عند التجديد
                    // A 3 px inset at top and bottom leaves 36 - 6 = 30 px of chip height at 96
                    // dpi.
                    item.Bounds = new Rectangle(x, Scale(3), width, barHeight - 2 * Scale(3));
                    x += width;
                }
            // The bar sizes itself to its chips plus a 4 px end margin. Width must be set here
            // before the mirroring below reads it.
            Size = new Size(x + Scale(4), barHeight);
            // Each chip is reflected inside the bar. With Width 100, a chip at 4..34 moves to
            // 66..96.
            if (IsMirrored())                                                            // ابدأ الشرائح من هامش البنية الأيمن
                foreach (TagItem item in Items)
                    item.Bounds = new Rectangle(Width - item.Bounds.Right, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
            Invalidate();
        }

        /// <summary>
        /// Chips with no key or marked disabled never receive hover or clicks. Where bounds
        /// overlap, the first chip wins.
        /// </summary>
        private TagItem? FindItemAt(Point point)
            => Items.Find(item => item.Key != null && !item.IsDisabled && item.Bounds.Contains(point));

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Chips added before the handle existed are placed here, once.
            if (Items.Count > 0) Relayout();   // تصميم الشرائح يتم مرة واحدة بعد البناء
        }

#if !MONO
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            if (Items.Count > 0) Relayout();
        }
#endif

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            TagItem? item = FindItemAt(e.Location);
            // Cursor, tooltip and repaint are reassigned only when the hovered chip changes, not
            // on every mouse move.
            if (item == _hoverItem) return;
            _hoverItem = item;
            Cursor = item != null ? Cursors.Hand : Cursors.Default;
            // The tooltip falls back to the caption. Over empty space both are null, which clears
            // it.
            _toolTip.SetToolTip(this, item?.Tooltip ?? item?.Caption);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _hoverItem = null;
            // Dropping the pressed chip means a press that leaves the bar cannot later finish as a
            // click.
            _pressedItem = null;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _pressedItem = FindItemAt(e.Location);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            TagItem? item = FindItemAt(e.Location);
            // A click needs the left button pressed and released over the same chip.
            bool clicked = e.Button == MouseButtons.Left && item != null && item == _pressedItem;
            // State is reset and a repaint requested before the handler runs, so a handler that
            // changes Items sees a settled bar.
            _pressedItem = null;
            Invalidate();
            if (clicked) _activated?.Invoke(item!.Key!);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // غلاف على شكل حبة: تعبئة صلبة وحافة رقيقة.
            using (GraphicsPath shellPath =
                   GraphicsHelpers.CreateRoundedRectPath(new RectangleF(0.5f, 0.5f, Width - 1.5f, Height - 1.5f), (Height - 1) / 2f))
            {
                using (SolidBrush fill = new(GetTintColor()))
                    graphics.FillPath(fill, shellPath);
                using (Pen border = new(ThemeManager.Blend(GetTintColor(), ThemeManager.TextColor, 0.18f)))
                    graphics.DrawPath(border, shellPath);
            }

            // These sizes must match Scale(16) and Scale(6) in Relayout, or content will not be
            // centred in the measured bounds.
            int iconSize = LogicalToDeviceUnits(16);
            int gap = LogicalToDeviceUnits(6);
            foreach (TagItem item in Items)
            {
                // فاصل: خط رأسي خفيف، لا شريط بلون مغاير للبنية.
                if (item.HasSeparatorBefore)
                    using (var rulePen = new Pen(ThemeManager.Blend(GetTintColor(), ThemeManager.TextColor, 0.16f)))
                    {
                        // The rule sits 3 px outside the chip, inside the 5 px gap Relayout left.
                        // When mirrored, that gap lies to the chip's right.
                        int rx = IsMirrored() ? item.Bounds.Right + LogicalToDeviceUnits(3)
                                              : item.Bounds.X - LogicalToDeviceUnits(3);
                        graphics.DrawLine(rulePen, rx, LogicalToDeviceUnits(9),
                            rx, Height - LogicalToDeviceUnits(9));
                    }
                // Only interactive chips are highlighted. Pressed uses alpha 46, hover uses 26.
                if (item.Key != null && !item.IsDisabled && (item == _hoverItem || item == _pressedItem))
                    using (GraphicsPath pill = GraphicsHelpers.CreateRoundedRectPath(item.Bounds, item.Bounds.Height / 2f))
                    using (var hover = new SolidBrush(Color.FromArgb(item == _pressedItem ? 46 : 26, ThemeManager.TextColor)))
                        graphics.FillPath(hover, pill);

                // لون الشريحة: لونها الخاص إن وُجد، وإلا لون النص (ممزوجاً
                // قليلاً بلون البنية للشرائح التفاعلية).
                Color accent = item.TextColor.IsEmpty
                    ? (item.Key == null ? ThemeManager.TextColor : ThemeManager.Blend(ThemeManager.TextColor, GetTintColor(), 0.08f)) : item.TextColor;

                int tw = string.IsNullOrEmpty(item.Caption) ? 0
                    : TextRenderer.MeasureText(graphics, item.Caption!, Font, Size.Empty, TextFormatFlags.NoPadding).Width;
                bool hasIcon = item.Glyph != null || item.BadgeColor != Color.Empty;
                int content = (hasIcon ? iconSize : 0) + (hasIcon && tw > 0 ? gap : 0) + tw;
                // Content is centred in the chip. An 82 px chip with 62 px of content starts at X
                // + 10.
                int ix = item.Bounds.X + (item.Bounds.Width - content) / 2;

                // الترتيب البصري يتبع اتجاه الواجهة: في العربية يسبق النص
                // رمزه بصرياً.
                bool textFirst = IsMirrored() && tw > 0;
                int iconX = textFirst ? ix + tw + gap : ix;
                int textX = textFirst ? ix : ix + (hasIcon ? iconSize + gap : 0);

                RectangleF iconRect = new(iconX, item.Bounds.Y + (item.Bounds.Height - iconSize) / 2f, iconSize, iconSize);
                // A badge takes precedence: if BadgeColor is set, Glyph is not drawn.
                if (item.BadgeColor != Color.Empty)                    // دائرة رقمية بحرفها
                {
                    using (var fill = new SolidBrush(item.BadgeColor))
                    using (var ring = new Pen(ThemeManager.Blend(GetTintColor(), ThemeManager.TextColor, 0.35f), Math.Max(1f, LogicalToDeviceUnits(1))))
                    {
                        graphics.FillEllipse(fill, iconRect);
                        graphics.DrawEllipse(ring, iconRect);
                    }
                }
                else if (item.Glyph != null)
                    SymbolRenderer.DrawSymbol(graphics, item.Glyph, iconRect, accent, 2.4f, false);   // رمز ملوّن

                if (tw > 0)
                    TextRenderer.DrawText(graphics, item.Caption, Font,
                        new Rectangle(textX, item.Bounds.Y, tw + 2, item.Bounds.Height),
                        accent, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The bar owns its ToolTip and releases it together with itself.
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
