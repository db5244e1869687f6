using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using App.Flyout;
using Resources;

namespace App.Settings;

internal sealed class CustomTitleBar : Control
{
    private readonly Form form;

    private CustomTitleBar.FrameHookWindow frameHook;

    private Panel contentPanel;

    private bool frameDisabled;

    public static void Attach(Form form)
    {
        CustomTitleBar.LayoutTrigger trigger = new CustomTitleBar.LayoutTrigger();
        // Attaches only under a right-to-left localization, and never to borderless forms.
        if (!LocalizationHelper.IsRightToLeft() || form.FormBorderStyle == FormBorderStyle.None)
        {
            return;
        }
        // The weak table marks forms already attached without keeping them alive. A second Attach
        // on the same form does nothing.
        lock (attachedForms)
        {
            if (attachedForms.TryGetValue(form, out var _))
            {
                return;
            }
            attachedForms.Add(form, null);
        }
        trigger.Owner = new CustomTitleBar(form);
        trigger.Owner.frameHook = new CustomTitleBar.FrameHookWindow(form, trigger.Owner);
        form.HandleCreated += trigger.OnFormHandleCreated;
        form.Load += trigger.OnFormLoad;
    }

    private static readonly ConditionalWeakTable<Form, object> attachedForms = new ConditionalWeakTable<Form, object>();

    private int hoverButton = -1;

    private int pressedButton = -1;

    private readonly ToolTip toolTip = new ToolTip
    {
        InitialDelay = 500
    };

