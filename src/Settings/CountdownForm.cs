using System;
using System.Drawing;
using System.Windows.Forms;
using App.Access;

namespace App.Settings
{
    /// <summary>
    /// A small topmost window in the middle of the screen under the cursor that counts down the
    /// seconds before a delayed capture. At zero it closes and then runs the expired handlers,
    /// once.
    /// </summary>
    internal sealed class CountdownForm : Form
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 1000 };
        private int remaining;
        private Action expired;

        public CountdownForm(int seconds)
        {
            remaining = seconds;
            base.FormBorderStyle = FormBorderStyle.None;
            base.StartPosition = FormStartPosition.Manual;
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.DoubleBuffered = true;
            base.BackColor = Color.FromArgb(15, 23, 42);
            base.ForeColor = Color.White;
            base.Font = FontScaling.CreateTrackedFont(40f, FontStyle.Bold);
            base.Size = new Size(LogicalToDeviceUnits(140), LogicalToDeviceUnits(140));
            Rectangle screen = Screen.FromPoint(Cursor.Position).Bounds;
            base.Location = new Point(screen.X + (screen.Width - base.Width) / 2, screen.Y + (screen.Height - base.Height) / 2);
            timer.Tick += OnTimerTick;
        }

        public void AddExpired(Action handler)
        {
            expired = (Action)Delegate.Combine(expired, handler);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer.Start();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            if (--remaining > 0)
            {
                Invalidate();
                return;
            }

            // The timer stops before the handlers run, so they run once even if one of them
            // pumps messages.
            timer.Stop();
            Close();
            expired?.Invoke();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, NumberFormatting.FormatNumber(remaining), Font, base.ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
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
