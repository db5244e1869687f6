using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Resources;

// The interactive screen color picker. Virtual-desktop coordinates are used throughout so
// captures and hits line up on multi-monitor setups and across negative-origin displays.
namespace App.Flyout;

internal static class ScreenColorPicker
{
    private static bool isPicking;

    /// <summary>Captures the virtual screen and lets the user pick a single pixel. Esc or a non-left click aborts.</summary>
    public static Color? PickScreenColor()
    {
        if (isPicking)
        {
            return null;
        }

        isPicking = true;
        try
        {
            Rectangle virtualScreen = SystemInformation.VirtualScreen;
            if (virtualScreen.Width < 1 || virtualScreen.Height < 1)
            {
                return null;
            }

            Bitmap bitmap;
            try
            {
                bitmap = new Bitmap(virtualScreen.Width, virtualScreen.Height, PixelFormat.Format32bppRgb);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(virtualScreen.Location, Point.Empty, virtualScreen.Size, CopyPixelOperation.SourceCopy);
                }
            }
            catch (Exception exception)
            {
                Logger.LogError(LazyStringTable.ff() + exception.Message);
                return null;
            }

            using (bitmap)
            {
                using ScreenColorPicker.ColorPickerOverlay overlay = new(bitmap, virtualScreen);
                overlay.ShowDialog();
                return overlay.GetPickedColor();
            }
        }
        finally
        {
            isPicking = false;
        }
    }

    public static string PickedHex = LazyStringTable.GetString0();

    // Full-screen overlay that follows the cursor. The bitmap is the virtual-screen
    // capture, so the visible pixel under the cursor is sampled locally (no per-mouse-move GDI).
    private sealed class ColorPickerOverlay : Form
    {
        private readonly Bitmap capture;
        private readonly Rectangle screenBounds;
        private readonly ScreenColorPicker.PickerMagnifier magnifier;
        private Color? pickedColor;

        [DllImport("user32.dll")]
        private static extern bool SetLayeredWindowAttributes(IntPtr hwnd, int crKey, byte bAlpha, int dwFlags);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

        public Color? GetPickedColor()
        {
            return pickedColor;
        }

        private void SetPickedColor(Color? color)
        {
            pickedColor = color;
        }

        public ColorPickerOverlay(Bitmap bitmap, Rectangle bounds)
        {
            capture = bitmap;
            screenBounds = bounds;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            AutoScaleMode = AutoScaleMode.None;
            ShowInTaskbar = false;
            TopMost = true;
            KeyPreview = true;
            BackColor = Color.Black;
            Bounds = bounds;
            Cursor = Cursors.Cross;
            magnifier = new ScreenColorPicker.PickerMagnifier(bitmap, bounds);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x00080000 | 0x00000080; // WS_EX_LAYERED | WS_EX_TOOLWINDOW
                return createParams;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SetLayeredWindowAttributes(base.Handle, 0, 1, 0x2); // LWA_ALPHA
            ModeRouter.RouteHandle(base.Handle);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            SetWindowPos(base.Handle, new IntPtr(-1), screenBounds.X, screenBounds.Y, screenBounds.Width, screenBounds.Height, 0x0010); // HWND_TOPMOST, SWP_NOACTIVATE
            Activate();
            magnifier.Show(this);
            UpdateMagnifier();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x02E0) // WM_DPICHANGED
            {
                return; // keep the bounds matched to the capture
            }
            base.WndProc(ref m);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            UpdateMagnifier();
        }

        private void UpdateMagnifier()
        {
            if (IsDisposed)
            {
                return;
            }

            magnifier.ShowAt(Cursor.Position, SampleColor(Cursor.Position));
        }

        private Color SampleColor(Point screenPoint)
        {
            int x = Math.Clamp(screenPoint.X - screenBounds.X, 0, capture.Width - 1);
            int y = Math.Clamp(screenPoint.Y - screenBounds.Y, 0, capture.Height - 1);
            Color pixel = capture.GetPixel(x, y);
            return Color.FromArgb(255, pixel.R, pixel.G, pixel.B);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                SetPickedColor(SampleColor(Cursor.Position));
            }
            CloseWith(e.Button == MouseButtons.Left ? LazyStringTable.Ww() : LazyStringTable.WW());
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Arrow keys nudge the cursor for single-pixel picks (Shift = 10px).
            int step = e.Shift ? 10 : 1;
            Point position = Cursor.Position;
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    CloseWith(LazyStringTable.WX());
                    break;
                case Keys.Enter:
                case Keys.Space:
                    SetPickedColor(SampleColor(position));
                    CloseWith(LazyStringTable.Wx());
                    break;
                case Keys.Left:
                    Cursor.Position = new Point(position.X - step, position.Y);
                    UpdateMagnifier();
                    break;
                case Keys.Right:
                    Cursor.Position = new Point(position.X + step, position.Y);
                    UpdateMagnifier();
                    break;
                case Keys.Up:
                    Cursor.Position = new Point(position.X, position.Y - step);
                    UpdateMagnifier();
                    break;
                case Keys.Down:
                    Cursor.Position = new Point(position.X, position.Y + step);
                    UpdateMagnifier();
                    break;
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Route arrows to KeyDown so they nudge the cursor.
            Keys keys = keyData & Keys.KeyCode;
            if (keys == Keys.Left || keys == Keys.Up || keys == Keys.Right || keys == Keys.Down)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        private void CloseWith(string result)
        {
            ScreenColorPicker.PickedHex = result;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                magnifier.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    // Top-level cursor companion: the magnified region and the value/hex swatch.
    private sealed class PickerMagnifier : Form
    {
        private const int GridCells = 11;
        private readonly Bitmap capture;
        private readonly Rectangle screenBounds;
        private Point cursorPoint;
        private Color currentColor;

        [DllImport("user32.dll")]
        private static extern bool SetLayeredWindowAttributes(IntPtr hwnd, int crKey, byte bAlpha, int dwFlags);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint(Point pt, int dwFlags);

        [DllImport("shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr hmonitor, int dpiType, out uint dpiX, out uint dpiY);

        // Scale of the monitor under the cursor, so the panel keeps the same physical size at any DPI.
        private float dpiScale = 1f;

        public PickerMagnifier(Bitmap bitmap, Rectangle bounds)
        {
            capture = bitmap;
            screenBounds = bounds;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            AutoScaleMode = AutoScaleMode.None;
            ShowInTaskbar = false;
            TopMost = true;
            DoubleBuffered = true;
            BackColor = Color.FromArgb(24, 28, 36);
        }

        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x08000000 | 0x00080000 | 0x00000080 | 0x00000020; // NOACTIVATE | LAYERED | TOOLWINDOW | TRANSPARENT
                return createParams;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            SetLayeredWindowAttributes(base.Handle, 0, 255, 0x2);
            ModeRouter.RouteHandle(base.Handle);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x02E0) // WM_DPICHANGED
            {
                return; // sizing is driven by ShowAt
            }
            base.WndProc(ref m);
        }

        public void ShowAt(Point screenPoint, Color color)
        {
            cursorPoint = screenPoint;
            currentColor = color;
            float scale = 1f;
            try
            {
                if (GetDpiForMonitor(MonitorFromPoint(screenPoint, 2), 0, out uint dpiX, out var _) == 0 && dpiX > 0)
                {
                    scale = (float)dpiX / 96f;
                }
            }
            catch
            {
                // Old Windows lacks per-monitor DPI: 100% is still the correct assumption.
            }
            dpiScale = scale;
            int width = (int)(136f * scale);
            int height = (int)(172f * scale);
            int offset = (int)(22f * scale);
            Rectangle bounds = Screen.FromPoint(screenPoint).Bounds;
            int x = screenPoint.X + offset;
            int y = screenPoint.Y + offset;
            if (x + width > bounds.Right)
            {
                x = screenPoint.X - offset - width;
            }
            if (y + height > bounds.Bottom)
            {
                y = screenPoint.Y - offset - height;
            }
            SetWindowPos(base.Handle, new IntPtr(-1), x, y, width, height, 0x0050); // HWND_TOPMOST, SWP_NOACTIVATE | SWP_SHOWWINDOW
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            int clientWidth = base.ClientSize.Width;
            int margin = (int)(6f * dpiScale); // horizontal margin
            int zoomSize = clientWidth - 2 * margin;
            float cellSize = (float)zoomSize / 11f;
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
            Rectangle source = new(cursorPoint.X - screenBounds.X - 5, cursorPoint.Y - screenBounds.Y - 5, 11, 11);
            RectangleF zoomRect = new(margin, margin, zoomSize, zoomSize);
            using (SolidBrush background = new(Color.Black))
            {
                graphics.FillRectangle(background, zoomRect);
            }
            graphics.DrawImage(capture, zoomRect, source, GraphicsUnit.Pixel);
            graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Default;
            RectangleF centerCell = new(margin + cellSize * 5f, margin + cellSize * 5f, cellSize, cellSize);
            using (Pen outerPen = new(Color.Black, 3f))
            {
                graphics.DrawRectangle(outerPen, centerCell.X, centerCell.Y, centerCell.Width, centerCell.Height);
            }
            using (Pen innerPen = new(Color.White, 1.4f))
            {
                graphics.DrawRectangle(innerPen, centerCell.X, centerCell.Y, centerCell.Width, centerCell.Height);
            }
            int swatchTop = margin + zoomSize + margin;
            int swatchSize = base.ClientSize.Height - swatchTop - margin;
            using (SolidBrush swatchBrush = new(currentColor))
            {
                graphics.FillRectangle(swatchBrush, margin, swatchTop, swatchSize, swatchSize);
            }
            using (Pen swatchPen = new(Color.FromArgb(120, 255, 255, 255)))
            {
                graphics.DrawRectangle(swatchPen, margin, swatchTop, swatchSize, swatchSize);
            }
            using Font hexFont = new(LazyStringTable.GetString21(), 11f * dpiScale, FontStyle.Bold, GraphicsUnit.Pixel);
            using Font rgbFont = new(LazyStringTable.GetString21(), 9.5f * dpiScale, GraphicsUnit.Pixel);
            TextRenderer.DrawText(graphics, HexColor.ToHexString(currentColor), hexFont, new Rectangle(margin + swatchSize + margin, swatchTop, clientWidth - swatchSize - 3 * margin, swatchSize / 2 + 2), Color.White, TextFormatFlags.Bottom | TextFormatFlags.NoPadding);
            TextRenderer.DrawText(graphics, currentColor.R.ToString() + LazyStringTable.GetString117() + currentColor.G.ToString() + LazyStringTable.GetString117() + currentColor.B.ToString(), rgbFont, new Rectangle(margin + swatchSize + margin, swatchTop + swatchSize / 2 + 2, clientWidth - swatchSize - 3 * margin, swatchSize / 2), Color.FromArgb(170, 180, 196), TextFormatFlags.Top | TextFormatFlags.NoPadding);
            using Pen borderPen = new(Color.FromArgb(80, 90, 108));
            graphics.DrawRectangle(borderPen, 0, 0, base.ClientSize.Width - 1, base.ClientSize.Height - 1);
        }
    }
}