    private CustomTitleBar(Form targetForm)
    {
        form = targetForm;
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, value: true);
        SetStyle(ControlStyles.Selectable, value: false);
        TabStop = false;
        Dock = DockStyle.Top;
        base.AccessibleRole = AccessibleRole.TitleBar;
        targetForm.TextChanged += OnFormTextChanged;
        targetForm.Activated += OnFormActivated;
        targetForm.Deactivate += OnFormDeactivate;
        targetForm.SizeChanged += OnFormSizeChanged;
#if !MONO
        targetForm.DpiChanged += OnFormDpiChanged;
#endif
        targetForm.BackColorChanged += OnFormBackColorChanged;
    }

    private bool IsMirroredLayout()
    {
        if (form.RightToLeftLayout)
        {
            return form.RightToLeft == RightToLeft.Yes;
        }
        return false;
    }

    private bool UsesCustomFrame()
    {
        if (!frameDisabled)
        {
            return !this.IsMirroredLayout();
        }
        return false;
    }

    private bool IsToolWindow()
    {
        FormBorderStyle formBorderStyle = form.FormBorderStyle;
        if (formBorderStyle == FormBorderStyle.FixedToolWindow || formBorderStyle == FormBorderStyle.SizableToolWindow)
        {
            return true;
        }
        return false;
    }

    private bool IsSizable()
    {
        FormBorderStyle formBorderStyle = form.FormBorderStyle;
        if (formBorderStyle == FormBorderStyle.Sizable || formBorderStyle == FormBorderStyle.SizableToolWindow)
        {
            return true;
        }
        return false;
    }

    private bool ShowsMaximizeButton()
    {
        if (form.MaximizeBox && this.IsSizable())
        {
            return !this.IsToolWindow();
        }
        return false;
    }

    private bool ShowsMinimizeButton()
    {
        if (form.MinimizeBox)
        {
            return !this.IsToolWindow();
        }
        return false;
    }

    private int GetDpi()
    {
        if (!form.IsHandleCreated)
        {
            // Before the handle exists, 96 is used, so sizes come out unscaled.
            return 96;
        }
        return form.DeviceDpi;
    }

    private int ScaleByDpi(int value)
    {
        return (int)Math.Round((double)value * (double)this.GetDpi() / 96.0);
    }

    private void UpdateHeight()
    {
        int topOffset = frameHook?.GetPendingTopOffset() ?? 0;
        int minHeight = this.ScaleByDpi(this.IsToolWindow() ? 26 : 32);
        int maxHeight = this.ScaleByDpi(this.IsToolWindow() ? 34 : 44);
        // Follows the measured native caption height, clamped to a scaled range. At 96 DPI an
        // offset of 31 gives 32. At 144 DPI the range is 48 to 66. Before any measurement the
        // offset is 0 and the fixed 34, or 28 for tool windows, is scaled instead.
        base.Height = ((topOffset > 0) ? Math.Clamp(topOffset, minHeight, maxHeight) : this.ScaleByDpi(this.IsToolWindow() ? 28 : 34));
    }

    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
        // Height is left out of autoscaling because UpdateHeight already scales it from the DPI.
        // Scaling it here as well would apply the factor twice.
        base.ScaleControl(factor, specified & ~BoundsSpecified.Height);
    }

    private void InstallLayout()
    {
        // Runs from both HandleCreated and Load. The contentPanel check makes the second call do
        // nothing.
        if (contentPanel != null || frameDisabled || form.IsDisposed)
        {
            return;
        }
        // With a mirrored layout the native frame is kept. The hook then passes every message
        // through, and the refresh brings the native caption back.
        if (!this.UsesCustomFrame())
        {
            frameDisabled = true;
            frameHook?.RefreshFrame();
            return;
        }
        form.SuspendLayout();
        try
        {
            this.UpdateHeight();
            contentPanel = new Panel
            {
                Dock = DockStyle.Fill,
                BackColor = form.BackColor,
                Padding = form.Padding,
                Margin = Padding.Empty,
                Bounds = new Rectangle(0, base.Height, form.ClientSize.Width, Math.Max(1, form.ClientSize.Height - base.Height))
            };
            // The form's padding moves to the panel so the strip still spans the full width.
            form.Padding = Padding.Empty;
            // Snapshot first, because adding a control to the panel removes it from form.Controls
            // during the loop.
            Control[] existingControls = form.Controls.Cast<Control>().ToArray();
            contentPanel.SuspendLayout();
            foreach (Control item in existingControls)
            {
                contentPanel.Controls.Add(item);
            }
            // The Fill panel is added before the strip. Windows Forms docks the last-added control
            // first, so the strip claims the top and the panel takes the rest.
            form.Controls.Add(contentPanel);
            form.Controls.Add(this);
            contentPanel.ResumeLayout(performLayout: true);
            // Controls added to the form later are rehomed into the panel from here on.
            form.ControlAdded += OnFormControlAdded;
        }
        finally
        {
            form.ResumeLayout(performLayout: true);
        }
    }

    /// <summary>
    /// Ids are 0 close, 1 maximize and 2 minimize. Close is laid out first, so it sits at the outer
    /// edge: rightmost in left-to-right, leftmost in right-to-left.
    /// </summary>
    private List<(int Id, Rectangle Rectangle)> GetButtons()
    {
        CaptionLayout layout = new CaptionLayout
        {
            owner = this,
            buttons = new List<(int, Rectangle)>()
        };
        layout.ButtonWidth = this.ScaleByDpi(this.IsToolWindow() ? 36 : 46);
        layout.Offset = 0;
        if (form.ControlBox)
        {
            this.AddButton(0, ref layout);
        }
        if (form.ControlBox && this.ShowsMaximizeButton())
        {
            this.AddButton(1, ref layout);
        }
        if (form.ControlBox && this.ShowsMinimizeButton())
        {
            this.AddButton(2, ref layout);
        }
        return layout.buttons;
    }

    private int HitTestButton(Point location)
    {
        foreach (var (result, rectangle) in this.GetButtons())
        {
            if (rectangle.Contains(location))
            {
                return result;
            }
        }
        return -1;
    }

    protected override void WndProc(ref Message m)
    {
        if (m.Msg == 132 && base.IsHandleCreated)
        {
            Point screenPoint = new Point((short)(long)m.LParam, (short)((long)m.LParam >> 16));
            Point clientPoint = PointToClient(screenPoint);
            // Returns HTTRANSPARENT (-1) for the top resize band and for anything not over a
            // button. The hit test then falls through to the form, whose hook assigns the resize
            // or caption codes. Over a button the strip keeps the point, so it gets the mouse
            // events.
            if (this.IsSizable() && form.WindowState == FormWindowState.Normal && clientPoint.Y < this.ScaleByDpi(5) || this.HitTestButton(clientPoint) < 0)
            {
                m.Result = (IntPtr)(-1);
                return;
            }
        }
        base.WndProc(ref m);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        int button = this.HitTestButton(e.Location);
        if (button != hoverButton)
        {
            hoverButton = button;
            Invalidate();
            toolTip.SetToolTip(this, button switch
            {
                0 => LocalizationHelper.SelectByDirection(LazyStringTable.GetString168(), LazyStringTable.GetString169()), 
                1 => (form.WindowState != FormWindowState.Maximized) ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString1632(), LazyStringTable.GetString1633()) : LocalizationHelper.SelectByDirection(LazyStringTable.GetString1634(), LazyStringTable.GetString1635()), 
                2 => LocalizationHelper.SelectByDirection(LazyStringTable.GetString1636(), LazyStringTable.GetString1637()), 
                _ => null, 
            });
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        hoverButton = -1;
        pressedButton = -1;
        Invalidate();
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        if (e.Button == MouseButtons.Left)
        {
            pressedButton = this.HitTestButton(e.Location);
            Invalidate();
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        int button = pressedButton;
        pressedButton = -1;
        Invalidate();
        // A click counts only if released over the same button it was pressed on. The pressed
        // state is cleared before the action, which may close the form.
        if (e.Button != MouseButtons.Left || button < 0 || this.HitTestButton(e.Location) != button)
        {
            return;
        }
        switch (button)
        {
        case 0:
            form.Close();
            break;
        case 1:
            form.WindowState = ((form.WindowState == FormWindowState.Maximized) ? FormWindowState.Normal : FormWindowState.Maximized);
            break;
        case 2:
            form.WindowState = FormWindowState.Minimized;
            break;
        }
    }

    private Color GetBackgroundColor()
    {
        Color backColor = form.BackColor;
        // A dark form colour is kept only outside dark mode and below 0.3 brightness. Every other
        // case uses the theme surface.
        if (!(backColor.GetBrightness() < 0.3f) || ThemeManager.IsDarkMode())
        {
            return ThemeManager.SurfaceColor;
        }
        return backColor;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics graphics = e.Graphics;
        Color background = this.GetBackgroundColor();
        Color foreground = ((background.GetBrightness() < 0.5f) ? Color.FromArgb(235, 238, 245) : Color.FromArgb(24, 28, 38));
        // Inactive windows blend the text and glyphs 45% toward the background.
        if (Form.ActiveForm != form && !form.ContainsFocus)
        {
            foreground = ThemeManager.Blend(foreground, background, 0.45f);
        }
        graphics.Clear(background);
        using (Pen pen = new Pen(ThemeManager.Blend(background, foreground, 0.12f)))
        {
            graphics.DrawLine(pen, 0, base.Height - 1, base.Width, base.Height - 1);
        }
        List<(int, Rectangle)> buttons = this.GetButtons();
        int buttonsWidth = buttons.Count * this.ScaleByDpi(this.IsToolWindow() ? 36 : 46);
        foreach (var (id, rectangle) in buttons)
        {
            bool hovered = id == hoverButton;
            bool pressed = id == pressedButton && hovered;
            if (id == 0 && (hovered || pressed))
            {
                using SolidBrush solidBrush = new SolidBrush(pressed ? Color.FromArgb(148, 20, 20) : Color.FromArgb(196, 43, 28));
                graphics.FillRectangle(solidBrush, rectangle);
            }
            else if (hovered || pressed)
            {
                using SolidBrush solidBrush2 = new SolidBrush(ThemeManager.Blend(background, foreground, pressed ? 0.22f : 0.12f));
                graphics.FillRectangle(solidBrush2, rectangle);
            }
            this.DrawGlyph(graphics, id, rectangle, (id == 0 && (hovered || pressed)) ? Color.White : foreground);
        }
        int margin = this.ScaleByDpi(10);
        int iconSize = this.ScaleByDpi(16);
        // The caption buttons take the left end in right-to-left and the right end otherwise. The
        // title fills what remains inside a 10 pixel margin.
        int left = (LocalizationHelper.IsRightToLeft() ? buttonsWidth : 0);
        int right = (LocalizationHelper.IsRightToLeft() ? base.Width : (base.Width - buttonsWidth));
        Rectangle layoutRectangle = Rectangle.FromLTRB(left + margin, 0, right - margin, base.Height);
        if (form.ShowIcon && form.Icon != null && !this.IsToolWindow())
        {
            Rectangle iconRectangle = new Rectangle((LocalizationHelper.IsRightToLeft() ? (right - margin - iconSize) : (left + margin)), (base.Height - iconSize) / 2, iconSize, iconSize);
            try
            {
                using Icon icon = new Icon(form.Icon, iconSize, iconSize);
                graphics.DrawIcon(icon, iconRectangle);
            }
            catch
            {
            }
            // The title starts 8 scaled pixels past the icon, on whichever side the icon sits.
            layoutRectangle = (LocalizationHelper.IsRightToLeft() ? Rectangle.FromLTRB(left + margin, 0, iconRectangle.Left - this.ScaleByDpi(8), base.Height) : Rectangle.FromLTRB(iconRectangle.Right + this.ScaleByDpi(8), 0, right - margin, base.Height));
        }
        using Font font = FontScaling.CreateFontForControl(this, this.IsToolWindow() ? 9f : 9.5f, FontStyle.Regular);
        TextRenderer.DrawText(graphics, form.Text, font, layoutRectangle, foreground, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | (LocalizationHelper.IsRightToLeft() ? (TextFormatFlags.RightToLeft | TextFormatFlags.Right) : TextFormatFlags.Default));
    }

    private void DrawGlyph(Graphics graphics, int button, Rectangle bounds, Color color)
    {
        float size = this.ScaleByDpi(10);
        float centerX = (float)bounds.X + (float)bounds.Width / 2f;
        float centerY = (float)bounds.Y + (float)bounds.Height / 2f;
        float half = size / 2f;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        using Pen pen = new Pen(color, Math.Max(1f, (float)this.GetDpi() / 96f));
        switch (button)
        {
        case 0:
            graphics.DrawLine(pen, centerX - half, centerY - half, centerX + half, centerY + half);
            graphics.DrawLine(pen, centerX - half, centerY + half, centerX + half, centerY - half);
            break;
        case 1:
            graphics.SmoothingMode = SmoothingMode.None;
            if (form.WindowState == FormWindowState.Maximized)
            {
                // Restore glyph: the front square is shifted down-left by 22% of the glyph size,
                // 2.2 pixels at 96 DPI, and the rear square is drawn as an open outline behind it.
                float shift = size * 0.22f;
                graphics.DrawRectangle(pen, centerX - half, centerY - half + shift, size - shift, size - shift);
                graphics.DrawLines(pen, new PointF[5]
                {
                    new PointF(centerX - half + shift, centerY - half + shift),
                    new PointF(centerX - half + shift, centerY - half),
                    new PointF(centerX + half, centerY - half),
                    new PointF(centerX + half, centerY + half - shift),
                    new PointF(centerX + half - shift, centerY + half - shift)
                });
            }
            else
            {
                graphics.DrawRectangle(pen, centerX - half, centerY - half, size, size);
            }
            break;
        case 2:
            graphics.SmoothingMode = SmoothingMode.None;
            graphics.DrawLine(pen, centerX - half, centerY, centerX + half, centerY);
            break;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            toolTip.Dispose();
            // Stops routing the form's messages through this hook.
            frameHook?.ReleaseHandle();
        }
        base.Dispose(disposing);
    }

    private void OnFormTextChanged(object sender, EventArgs e)
    {
        Invalidate();
    }

    private void OnFormActivated(object sender, EventArgs e)
    {
        Invalidate();
    }

    private void OnFormDeactivate(object sender, EventArgs e)
    {
        Invalidate();
    }

    private void OnFormSizeChanged(object sender, EventArgs e)
    {
        Invalidate();
    }

    private void OnFormDpiChanged(object sender, DpiChangedEventArgs e)
    {
        if (IsHandleCreated)
        {
            // Deferred so the height is recomputed after the DPI change has been handled, when
            // DeviceDpi reflects the new monitor.
            BeginInvoke(new Action(this.UpdateHeight));
        }
    }

    private void OnFormBackColorChanged(object sender, EventArgs e)
    {
        if (contentPanel != null)
        {
            contentPanel.BackColor = form.BackColor;
        }
        Invalidate();
    }

    private void OnFormControlAdded(object sender, ControlEventArgs e)
    {
        AddedControlMover mover = new AddedControlMover();
        mover.owner = this;
        mover.addedEventArgs = e;
        if (mover.addedEventArgs.Control != this && mover.addedEventArgs.Control != contentPanel && contentPanel != null && !contentPanel.IsDisposed && form.IsHandleCreated)
        {
            // Deferred with BeginInvoke because reparenting inside ControlAdded would change
            // form.Controls during its own notification.
            form.BeginInvoke(new Action(mover.MoveAddedControl));
        }
    }

    private void AddButton(int id, ref CaptionLayout layout)
    {
        // Each button is one scaled width (46, or 36 for tool windows) and the full strip height.
        // Offset grows by that width for each button added.
        Rectangle item = (LocalizationHelper.IsRightToLeft() ? new Rectangle(layout.Offset, 0, layout.ButtonWidth, base.Height) : new Rectangle(base.Width - layout.Offset - layout.ButtonWidth, 0, layout.ButtonWidth, base.Height));
        layout.buttons.Add((id, item));
        layout.Offset += layout.ButtonWidth;
    }

    private sealed class FrameHookWindow : NativeWindow
    {
        private readonly Form form;

        private readonly CustomTitleBar titleBar;

        private int pendingTopOffset;

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags);

        [DllImport("user32.dll", EntryPoint = "IsZoomed")]
        private static extern bool IsZoomed(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRect(IntPtr hWnd, out NativeRect rect);

        public int GetPendingTopOffset()
        {
            return pendingTopOffset;
        }

        private void SetPendingTopOffset(int value)
        {
            pendingTopOffset = value;
        }

        public FrameHookWindow(Form targetForm, CustomTitleBar owner)
        {
            form = targetForm;
            titleBar = owner;
            targetForm.HandleCreated += OnHandleCreated;
            targetForm.HandleDestroyed += OnHandleDestroyed;
            if (targetForm.IsHandleCreated)
            {
                this.AttachToForm();
            }
        }

        private void AttachToForm()
        {
            // A NativeWindow holds one handle, so any earlier handle is released before the new
            // handle after a recreation is assigned.
            if (base.Handle != IntPtr.Zero)
            {
                ReleaseHandle();
            }
            AssignHandle(form.Handle);
            this.RefreshFrame();
        }

        public void RefreshFrame()
        {
            if (form.IsHandleCreated)
            {
                // Flags 55 are NOSIZE, NOMOVE, NOZORDER, NOACTIVATE and FRAMECHANGED. They force a
                // fresh WM_NCCALCSIZE without moving the window.
                SetWindowPos(form.Handle, IntPtr.Zero, 0, 0, 0, 0, 55u);
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (!titleBar.UsesCustomFrame())
            {
                base.WndProc(ref m);
                return;
            }
            // WM_NCCALCSIZE with wParam set: lParam holds the proposed window rectangle before
            // default handling and the client rectangle after it. The native caption is removed by
            // moving the client top back up, while the side and bottom borders stay native.
            if (m.Msg == 131 && m.WParam != IntPtr.Zero)
            {
                NativeRect proposed = Marshal.PtrToStructure<NativeRect>(m.LParam);
                base.WndProc(ref m);
                NativeRect client = Marshal.PtrToStructure<NativeRect>(m.LParam);
                bool maximized = IsZoomed(m.HWnd);
                if (!maximized)
                {
                    // Records the native caption plus top border height. For example, proposed top
                    // 100 and default client top 131 give 31. UpdateHeight uses it as the strip
                    // height. It is only taken when not maximized.
                    this.SetPendingTopOffset(client.Top - proposed.Top);
                }
                // A maximized window overhangs the monitor by its frame thickness, measured here
                // as the left inset, so the top is pushed down by the same amount to keep the
                // strip on screen.
                int inset = (maximized ? (client.Left - proposed.Left) : 0);
                client.Top = proposed.Top + Math.Max(0, inset);
                Marshal.StructureToPtr(client, m.LParam, fDeleteOld: false);
                m.Result = IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);
            // Only points that default handling classes as HTCLIENT (1) are reclassified. The top
            // 5 scaled pixels become HTTOP (12), or HTTOPLEFT (13) and HTTOPRIGHT (14) within 14
            // pixels of a corner. The rest of the strip outside the buttons becomes HTCAPTION (2),
            // which gives native drag and double-click maximize.
            if (m.Msg == 132 && (int)m.Result == 1 && !titleBar.IsDisposed && titleBar.IsHandleCreated && titleBar.Visible)
            {
                // lParam packs signed 16-bit screen coordinates. The short casts keep negative
                // positions on monitors left of or above the primary one.
                Point screenPoint = new Point((short)(long)m.LParam, (short)((long)m.LParam >> 16));
                GetWindowRect(m.HWnd, out var windowRect);
                int offsetY = screenPoint.Y - windowRect.Top;
                int offsetX = screenPoint.X - windowRect.Left;
                int windowWidth = windowRect.Right - windowRect.Left;
                bool canResize = titleBar.IsSizable() && !IsZoomed(m.HWnd);
                int edgeHeight = titleBar.ScaleByDpi(5);
                int cornerWidth = titleBar.ScaleByDpi(14);
                if (canResize && offsetY >= 0 && offsetY < edgeHeight)
                {
                    m.Result = (IntPtr)((offsetX < cornerWidth) ? 13 : ((offsetX >= windowWidth - cornerWidth) ? 14 : 12));
                }
                else
                {
                    Point clientPoint = titleBar.PointToClient(screenPoint);
                    if (titleBar.ClientRectangle.Contains(clientPoint) && titleBar.HitTestButton(clientPoint) < 0)
                    {
                        m.Result = (IntPtr)2;
                    }
                }
            }
        }

        private void OnHandleCreated(object sender, EventArgs e)
        {
            this.AttachToForm();
        }

        private void OnHandleDestroyed(object sender, EventArgs e)
        {
            // Released on destruction; a recreated handle is picked up again by OnHandleCreated.
            ReleaseHandle();
        }

        private struct NativeRect
        {
            public int Left;

            public int Top;

            public int Right;

            public int Bottom;
        }
    }

    private sealed class LayoutTrigger
    {
        public CustomTitleBar Owner;

        public LayoutTrigger()
        {
        }

        internal void OnFormHandleCreated(object sender, EventArgs e)
        {
            Owner.InstallLayout();
        }

        internal void OnFormLoad(object sender, EventArgs e)
        {
            Owner.InstallLayout();
        }
    }

    private sealed class AddedControlMover
    {
        public ControlEventArgs addedEventArgs;

        public CustomTitleBar owner;

        public AddedControlMover()
        {
        }

        internal void MoveAddedControl()
        {
            // Rechecked at run time, since the control may have been disposed or moved elsewhere
            // before the deferred call.
            if (!addedEventArgs.Control.IsDisposed && addedEventArgs.Control.Parent == owner.form && !owner.contentPanel.IsDisposed)
            {
                owner.contentPanel.Controls.Add(addedEventArgs.Control);
            }
        }
    }

    private struct CaptionLayout
    {
        public int Offset;

        public int ButtonWidth;

        public CustomTitleBar owner;

        public List<(int Id, Rectangle Rectangle)> buttons;
    }
}
