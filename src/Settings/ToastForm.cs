/*
 * ShowToast builds a borderless top-most form sized to its wrapped message, places it by the
 * working area of the screen under the cursor, shows it and starts a timer whose single tick
 * closes it. OnPaint draws the text inside the same padding the size was measured with, aligned
 * right for right-to-left languages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Flyout;

namespace App.Settings
{
    /// <summary>
    /// A short message at the bottom right of the screen under the cursor that closes itself
    /// after some seconds. It never takes focus, so the window the user works in keeps it.
    /// </summary>
    internal sealed class ToastForm : Form
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private readonly string message;

        private ToastForm(string message, int seconds)
        {
            this.message = message;
            base.FormBorderStyle = FormBorderStyle.None;
            base.StartPosition = FormStartPosition.Manual;
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.BackColor = Color.FromArgb(15, 23, 42);
            base.ForeColor = Color.White;
            base.RightToLeft = LocalizationHelper.IsRightToLeft() ? RightToLeft.Yes : RightToLeft.No;
            int padding = LogicalToDeviceUnits(14);
            // Width is capped at 360 logical units and height left open (0), so long text wraps
            // into more lines instead of widening the toast.
            Size text = TextRenderer.MeasureText(message, Font, new Size(LogicalToDeviceUnits(360), 0), TextFormatFlags.WordBreak);
            base.Size = new Size(text.Width + 2 * padding, text.Height + 2 * padding);
            Rectangle area = Screen.FromPoint(Cursor.Position).WorkingArea;
            // Inset by the padding from the working area, which leaves out the taskbar.
            base.Location = new Point(area.Right - base.Width - padding, area.Bottom - base.Height - padding);
            // Zero or negative seconds become one second; 3 seconds gives 3000 ms.
            timer.Interval = Math.Max(1, seconds) * 1000;
            timer.Tick += delegate
            {
                // Stopped before closing so no further tick reaches a closing form.
                timer.Stop();
                Close();
            };
        }

        public static ToastForm ShowToast(string message, int seconds)
        {
            ToastForm toast = new ToastForm(message, seconds);
            toast.Show();
            // Started only after Show, so the countdown runs from when the toast appears.
            toast.timer.Start();
            return toast;
        }

        protected override bool ShowWithoutActivation => true;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST: no focus, no taskbar
                // button, above other windows.
                createParams.ExStyle |= 134217728 | 128 | 8;
                return createParams;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle text = base.ClientRectangle;
            // The 14-unit inset matches the constructor's padding, so the text fits the measured
            // box.
            text.Inflate(-LogicalToDeviceUnits(14), -LogicalToDeviceUnits(14));
            TextRenderer.DrawText(e.Graphics, message, Font, text, ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.VerticalCenter | (base.RightToLeft == RightToLeft.Yes ? TextFormatFlags.RightToLeft | TextFormatFlags.Right : TextFormatFlags.Left));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
