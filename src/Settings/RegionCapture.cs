/*
 * Runs a timed scrolling capture of a screen rectangle. Start checks the area, takes a first frame
 * and starts the timer. Each tick calls Poll, which alternates between scrolling the session down
 * and capturing a frame. Poll ends the session through Complete once two captures in a row report
 * no change, or once a capture fails. Complete stitches the frames, disposes the session and
 * passes the bitmap or error to the constructor's callback. The capture field is non-null only
 * while a session runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Flyout;
using Resources;

namespace App.Settings
{
    /// <summary>
    /// Scrolling capture session. Polls on a timer, scrolls the selected area and grabs
    /// frames until the content stops changing, then hands the stitched image (or an
    /// error message) to the completion callback.
    /// </summary>
    internal sealed class RegionCapture : IDisposable
    {
        private readonly Action<Bitmap, string> completed;

        private ScrollCapture capture;

        /// <summary>
        /// True after a scroll, so the next tick captures a frame instead of scrolling again.
        /// </summary>
        private bool scrolled;
        private int unchangedCount;
        private int retryCount;
        /// <summary>
        /// At 450 ms per tick, one scroll-and-capture cycle takes about 900 ms.
        /// </summary>
        private readonly System.Windows.Forms.Timer pollTimer = new() { Interval = 450 };
        public bool IsCapturing() => capture != null;

        public RegionCapture(Action<Bitmap, string> onCompleted)
        {
            completed = onCompleted;
            pollTimer.Tick += new EventHandler(this.OnPollTimerTick);
        }

        public void Start(Rectangle area)
        {
            // A second Start while a session is running is ignored rather than restarted.
            if (capture != null)
                return;

            if (area.Width < 64 || area.Height < 96)
                throw new InvalidOperationException(LocalizationHelper.SelectByDirection(LazyStringTable.fV(), LazyStringTable.fv()));

            NativeWindowMethods.DwmFlush();

            // The session is stored only after its first frame succeeds, so a failed Start
            // disposes it and leaves IsCapturing false.
            ScrollCapture session = new ScrollCapture(area);
            try
            {
                if (session.CaptureFrame() <= 0)
                    throw new InvalidOperationException(LocalizationHelper.SelectByDirection(LazyStringTable.fW(), LazyStringTable.fw()));
            }
            catch
            {
                session.Dispose();
                throw;
            }

            capture = session;
            scrolled = false;
            unchangedCount = 0;
            retryCount = 0;
            pollTimer.Start();
            Logger.LogInfo(LazyStringTable.fX() + area.Width + LazyStringTable.GetString113() + area.Height + LazyStringTable.GetString105());
        }

        private void Poll()
        {
            ScrollCapture session = capture;
            if (session == null)
                return;
            try
            {
                if (!scrolled)
                {
                    // Scrolling waits while Control is held or the cursor is outside the area, so
                    // those ticks do nothing.
                    if (ScrollCapture.IsControlDown)
                        return;
                    if (!session.CaptureArea.Contains(Cursor.Position))
                        return;
                    session.ScrollDown();
                    scrolled = true;
                    return;
                }

                scrolled = false;
                int result = session.CaptureFrame();
                // A result of -1 is retried on the next two ticks without scrolling; a third -1 in
                // a row falls through and ends the session with an error, and -2 selects its own
                // message.
                if (result == -1)
                {
                    if (retryCount < 2)
                    {
                        retryCount++;
                        scrolled = true;
                        return;
                    }
                }
                retryCount = 0;
                if (result == 0)
                {
                    RegionCapture self = this;
                    int count = self.unchangedCount + 1;
                    self.unchangedCount = count;
                    // Results 0 then 0 finish with no error, but 0, 5, 0 does not, because a
                    // positive result resets the count.
                    if (count >= 2)
                        this.Complete(null);
                }
                else if (result < 0)
                {
                    this.Complete(result == -2
                        ? LocalizationHelper.SelectByDirection(LazyStringTable.fy(), LazyStringTable.fZ())
                        : LocalizationHelper.SelectByDirection(LazyStringTable.fx(), LazyStringTable.fY()));
                }
                else
                {
                    unchangedCount = 0;
                }
            }
            catch (Exception ex)
            {
                this.Complete(ex.Message);
            }
        }

        public void Complete(string error = null)
        {
            // The timer is stopped before the null check, so a repeated call only stops the timer
            // and returns.
            pollTimer.Stop();
            ScrollCapture session = capture;
            if (session == null)
                return;

            // Clearing capture before stitching makes later ticks and Dispose skip this session.
            capture = null;
            Bitmap bitmap = null;
            try
            {
                bitmap = session.GetStitchedImage();
            }
            catch (Exception ex2)
            {
                Logger.LogException(LazyStringTable.fz(), ex2);
                // A stitching failure replaces any earlier error and leaves the bitmap null.
                error = ex2.Message;
            }
            finally
            {
                session.Dispose();
            }

            Logger.LogInfo(LazyStringTable.GA() + ((bitmap != null) ? LazyStringTable.GetString104() + bitmap.Width + LazyStringTable.GetString113() + bitmap.Height + LazyStringTable.GetString105() : LazyStringTable.GetString0()));
            completed(bitmap, error);
        }

        public void Dispose()
        {
            // Dispose ends any running session without stitching and without calling the callback.
            pollTimer.Dispose();
            capture?.Dispose();
            capture = null;
        }

        private void OnPollTimerTick(object sender, EventArgs e)
        {
            this.Poll();
        }
    }
}
