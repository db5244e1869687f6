/*
 * Runs one screen or audio recording around a Recorder object, along with the toolbar form, the
 * annotation overlay, the webcam preview and the minimized stop prompt attached to it.
 * BeginSession checks free space, writes a recovery marker for foreground sessions, starts the
 * recorder and starts the 300 ms status timer. On each tick, OnStatusTick reports newly appended
 * recorder errors and polls disk space. Once the recorder reports Finished, the tick hands it to
 * OnRecorderFinished, which tears down the UI, clears the marker and reports the saved file or the
 * failure. A non-null recorder field marks an active session, and most public actions return early
 * without one. StateChanged is raised after each change that tray menus or status displays should
 * reflect.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Versioning;
using App.Settings;
using Resources;

namespace App.Flyout
{
    /// <summary>A live recording session, completely independent of the UI form</summary>
    internal sealed class ScreenRecorder : IDisposable
    {
        /// <summary>
        /// Read again at session start, when stopping, and when a file is saved, so settings
        /// changes apply to the next use rather than being cached here.
        /// </summary>
        private readonly AppSettings settings;
        /// <summary>
        /// Receives a title, a message and an icon kind, and shows tray balloons whenever a toast
        /// is not used.
        /// </summary>
        private readonly Action<string, string, ToolTipIcon> notify;

        /// <summary>
        /// Set in BeginSession and cleared by OnRecorderFinished, AbortStart or a timed-out
        /// RequestStop; IsSessionActive and the guards in the public actions test it.
        /// </summary>
        private Recorder recorder;
        private OverlayForm2 toolbar;
        /// <summary>
        /// Stopped and restarted by TogglePause, so ElapsedTime leaves out the time the recorder
        /// spent paused.
        /// </summary>
        private Stopwatch elapsedWatch;
        /// <summary>
        /// Started by StopRecording. The status tick uses it for a single warning after 15 seconds
        /// of waiting, and the finish log reports its milliseconds while it is still set.
        /// </summary>
        private Stopwatch cancelWatch;
        /// <summary>
        /// The recorder error text already shown, kept so that each tick reports only what was
        /// appended since.
        /// </summary>
        private string lastReportedError;
        /// <summary>
        /// Polled by repairTimer and cleared by OnRepairTick once the job reports done.
        /// </summary>
        private Recorder.FileRepairJob repairJob;
        private WebcamPreview webcam;
        private readonly KeyHookWindow keyHook;
        private AnnotationOverlay overlay;

        private string outputPath;
        private string lastSavedFile;
        private Rectangle captureRect;
        private bool isInBackground;
        private bool isPaused;
        private bool isMicrophoneEnabled;
        private bool isStopping;
        private Action<string> statusCallback;
        private Icon trayIcon;
        private FloatingTimerWindow stopPromptWindow;

        /// <summary>
        /// 1 GiB; free space below this triggers a single low-space warning per session.
        /// </summary>
        private const long LowSpaceWarningBytes = 1024L * 1024L * 1024L;
        /// <summary>
        /// 250 MiB; free space below this makes CheckDiskSpace stop the recording.
        /// </summary>
        private const long MinFreeSpaceBytes = 250L * 1024L * 1024L;
        /// <summary>
        /// Reset in BeginSession, so the low-space warning appears at most once per session.
        /// </summary>
        private bool lowSpaceWarned;
        /// <summary>
        /// A TickCount64 deadline for the next disk check; BeginSession sets it to 0 so the first
        /// tick checks at once.
        /// </summary>
        private long nextSpaceCheck;
        /// <summary>
        /// Set by RequestStop so that OnRecorderFinished only logs a recoverable error instead of
        /// opening a modal dialog during shutdown.
        /// </summary>
        private bool shuttingDown;

        /// <summary>
        /// A missing or empty stored hotkey yields a fixed table string rather than a formatted key
        /// name.
        /// </summary>
        public string GetHotkeyDisplayText(string key)
        {
            if (!settings.GetHotkeys().TryGetValue(key, out var value) || string.IsNullOrEmpty(value))
                return LazyStringTable.GetString0();
            return HotkeyManager.ToDisplayString(value);
        }

        public string DrawingMode { get { return settings.GetDrawingMode(); } }
        public AnnotationOverlay Overlay { get { return overlay; } private set { overlay = value; } }
        public string OutputPath { get { return outputPath; } private set { outputPath = value; } }
        public string LastSavedFile() { return lastSavedFile; }
        public Rectangle CaptureRect { get { return captureRect; } private set { captureRect = value; } }
        public bool IsInBackground { get { return isInBackground; } private set { isInBackground = value; } }
        public bool IsSessionActive() { return recorder != null; }
        public bool IsPaused { get { return isPaused; } private set { isPaused = value; } }
        /// <summary>
        /// Reflects the recorder's own pause state, unlike IsPaused, which StopRecording sets once
        /// the session is being ended.
        /// </summary>
        public bool IsSessionPaused { get { return recorder != null && recorder.IsPaused; } }
        public bool HasWebcam { get { return webcam != null; } }
        public bool IsMicrophoneEnabled { get { return isMicrophoneEnabled; } private set { isMicrophoneEnabled = value; } }
        /// <summary>
        /// Reads a static flag on Recorder that all instances share; BeginSession and CloseToolbar
        /// reset it to false.
        /// </summary>
        public bool IsMicrophoneMuted { get { return Recorder.MuteMicrophone; } }
        public bool IsStopping { get { return isStopping; } private set { isStopping = value; } }
        /// <summary>
        /// Uses the same comparison as BeginStopping, which decides from it whether the minimized
        /// stop prompt window is shown.
        /// </summary>
        public bool UsesRegionMode { get { return settings.GetStopPromptMode() == LazyStringTable.eV(); } }
        public Action<string> StatusCallback { get { return statusCallback; } set { statusCallback = value; } }
        public Icon TrayIcon { get { return trayIcon; } set { trayIcon = value; } }
        /// <summary>
        /// Falls back to a table string when no webcam preview is open.
        /// </summary>
        internal string WebcamDeviceName { get { return webcam?.DeviceName() ?? LazyStringTable.ev(); } }
        internal string WebcamDeviceId { get { return webcam?.DeviceId() ?? WebcamPreview.NoDevice; } }

        /// <summary>Fired whenever the recording state changes (used by tray status/menu refresh)</summary>
        public event EventHandler StateChanged;
        public void AddStateChanged(EventHandler handler) { StateChanged += handler; }

        /// <summary>Fired when a recording finishes, with the output file path</summary>
        public event Action<string> FileSaved;

        /// <summary>
        /// A WinForms timer ticks on the UI thread, so OnStatusTick can touch forms directly; it
        /// runs only between BeginSession and the end of the session.
        /// </summary>
        private readonly System.Windows.Forms.Timer statusTimer = new System.Windows.Forms.Timer { Interval = 300 };
        /// <summary>
        /// Drives OnRepairTick, which polls repairJob until it is done.
        /// </summary>
        private readonly System.Windows.Forms.Timer repairTimer = new System.Windows.Forms.Timer { Interval = 400 };

        /// <summary>
        /// Only wires the tick handlers; neither timer runs until a session or repair starts it.
        /// </summary>
        public ScreenRecorder(AppSettings settings, KeyHookWindow keyHook, Action<string, string, ToolTipIcon> notify)
        {
            this.settings = settings;
            this.keyHook = keyHook;
            this.notify = notify;
            statusTimer.Tick += OnStatusTimerTick;
            repairTimer.Tick += OnRepairTimerTick;
        }

        /// <summary>
        /// Returns the configured folder only after writing and deleting a probe file in it. Any
        /// failure logs the error, warns, and falls back to the user's Videos folder, creating that
        /// folder if needed.
        /// </summary>
        private string GetOutputFolder()
        {
            var defaultFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);
            var configured = settings.GetVideoFolder();
            // The configured folder is skipped when it equals the Videos folder, ignoring case and
            // trailing backslashes, so the default folder never goes through the probe.
            if (!string.IsNullOrWhiteSpace(configured) && !string.Equals(configured.TrimEnd('\\'), defaultFolder.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    Directory.CreateDirectory(configured);
                    // Including the process id in the probe name keeps two running instances from
                    // writing the same probe file.
                    var probe = Path.Combine(configured, LazyStringTable.eW() + Environment.ProcessId);
                    File.WriteAllText(probe, LazyStringTable.GetString0());
                    File.Delete(probe);
                    return configured;
                }
                catch (Exception ex)
                {
                    Logger.LogError(LazyStringTable.ew() + ex.Message);
                    notify(LazyStringTable.GetString134(), LocalizationHelper.SelectByDirection(LazyStringTable.eX() + configured + LazyStringTable.ex(), LazyStringTable.eY() + configured + LazyStringTable.ey()), ToolTipIcon.Warning);
                }
            }
            Directory.CreateDirectory(defaultFolder);
            return defaultFolder;
        }

        public void ResetCaptureArea(Rectangle? area = null)
        {
        }

        public void HandleFolderPicked(string folder)
        {
        }

        /// <summary>Start a recording</summary>
        private void BeginSession(Recorder newRecorder, string path, Rectangle area, bool background)
        {
            // All session fields are assigned before the try block so that AbortStart, if it runs,
            // tears down the state of this session.
            recorder = newRecorder;
            OutputPath = path;
            CaptureRect = area;
            IsInBackground = background;
            IsPaused = false;
            IsStopping = false;
            Recorder.MuteMicrophone = false;
            // Background and foreground sessions read different settings for the initial microphone
            // flag, which ToggleMicrophoneMute requires to be true.
            IsMicrophoneEnabled = background ? settings.GetAudioMicAudio() : settings.GetVideoMicAudio();
            lastReportedError = null;
            lowSpaceWarned = false;
            nextSpaceCheck = 0;

            try
            {
                var freeSpace = GetFreeSpace(path);
                // A 500 MiB floor applies at start, above the 250 MiB stop threshold used during
                // recording. For example, 400 MiB free throws with "400" in the message, while -1
                // (unknown) lets the start go ahead.
                if (freeSpace >= 0 && freeSpace < 500L * 1024L * 1024L)
                    throw new InvalidOperationException(LocalizationHelper.SelectByDirection(LazyStringTable.eZ() + (freeSpace / (1024 * 1024)) + LazyStringTable.ez(), LazyStringTable.FA() + (freeSpace / (1024 * 1024)) + LazyStringTable.Fa()));

                // The marker is written before Start, so a crash during recording leaves it
                // behind; background sessions never get one.
                if (!background) WriteRecoveryMarker(path);

                newRecorder.Start();
                elapsedWatch = Stopwatch.StartNew();
                // The toolbar is created only after Start succeeds, so a failed Start has no form
                // to close beyond what AbortStart handles.
                toolbar = new OverlayForm2(this);
                toolbar.Show();
                if (!background) OpenAnnotationOverlay(area);
                statusTimer.Start();
                Logger.LogInfo(LazyStringTable.FB() + (background ? LazyStringTable.Fb() : area.Width + LazyStringTable.GetString113() + area.Height) + LazyStringTable.GetString105());
            }
            catch
            {
                // Undoes the partial start and rethrows, so the caller sees the original failure
                // and StateChanged is raised only for a successful start.
                AbortStart();
                throw;
            }
            StateChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>Open the annotation overlay</summary>
        private void OpenAnnotationOverlay(Rectangle area)
        {
            // The hook mode is 1 when the drawing mode setting matches one table value, and 0
            // otherwise.
            keyHook.SetMode(settings.GetDrawingMode() == LazyStringTable.Ev() ? 1 : 0);
            // A failed message-thread restart only produces a warning with the retry count; the
            // overlay still opens.
            if (!keyHook.TryRestartMessageThread()) ReportWarning(LocalizationHelper.SelectByDirection(LazyStringTable.FC() + keyHook.RetryCount() + LazyStringTable.Fc(), LazyStringTable.FD() + keyHook.RetryCount() + LazyStringTable.Fd()));
            // GetToolbarForm is passed as a delegate, so the overlay reads whichever toolbar
            // exists when it asks.
            Overlay = new AnnotationOverlay(settings, area, keyHook, GetToolbarForm);
            Overlay.AddChanged(OnAnnotationChanged);
            Overlay.AddDrawingStateChanged(OnDrawingStateChanged);
            // The hook is enabled last, after the overlay and its handlers exist;
            // CloseAnnotationOverlay disables it first, before disposing.
            keyHook.SetEnabled(true);
        }
        /// <summary>Close the annotation overlay</summary>
        private void CloseAnnotationOverlay()
        {
            keyHook.SetEnabled(false);
            Overlay?.Dispose();
            Overlay = null;
        }
        // ---------------------------------------------------------------
        // Internals
        // ---------------------------------------------------------------

        private void AbortStart()
        {
            CloseAnnotationOverlay();
            CloseWebcam();

            var stopped = recorder;
            recorder = null;
            statusTimer.Stop();
            if (stopped != null)
            {
                try
                {
                    stopped.Stop();
                    stopped.DesktopDuplicator();
                }
                catch (Exception ex)
                {
                    Logger.LogError(LazyStringTable.FE() + ex.Message);
                }
            }
            CloseToolbar();
            // The marker is removed because no recording exists to recover.
            DeleteRecoveryMarker();
        }

        /// <summary>Pause or resume a running recording</summary>
        public void TogglePause()
        {
            // IsPaused here marks the session as stopped by StopRecording, so pause and
            // resume are refused once that has happened.
            if (recorder == null || IsPaused) return;
            // The recorder's own state decides the direction, and elapsedWatch mirrors it so that
            // ElapsedTime pauses too.
            if (recorder.IsPaused)
            {
                recorder.Resume();
                elapsedWatch?.Start();
            }
            else
            {
                recorder.Pause();
                elapsedWatch?.Stop();
            }
            toolbar?.Redraw();
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Toggle microphone muting</summary>
        public void ToggleMicrophoneMute()
        {
            // Muting is allowed only when the microphone flag was on at session start and the
            // session has not been stopped.
            if (recorder == null || IsPaused || !IsMicrophoneEnabled) return;
            Recorder.MuteMicrophone = !Recorder.MuteMicrophone;
            Logger.LogInfo(LazyStringTable.Fe() + (Recorder.MuteMicrophone ? LazyStringTable.Ff() : LazyStringTable.FF()) + LazyStringTable.FG() + FormatElapsed(ElapsedTime));
            toolbar?.Redraw();
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Formats an elapsed time as hours, minutes and seconds</summary>
        internal static string FormatElapsed(TimeSpan elapsed)
        {
            // Hours come from TotalHours, so they do not wrap at a day: 25 h 3 m 7 s gives 25
            // hours, 3 minutes and 7 seconds, each formatted with the same table format string.
            return ((int)elapsed.TotalHours).ToString(LazyStringTable.Eq()) + LazyStringTable.ER() + elapsed.Minutes.ToString(LazyStringTable.Eq()) + LazyStringTable.ER() + elapsed.Seconds.ToString(LazyStringTable.Eq());
        }

        /// <summary>Stop the recording and finalize the file</summary>
        public void BeginStopping()
        {
            // The recorder keeps running here. This only enters the stopping state: it hides the
            // toolbar and may show the stop prompt, and FinishStopping leaves the state again.
            if (recorder == null || IsPaused || IsStopping || toolbar == null || toolbar.IsDisposed) return;

            // An active drawing overlay is deactivated before the toolbar hides, so no drawing is
            // left in progress during the prompt.
            if (Overlay?.IsActive() ?? false)
                Overlay.Deactivate();
            IsStopping = true;
            toolbar.HideOverlay();
            Overlay?.UpdateRegion();

            var regionMode = settings.GetStopPromptMode() == LazyStringTable.eV();
            if (regionMode)
            {
                // Passing OnStopPromptClosed means that restoring or closing the minimized window
                // calls FinishStopping.
                stopPromptWindow = new FloatingTimerWindow(TrayIcon, OnStopPromptClosed);
                stopPromptWindow.UpdateTitle(ElapsedTime, IsSessionPaused);
                stopPromptWindow.Show();
            }

            var message = regionMode ? LocalizationHelper.SelectByDirection(LazyStringTable.Fh(), LazyStringTable.FI()) : LocalizationHelper.SelectByDirection(LazyStringTable.Fg(), LazyStringTable.FH());
            Logger.LogInfo(LazyStringTable.Fi() + (regionMode ? LazyStringTable.eV() : LazyStringTable.FJ()) + LazyStringTable.GetString105());
            // Foreground sessions get a 6-second toast; background sessions get a tray balloon.
            if (!IsInBackground)
                ToastForm.ShowToast(message, 6);
            else
                notify(LazyStringTable.GetString134(), message, ToolTipIcon.Info);
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Leave the stopping state and show the toolbar again</summary>
        public void FinishStopping()
        {
            // Makes repeated calls, from the prompt window and from the overlay handler, harmless.
            if (!IsStopping) return;
            IsStopping = false;

            // Close the stop-progress window.
            CloseStopProgressWindow();

            if (toolbar != null && !toolbar.IsDisposed)
                toolbar.ShowOverlay();
            Overlay?.UpdateRegion();
            Logger.LogInfo(LazyStringTable.Fj());
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void CloseStopProgressWindow()
        {
            // The field is cleared before closing, so a callback raised by the close sees no
            // window. ForceClose gets past the cancel in OnFormClosing, and any exception is
            // ignored.
            var window = stopPromptWindow;
            stopPromptWindow = null;
            if (window != null)
            {
                try { window.ForceClose(); window.Dispose(); } catch { }
            }
        }

        /// <summary>Draws the webcam preview and the toolbar into a paint graphics buffer</summary>
        public void DrawOverlay(Graphics graphics, Rectangle bounds)
        {
            // Nothing is drawn without a session or when ModeRouter's fallback is enabled.
            if (recorder == null || ModeRouter.GetFallbackEnabled()) return;

            var preview = webcam;
            if (preview != null && !preview.IsDisposed)
                webcam.DrawForm(graphics, bounds);

            var bar = toolbar;
            if (bar != null && !bar.IsDisposed)
                toolbar.DrawForm(graphics, bounds);
        }

        public void RefreshPreviewHandles()
        {
            if (toolbar != null && !toolbar.IsDisposed && toolbar.IsHandleCreated)
                ModeRouter.RouteHandle(toolbar.Handle);
            webcam?.RouteHandle();
        }

        public void CreateEventRelay() { var relay = new EventRelay(); relay.owner = this; }
        private void CloseWebcam()
        {
            // The field is cleared before Close, so EventRelay.OnWebcamClosed, if it fires, finds
            // no matching preview to clear.
            var preview = webcam;
            webcam = null;
            if (preview != null)
            {
                try { preview.Close(); preview.Dispose(); }
                catch { }
            }
        }

        /// <summary>Abort the recording</summary>
        public void StopRecording()
        {
            // The recorder is only asked to stop. It stays in the field until a status tick sees
            // Finished, and IsPaused blocks further user actions meanwhile.
            if (recorder == null || IsPaused) return;

            CloseAnnotationOverlay();
            CloseWebcam();
            IsPaused = true;
            cancelWatch = Stopwatch.StartNew();
            recorder.Stop();
            toolbar?.Redraw();
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ApplyHighlightColor(Color color) { settings.SetDefaultColor(color); }
        /// <summary>
        /// Zero before any session has started.
        /// </summary>
        public TimeSpan ElapsedTime { get { return elapsedWatch?.Elapsed ?? TimeSpan.Zero; } }
        public float SystemAudioLevel { get { return recorder?.SystemAudioLevel ?? 0; } }
        public float AudioLevel { get { return recorder?.MicAudioLevel ?? 0; } }

        /// <summary>Size of the recording on disk (or an estimate)</summary>
        public string EstimatedSizeText()
        {
            long size = 0;
            try
            {
                if (File.Exists(OutputPath))
                    size = new FileInfo(OutputPath).Length;
            }
            catch { }

            var estimated = false;
            if (size == 0 && !IsInBackground && !CaptureRect.IsEmpty)
            {
                // Halving gives 30 frames per second; otherwise 60 is used.
                var frameRate = settings.GetHalfFrameRate() ? 30 : 60;
                size = (long)(Math.Max(0, ElapsedTime.TotalSeconds - 0.3) * Recorder.ComputeBufferSize(CaptureRect.Width, CaptureRect.Height, frameRate) / 8);
                estimated = true;
            }
            return (estimated ? LazyStringTable.FK() : LazyStringTable.GetString0()) + (size / 1048576.0).ToString(LazyStringTable.Fk()) + LazyStringTable.FL();
        }
        private void OnStatusTick()
        {
            // A local copy is used so that a recorder cleared during this tick is not
            // dereferenced.
            var current = recorder;
            if (current == null)
            {
                statusTimer.Stop();
                return;
            }
            // Finishing is checked first; once it is handled, the rest of the tick is skipped.
            if (current.Finished)
            {
                OnRecorderFinished(current);
                return;
            }

            // Errors are not shown after StopRecording, and repeats of the same text are ignored.
            if (!IsPaused && current.LastError != null && current.LastError != lastReportedError)
            {
                var status = current.LastError;
                // If the new text extends the last one, only the appended part is reported. For
                // example, "disk slow" followed by "disk slow\nencoder lag" reports "encoder lag".
                // Text that does not start with the old one is reported whole.
                var added = lastReportedError != null && status.StartsWith(lastReportedError, StringComparison.Ordinal) ? status.Substring(lastReportedError.Length).Trim() : status;
                lastReportedError = status;
                if (added.Length > 0)
                    ReportWarning(LocalizationHelper.Translate(added));
            }
            CheckDiskSpace();
            if (IsPaused && cancelWatch != null)
            {
                // Fires once, 15 seconds after StopRecording. Nulling cancelWatch also drops the
                // cancel time from the finish log.
                if (cancelWatch.Elapsed.TotalSeconds >= 15)
                {
                    cancelWatch = null;
                    notify(LazyStringTable.GetString134(), LocalizationHelper.SelectByDirection(LazyStringTable.Fl(), LazyStringTable.FM()), ToolTipIcon.Warning);
                }
            }
            toolbar?.Redraw();
            // The stop prompt's title is refreshed on every tick, so its taskbar entry shows a
            // running time.
            stopPromptWindow?.UpdateTitle(ElapsedTime, IsSessionPaused);
        }
        /// <summary>Free space on the drive that holds a path</summary>
        private static long GetFreeSpace(string path)
        {
            try
            {
                var root = Path.GetPathRoot(Path.GetFullPath(path));
                // Returns -1 when the root cannot be resolved or the drive query throws; callers
                // treat a negative value as unknown and skip their checks.
                return string.IsNullOrEmpty(root) ? -1 : new DriveInfo(root).AvailableFreeSpace;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>Warn, and stop, as the recording drive runs out of space</summary>
        private void CheckDiskSpace()
        {
            if (IsPaused || recorder == null || Environment.TickCount64 < nextSpaceCheck) return;
            // Throttles the drive query to once every 5000 ms of tick time.
            nextSpaceCheck = Environment.TickCount64 + 5000;

            var freeSpace = GetFreeSpace(OutputPath);
            if (freeSpace < 0) return;
            // For example, 200 MiB free stops the recording, 800 MiB gives the single warning, and
            // 2 GiB does nothing.
            if (freeSpace < MinFreeSpaceBytes)
            {
                Logger.LogError(LazyStringTable.Fm() + (freeSpace / (1024 * 1024)) + LazyStringTable.FN());
                notify(LazyStringTable.GetString134(), LocalizationHelper.SelectByDirection(LazyStringTable.Fn(), LazyStringTable.FO()), ToolTipIcon.Warning);
                // StopRecording sets IsPaused, so later ticks skip this check until the recorder
                // finishes.
                StopRecording();
            }
            else if (freeSpace < LowSpaceWarningBytes && !lowSpaceWarned)
            {
                lowSpaceWarned = true;
                ReportWarning(LocalizationHelper.SelectByDirection(LazyStringTable.Fo(), LazyStringTable.FP()));
            }
        }

        /// <summary>Report a warning/error without ending the recording</summary>
        private void ReportWarning(string message)
        {
            // Newlines are replaced so the message fits on one log line.
            Logger.LogInfo(LazyStringTable.Fp() + message.Replace(Environment.NewLine, LazyStringTable.GetString93()));
            // A 10-second toast is used only while a foreground session is running and not
            // stopped; otherwise the warning goes to a tray balloon.
            if (recorder != null && !IsInBackground && !IsPaused)
                ToastForm.ShowToast(LazyStringTable.FQ() + message, 10);
            else
                notify(LazyStringTable.GetString134(), message, ToolTipIcon.Warning);
        }
        /// <summary>Called once the recorder has gone away (finished, stopped, or self-stopped)</summary>
        private void OnRecorderFinished(Recorder finished)
        {
            CloseAnnotationOverlay();
            CloseWebcam();
            statusTimer.Stop();
            // Cleared before any modal dialog below, so the message loop those dialogs run sees no
            // active session.
            recorder = null;

            // Clears the stopped flag so the next session starts with pause and mute available.
            IsPaused = false;
            CloseToolbar();
            IntegrityScheduler.ScheduleRetry();

            var exists = File.Exists(OutputPath);
            long length = 0;
            try { if (exists) length = new FileInfo(OutputPath).Length; } catch { }

            // A declined Yes/No prompt in the next branch leaves the recovery marker in place.
            if (finished.SpeakerName != null & exists && length >= 4096 && OutputPath.EndsWith(LazyStringTable.GetString52(), StringComparison.OrdinalIgnoreCase) && shuttingDown)
            {
                Logger.LogException(LazyStringTable.Fq() + finished.SpeakerName, null);
            }
            else if (finished.SpeakerName != null & exists && length >= 4096 && OutputPath.EndsWith(LazyStringTable.GetString52(), StringComparison.OrdinalIgnoreCase))
            {
                Logger.LogException(LazyStringTable.FR() + finished.SpeakerName, null);
                if (MessageBox.Show(LocalizationHelper.SelectByDirection(LazyStringTable.Fr(), LazyStringTable.FS()) + LocalizationHelper.Translate(finished.SpeakerName) + Environment.NewLine + OutputPath + Environment.NewLine + Environment.NewLine + LocalizationHelper.SelectByDirection(LazyStringTable.Fs(), LazyStringTable.FT()), LazyStringTable.GetString134(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    DeleteRecoveryMarker();
                    HandleOutputChanged(OutputPath);
                }
            }
            else if (finished.SpeakerName != null || !exists)
            {
                DeleteRecoveryMarker();
                var error = finished.SpeakerName ?? LocalizationHelper.SelectByDirection(LazyStringTable.Ft(), LazyStringTable.FU());
                Logger.LogException(LazyStringTable.FR() + finished.SpeakerName, null);
                MessageBox.Show(LocalizationHelper.SelectByDirection(LazyStringTable.Fu(), LazyStringTable.FR()) + LocalizationHelper.Translate(error) + Environment.NewLine + OutputPath, LazyStringTable.GetString134(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                DeleteRecoveryMarker();
                // Only a successful save updates LastSavedFile.
                lastSavedFile = OutputPath;

                var message = LocalizationHelper.SelectByDirection(LazyStringTable.FV(), LazyStringTable.GetString210()) + OutputPath;

                if (finished.LastError != null)
                {
                    message += Environment.NewLine + LocalizationHelper.Translate(finished.LastError);
                }
                // The progress stage is reported only for foreground sessions; a stage or a
                // recorder error turns the balloon icon into a warning.
                var stage = IsInBackground ? null : finished.ProgressStage;
                if (stage != null)
                {
                    message += Environment.NewLine + LocalizationHelper.SelectByDirection(LazyStringTable.Fv(), LazyStringTable.FW()) + stage;
                }
                notify(LazyStringTable.GetString134(), message, (finished.LastError != null || stage != null) ? ToolTipIcon.Warning : ToolTipIcon.Info);
                Logger.LogInfo(LazyStringTable.Fw() + finished.FrameCount + LazyStringTable.FX() + finished.StatusMessage
                    + (IsInBackground
                        ? LazyStringTable.GetString0()
                        : LazyStringTable.GetString117() + (Recorder.UseHardwareMp3 ? LazyStringTable.FY() + Recorder.MicBoostLevel : LazyStringTable.Fx()) + LazyStringTable.Fy() + finished.OperationName
                          + (finished.Detail != null ? LazyStringTable.GetString104() + finished.Detail + LazyStringTable.GetString105() : LazyStringTable.GetString0())
                          + LazyStringTable.GetString117() + (cancelWatch == null ? LazyStringTable.GetString0() : cancelWatch.ElapsedMilliseconds.ToString() + LazyStringTable.FZ())
                       ) + LazyStringTable.GetString105());

                // FileSaved is raised only for foreground recordings.
                if (!IsInBackground) FileSaved?.Invoke(OutputPath);
                // The saved-file action comes from separate audio and video settings; two table
                // values open the path, with false or true as the second argument.
                var action = IsInBackground ? settings.GetSavedAudioAction() : settings.GetSavedVideoAction();
                if (action == LazyStringTable.Fz()) TrayApplicationContext.OpenPath(OutputPath, false);
                else if (action == LazyStringTable.fA()) TrayApplicationContext.OpenPath(OutputPath, true);
            }
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Closes the toolbar and related UI, non-destructively</summary>
        private void CloseToolbar()
        {
            CloseStopProgressWindow();
            IsStopping = false;
            Recorder.MuteMicrophone = false;

            if (toolbar == null) return;
            try
            {
                toolbar.Close();
                toolbar.Dispose();
            }
            catch
            {
            }
            toolbar = null;
        }

        /// <summary>Stop and finalize before the application shuts down</summary>
        public void RequestStop()
        {
            var current = recorder;
            if (current == null) return;
            // Set before Stop so that OnRecorderFinished takes its shutdown path and opens no
            // dialog.
            shuttingDown = true;
            current.Stop();

            if (!current.WaitFor(90000))
            {
                Logger.LogException(LazyStringTable.fa(), null);
                CloseAnnotationOverlay();
                CloseWebcam();
                statusTimer.Stop();
                recorder = null;
                IsPaused = false;
                CloseToolbar();
                return;
            }
            OnRecorderFinished(current);
        }

        // ---------------------------------------------------------------

        private static void WriteRecoveryMarker(string path)
        {
            // Writes the output path into the marker file; a failure is only logged, and the
            // recording starts anyway.
            try { File.WriteAllText(StoragePaths.GetRecordingMarkerPath(), path); }
            catch (Exception ex) { Logger.LogError(LazyStringTable.fB() + ex.Message); }
        }

        private static void DeleteRecoveryMarker()
        {
            try { if (File.Exists(StoragePaths.GetRecordingMarkerPath())) File.Delete(StoragePaths.GetRecordingMarkerPath()); }
            catch { }
        }

        public void HandleStarted()
        {
        }

        public void HandleOutputChanged(string path)
        {
        }

        private void OnRepairTick()
        {
            var job = repairJob;
            // Does nothing until the job reports done; then the timer stops and the job is dropped
            // before the result is handled.
            if (job == null || !job.IsDone()) return;

            repairTimer.Stop();
            repairJob = null;

            // On error, the message box returns early, so StateChanged is raised only after a
            // successful repair.
            if (job.Error() != null)
            {
                Logger.LogError(LazyStringTable.fb() + job.Error());
                MessageBox.Show(LocalizationHelper.SelectByDirection(LazyStringTable.fC(), LazyStringTable.fc()) + LocalizationHelper.Translate(job.Error()) + Environment.NewLine + job.SourcePath(), LazyStringTable.GetString134(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                // A successful repair's output becomes the last saved file.
                lastSavedFile = job.OutputPath();
                Logger.LogInfo(LazyStringTable.fD());
                notify(LazyStringTable.GetString134(), LocalizationHelper.SelectByDirection(LazyStringTable.fd(), LazyStringTable.fE()) + job.OutputPath(), ToolTipIcon.Info);
            }
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            statusTimer.Dispose();
            repairTimer.Dispose();
            CloseToolbar();
        }

        private void OnStatusTimerTick(object sender, EventArgs e)
        {
            OnStatusTick();
        }

        private void OnRepairTimerTick(object sender, EventArgs e)
        {
            OnRepairTick();
        }

        /// <summary>
        /// May return null when no toolbar exists; the overlay receives this method as a delegate.
        /// </summary>
        private Form GetToolbarForm()
        {
            return toolbar;
        }

        private void OnAnnotationChanged(object sender, EventArgs e)
        {
            // Activating the overlay while stopping ends the stopping state, so the toolbar comes
            // back for drawing.
            if (IsStopping)
            {
                if (Overlay?.IsActive() ?? false)
                    FinishStopping();
            }
            toolbar?.UpdateLayout();
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnDrawingStateChanged(bool drawing)
        {
            // Suspends toolbar hover handling while a stroke is being drawn.
            toolbar?.SetHoverSuspended(drawing);
        }

        private void OnStopPromptClosed()
        {
            FinishStopping();
        }
    
        /// <summary>
        /// A minimized, off-screen taskbar window whose title shows the elapsed time. Any user
        /// attempt to restore, maximize or close it calls onRestore once instead, and only
        /// ForceClose really closes it.
        /// </summary>
        private sealed class FloatingTimerWindow : Form
        {
            private readonly Action onRestore;
            private bool restoreRequested;
            private bool forceClosing;

            public void ForceClose()
            {
                forceClosing = true;
                Close();
            }

            public FloatingTimerWindow(Icon icon, Action onRestore)
            {
                this.onRestore = onRestore;
                FormBorderStyle = FormBorderStyle.FixedSingle;
                MaximizeBox = false;
                ShowInTaskbar = true;
                StartPosition = FormStartPosition.Manual;
                // Placed at −30000, −30000 so that even a restored window stays off-screen.
                Bounds = new Rectangle(-30000, -30000, 160, 60);
                if (icon != null) Icon = icon;
                WindowState = FormWindowState.Minimized;
            }

            /// <summary>
            /// Showing the window does not take focus from the window being recorded.
            /// </summary>
            protected override bool ShowWithoutActivation => true;

            protected override void OnHandleCreated(EventArgs e)
            {
                base.OnHandleCreated(e);
                NativeWindowMethods.ExcludeFromCapture(Handle);
            }

            public void UpdateTitle(TimeSpan elapsed, bool paused)
            {
                var title = (paused ? LazyStringTable.Wu() : LazyStringTable.WU()) + ScreenRecorder.FormatElapsed(elapsed) + LazyStringTable.WV() + LocalizationHelper.SelectByDirection(LazyStringTable.da(), LazyStringTable.qW()) + LazyStringTable.Wv();
                // The title is assigned only when it changes, avoiding a text update on every 300
                // ms tick.
                if (Text != title) Text = title;
            }

            private void RequestRestore()
            {
                // restoreRequested ensures a single callback; BeginInvoke runs it after the
                // current message has been handled.
                if (restoreRequested || forceClosing || !IsHandleCreated) return;
                restoreRequested = true;
                BeginInvoke(onRestore);
            }

            protected override void WndProc(ref Message m)
            {
                // 0x112 is WM_SYSCOMMAND. The low four bits of wParam are masked off as Win32
                // requires, and 0xF030 and 0xF120 are SC_MAXIMIZE and SC_RESTORE; both are
                // swallowed here.
                var isRestore = m.Msg == 0x112 && ((int)m.WParam & 0xFFF0) is 0xF030 or 0xF120;
                if (isRestore)
                {
                    RequestRestore();
                    return;
                }
                base.WndProc(ref m);
            }

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                // Catches restores that arrive without a system command, such as a taskbar click.
                if (IsHandleCreated && WindowState != FormWindowState.Minimized)
                    RequestRestore();
            }

            protected override void OnFormClosing(FormClosingEventArgs e)
            {
                // A user close is cancelled and treated as a restore request; ForceClose and other
                // close reasons pass through.
                if (!forceClosing && e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    RequestRestore();
                    return;
                }
                base.OnFormClosing(e);
            }
        }
    
        /// <summary>
        /// Holds back-references to the recorder and to one webcam preview, so its handlers can
        /// update private state on the owner.
        /// </summary>
        private sealed class EventRelay
        {
            public ScreenRecorder owner;
            public WebcamPreview webcamRef;
            internal void OnAudioToggled(bool enabled)
            {
                // The microphone choice is saved to settings immediately.
                owner.settings.SetVideoMicAudio(enabled);
                owner.settings.Save();
            }

            internal void OnWebcamClosed(object sender, EventArgs e)
            {
                // The owner's webcam is cleared only if it is still this preview, so a newer
                // preview is left untouched.
                if (owner.webcam == webcamRef)
                    owner.webcam = null;
                owner.toolbar?.Redraw();
                owner.StateChanged?.Invoke(owner, EventArgs.Empty);
            }
        }
    }
}
