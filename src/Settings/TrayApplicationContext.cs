using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using App.Access;
using App.Flyout;
using Resources;
using Timer = System.Windows.Forms.Timer;

namespace App.Settings
{
	internal sealed class TrayApplicationContext : ApplicationContext
	{
		[DllImport("user32.dll", EntryPoint = "GetDpiForSystem")]
		private static extern uint GetDpiForSystem();

		[DllImport("shell32.dll", EntryPoint = "ILCreateFromPathW", CharSet = CharSet.Unicode)]
		private static extern nint ILCreateFromPath(string path);

		[DllImport("shell32.dll", EntryPoint = "ILFree")]
		private static extern void ILFree(nint pidl);

		[DllImport("shell32.dll", EntryPoint = "SHOpenFolderAndSelectItems")]
		private static extern int SHOpenFolderAndSelectItems(nint pidlFolder, uint count, nint[] items, uint flags);

		[DllImport("user32.dll", EntryPoint = "AllowSetForegroundWindow")]
		private static extern bool AllowSetForegroundWindow(int processId);

		public AppSettings Settings
		{
			get
			{
				return this.settings;
			}
		}

		public ScreenCapture Capture
		{
			get
			{
				return this.capture;
			}
		}

		public ScreenRecorder Recorder
		{
			get
			{
				return this.recorder;
			}
		}

		public ContextMenuStrip TrayMenu
		{
			get
			{
				return this.trayMenu;
			}
			private set
			{
				this.trayMenu = value;
			}
		}

		public string HookStatusText
		{
			get
			{
				return this.keyHook.GetStatusText();
			}
		}

		public Icon AppIcon
		{
			get
			{
				return this.appIcon;
			}
		}

		public bool IsExiting
		{
			get
			{
				return this.isExiting;
			}
			private set
			{
				this.isExiting = value;
			}
		}

		public TrayApplicationContext(AppSettings settings, EventWaitHandle activationEvent, bool silentStart, bool notifyOnSilentStart = false)
		{
			this.settings = settings;
			LocalizationHelper.SetRightToLeft(settings.GetLanguage() == LazyStringTable.GetString331());
			ThemeManager.ApplyPalette(settings.GetTileCaption(), settings.GetThemeName(), settings.GetSurfaceColor(), settings.GetThemeMode(), settings.GetAccentColor());
			NumberFormatting.InvariantDigitsOnly = settings.GetLatinDigitsOnly();
			StartupRegistry.SetStartup(settings.GetRunAtStartup(), false);
			this.startupEnabled = settings.GetRunAtStartup();
			ModeRouter.SetFallbackEnabled(settings.GetFallbackEnabled());
			SoundPlayback.ApplySettings(settings);
			this.activationEvent = activationEvent;
			this.capture = new ScreenCapture(settings);
			this.Capture.AddSavedListener(delegate(string message)
			{
				this.ShowBalloon(LazyStringTable.GetString134(), message, ToolTipIcon.Warning);
			});
			this.keyHook = new KeyHookWindow();
			this.hotkeyManager = new HotkeyManager(this.keyHook);
			this.hotkeyManager.AddHotkeyPressedHandler(new Action<string>(this.OnHotkeyPressed));
			this.recorder = new ScreenRecorder(settings, this.keyHook, new Action<string, string, ToolTipIcon>(this.ShowBalloon));
			this.Recorder.AddStateChanged(delegate(object sender, EventArgs args)
			{
				this.UpdateTrayText();
			});
			this.Capture.SetOverlay(new Action<Graphics, Rectangle>(this.Recorder.DrawOverlay));
			this.regionCapture = new RegionCapture(new Action<Bitmap, string>(this.OnRegionCaptured));
			// The shutdown reason is non-null only while a recording is active or the editor holds
			// unsaved changes; null lets the session end without a block message.
			this.sessionEvents = new SessionEventWindow
			{
				ShutdownReasonProvider = delegate()
				{
					if (this.Recorder.IsSessionActive())
					{
						return LocalizationHelper.SelectByDirection(LazyStringTable.GetString2365(), LazyStringTable.GetString2366());
					}
					EditorForm editor = this.editorForm;
					if (editor == null || editor.IsDisposed || !editor.HasUnsavedChanges())
					{
						return null;
					}
					return LocalizationHelper.SelectByDirection(LazyStringTable.GetString2363(), LazyStringTable.GetString2364());
				},
				OnSessionEnding = new Action(this.HandleSessionEnding),
				OnDeferredResume = delegate()
				{
					if (!this.IsExiting)
					{
						this.ExitApplication();
					}
				},
				OnSuspend = new Action(this.HandleSuspend),
				OnResume = new Action(this.HandleResume)
			};
			using (Stream manifestResourceStream = typeof(TrayApplicationContext).Assembly.GetManifestResourceStream(LazyStringTable.GetString135()))
			{
				this.appIcon = ((manifestResourceStream != null) ? new Icon(manifestResourceStream) : SystemIcons.Application);
			}
			this.notifyIcon = new NotifyIcon
			{
				Icon = this.appIcon,
				Visible = true
			};
			// A left click while the recorder is stopping finishes the stop instead of opening the
			// flyout.
			this.notifyIcon.MouseClick += delegate(object sender, MouseEventArgs args)
			{
				if (args.Button != MouseButtons.Left)
				{
					return;
				}
				if (this.Recorder.IsStopping)
				{
					this.Recorder.FinishStopping();
					return;
				}
				this.ShowFlyout();
			};
			this.Recorder.TrayIcon = this.appIcon;
			this.Recorder.StatusCallback = delegate(string category)
			{
				this.SafeInvoke(delegate
				{
					this.ShowSettings(category, null);
				});
			};
			// balloonPath is reset by every ShowBalloon call, so a click only opens a path when
			// none was set for the current balloon.
			this.notifyIcon.BalloonTipClicked += delegate(object sender, EventArgs args)
			{
				if (this.balloonPath != null)
				{
					TrayApplicationContext.OpenPath(this.balloonPath, true);
				}
			};
			this.RebuildTrayMenu();
			this.UpdateTrayText();
			// A hotkey press during an ongoing region capture completes that capture instead of
			// starting a new one.
			this.keyHook.AddHotkeyUp(delegate(object sender, EventArgs args)
			{
				if (this.regionCapture.IsCapturing())
				{
					this.regionCapture.Complete(null);
					return;
				}
				this.SafeInvoke(new Action(this.CaptureFullScreen));
			});
			this.keyHook.AddHotkeyDown(delegate(object sender, EventArgs args)
			{
				if (this.regionCapture.IsCapturing())
				{
					this.regionCapture.Complete(null);
					return;
				}
				this.SafeInvoke(new Action(this.StartRegionCaptureAtCursor));
			});
			this.hotkeyManager.ApplyBindings(this.Settings.GetHotkeys());
			if (this.hotkeyManager.GetFailedKeys().Count > 0)
			{
				// Bindings that fail at launch get one retry after 30 seconds, and only a second
				// failure is reported to the user; the retry is skipped if the failures cleared in
				// the meantime.
				Timer timer = new Timer
				{
					Interval = 30000
				};
				// The timer is a one-shot: it stops and disposes itself on its first tick.
				timer.Tick += delegate(object sender, EventArgs args)
				{
					timer.Stop();
					timer.Dispose();
					if (this.hotkeyManager.GetFailedKeys().Count == 0)
					{
						return;
					}
					this.hotkeyManager.ApplyBindings(this.Settings.GetHotkeys());
					if (this.hotkeyManager.GetFailedKeys().Count > 0)
					{
						this.ShowHotkeyConflicts();
						return;
					}
					Logger.LogInfo(LazyStringTable.GetString2371());
				};
				timer.Start();
			}
			if (!this.keyHook.IsHookActive())
			{
				this.ShowBalloon(LazyStringTable.GetString134(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1290() + this.keyHook.RetryCount().ToString() + LazyStringTable.GetString1291(), LazyStringTable.GetString1292() + this.keyHook.RetryCount().ToString() + LazyStringTable.GetString1293()), ToolTipIcon.Warning);
			}
			UiThreadWatchdog.StartWatchdog();
			Logger.LogInfo(string.Concat(new string[]
			{
				LazyStringTable.GetString1294(),
				this.keyHook.GetStatusText(),
				LazyStringTable.GetString1295(),
				Environment.OSVersion.Version?.ToString(),
				LazyStringTable.GetString1296(),
				Screen.PrimaryScreen!.Bounds.Width.ToString(),
				LazyStringTable.GetString113(),
				Screen.PrimaryScreen.Bounds.Height.ToString(),
				LazyStringTable.GetString117(),
				TrayApplicationContext.GetSystemDpi().ToString(),
				LazyStringTable.GetString1297()
			}));
			// Every 5 seconds the hook tries to refresh its registration, stopping once a refresh
			// succeeds; the timer only starts when the hook's status text differs from the
			// expected value.
			this.hookRefreshTimer.Tick += delegate(object sender, EventArgs args)
			{
				if (!this.keyHook.RefreshLeftRegistration())
				{
					return;
				}
				this.hookRefreshTimer.Stop();
				Logger.LogInfo(LazyStringTable.GetString2367());
			};
			if (this.keyHook.GetStatusText() != LazyStringTable.GetString30())
			{
				this.hookRefreshTimer.Start();
			}
			// Every 150 ms the named activation event is polled without blocking, so a second
			// launch can bring up the editor, and guard messages or exit requests are checked.
			this.pollTimer.Tick += delegate(object sender, EventArgs args)
			{
				if (this.activationEvent.WaitOne(0))
				{
					this.SafeInvoke(new Action(this.ShowEditor));
				}
				this.CheckGuard();
			};
			// The control is created now so its window handle exists and InvokeRequired and Invoke
			// work when the guard's exit callback arrives from another thread.
			this.invokeControl.CreateControl();
			// The guard's exit callback may run off the UI thread, so it is marshalled
			// synchronously onto the UI thread before session-ending work touches forms.
			AntiTamperGuard.OnExit = delegate()
			{
				if (this.invokeControl.InvokeRequired)
				{
					this.invokeControl.Invoke(new Action(this.HandleSessionEnding));
					return;
				}
				this.HandleSessionEnding();
			};
			this.pollTimer.Start();
			if (settings.GetLaunchWarning() != null)
			{
				this.ShowBalloon(LazyStringTable.GetString134(), (settings.GetLaunchWarning() == LazyStringTable.GetString901()) ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString1300(), LazyStringTable.GetString1301()) : LocalizationHelper.SelectByDirection(LazyStringTable.GetString1298(), LazyStringTable.GetString1299()), ToolTipIcon.Warning);
			}
			// Start-up work is deferred 300 ms so the message loop is running before the recorder
			// is resumed and any window is shown.
			Timer startupTimer = new Timer
			{
				Interval = 300
			};
			startupTimer.Tick += delegate(object sender, EventArgs args)
			{
				startupTimer.Stop();
				startupTimer.Dispose();
				try
				{
					this.Recorder.HandleStarted();
				}
				catch (Exception ex)
				{
					Logger.LogException(LazyStringTable.GetString2368(), ex);
				}
				// Precedence: an unseen welcome beats opening the editor, and a silent start shows
				// at most a balloon; the editor is preloaded in every case.
				if (!this.Settings.GetWelcomeShown() && !silentStart)
				{
					this.ShowWelcome();
				}
				else if (!silentStart)
				{
					this.SafeInvoke(new Action(this.ShowEditor));
				}
				else if (notifyOnSilentStart)
				{
					this.ShowBalloon(LazyStringTable.GetString134(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString2369(), LazyStringTable.GetString2370()), ToolTipIcon.Info);
				}
				this.PreloadEditor();
			};
			startupTimer.Start();
			Logger.LogInfo(LazyStringTable.GetString1302() + AppInfo.GetVersionText() + LazyStringTable.GetString1303());
		}

		private void OnHotkeyPressed(string key)
		{
			// Reserved keys are ignored before any dispatch, ahead of the null check.
			if (AppDefaults.ReservedKeys.Contains(key))
			{
				return;
			}
			if (key == null)
			{
				return;
			}
			if (key == LazyStringTable.GetString294())
			{
				if (this.regionCapture.IsCapturing())
				{
					this.regionCapture.Complete(null);
					return;
				}
				this.SafeInvoke(new Action(this.CaptureFullScreen));
			}
			else if (key == LazyStringTable.GetString296())
			{
				if (this.regionCapture.IsCapturing())
				{
					this.regionCapture.Complete(null);
					return;
				}
				this.SafeInvoke(new Action(this.StartRegionCaptureAtCursor));
			}
			else if (key == LazyStringTable.GetString319())
			{
				if (!this.regionCapture.IsCapturing())
				{
					this.SafeInvoke(new Action(this.CaptureArea));
				}
			}
			else if (key == LazyStringTable.GetString320())
			{
				if (!this.regionCapture.IsCapturing())
				{
					this.SafeInvoke(new Action(this.CaptureWindow));
				}
			}
			else if (key == LazyStringTable.GetString321())
			{
				// A delayed capture uses a fixed 3-second countdown and is ignored while a region
				// capture is running.
				if (!this.regionCapture.IsCapturing())
				{
					this.CaptureAfterDelay(3);
				}
			}
			else if (key == LazyStringTable.GetString290())
			{
				this.SafeInvoke(new Action(this.StartFullRecording));
			}
			else if (key == LazyStringTable.GetString291())
			{
				this.SafeInvoke(new Action(this.StartAreaRecording));
			}
			else if (key == LazyStringTable.GetString16())
			{
				if (this.Recorder.IsSessionActive())
				{
					this.Recorder.TogglePause();
				}
			}
			else if (key == LazyStringTable.GetString6())
			{
				this.Recorder.StopRecording();
			}
			else if (key == LazyStringTable.GetString289())
			{
				this.HandleAuxiliaryHotkey();
			}
			else if (key == LazyStringTable.GetString298())
			{
				this.ToggleFlyout();
			}
			else if (key == LazyStringTable.GetString322())
			{
				this.SafeInvoke(new Action(this.OpenLastCapture));
			}
			else if (key == LazyStringTable.GetString292())
			{
				// Only available while a recording is active and not in the background.
				if (this.Recorder.IsSessionActive() && !this.Recorder.IsInBackground)
				{
					this.SafeInvoke(new Action(this.Recorder.CreateEventRelay));
				}
			}
			else if (key == LazyStringTable.GetString293())
			{
				// The balloon reads the setting after the toggle, so it reports the new mode.
				this.SetFallbackMode(!this.Settings.GetFallbackEnabled(), true);
				this.ShowBalloon(LazyStringTable.GetString134(), this.Settings.GetFallbackEnabled() ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString1306(), LazyStringTable.GetString1307()) : LocalizationHelper.SelectByDirection(LazyStringTable.GetString1304(), LazyStringTable.GetString1305()), ToolTipIcon.Info);
			}
		}

		public void HandleAuxiliaryHotkey()
		{
		}

		private void ShowWelcome()
		{
			this.Settings.SetWelcomeShown(true);
			this.Settings.Save();
			InfoDialog infoDialog = new InfoDialog(this);
			this.welcomeForm = infoDialog;
			infoDialog.FormClosed += delegate(object sender, FormClosedEventArgs args)
			{
				this.welcomeForm = null;
				infoDialog.Dispose();
			};
			infoDialog.Show();
			infoDialog.Activate();
			infoDialog.Refresh();
		}

		private void ToggleFlyout()
		{
			if (this.flyoutForm != null && !this.flyoutForm.IsDisposed && this.flyoutForm.Visible)
			{
				this.flyoutForm.Close();
				return;
			}
			this.ShowFlyout();
		}

		private void ShowHotkeyConflicts()
		{
			List<string> conflictLines = new List<string>();
			foreach (string key in this.hotkeyManager.GetFailedKeys())
			{
				string storedBinding;
				string binding = this.Settings.GetHotkeys().TryGetValue(key, out storedBinding) ? storedBinding : LazyStringTable.GetString0();
				string alternative = this.hotkeyManager.FindAvailableAlias(binding, this.Settings.GetHotkeys().Values);
				conflictLines.Add(HotkeyManager.ToDisplayString(binding) + ((alternative == null) ? LazyStringTable.GetString0() : (LocalizationHelper.SelectByDirection(LazyStringTable.GetString1308(), LazyStringTable.GetString1309()) + HotkeyManager.ToDisplayString(alternative))));
			}
			this.ShowBalloon(LazyStringTable.GetString134(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1310(), LazyStringTable.GetString1311()) + string.Join(LazyStringTable.GetString1312(), conflictLines) + LocalizationHelper.SelectByDirection(LazyStringTable.GetString1313(), LazyStringTable.GetString1314()), ToolTipIcon.Warning);
		}

		public bool TryRegisterKey(string key)
		{
			return this.hotkeyManager.TryRegisterKey(key);
		}

		public string FindAvailableAlias(string key, IEnumerable<string> usedKeys)
		{
			return this.hotkeyManager.FindAvailableAlias(key, usedKeys);
		}

		public string GetHotkeyDisplay(string action)
		{
			string binding;
			if (this.Settings.GetHotkeys().TryGetValue(action, out binding) && !string.IsNullOrEmpty(binding))
			{
				return HotkeyManager.ToDisplayString(binding);
			}
			return LazyStringTable.GetString0();
		}

		public void SetHotkeysSuspended(bool suspended)
		{
			if (suspended)
			{
				// Suspending binds every default action to an empty key, which unregisters them
				// all, and then also disables the hook's own hotkey and Ctrl/Alt chord handling.
				this.hotkeyManager.ApplyBindings(AppSettings.DefaultHotkeys.ToDictionary((KeyValuePair<string, string> pair) => pair.Key, (KeyValuePair<string, string> pair) => LazyStringTable.GetString0()));
				this.keyHook.SetHotkeysEnabled(false);
				this.keyHook.SetCtrlChordEnabled(false);
				this.keyHook.SetAltChordEnabled(false);
				return;
			}
			this.hotkeyManager.ApplyBindings(this.Settings.GetHotkeys());
		}

		public void ShowSettings(string category = null, Point? location = null)
		{
			if (this.settingsForm != null && !this.settingsForm.IsDisposed)
			{
				if (category != null)
				{
					this.settingsForm.SetSelectedCategory(category);
				}
				this.settingsForm.Activate();
				return;
			}
			this.settingsForm = new SettingsForm(this);
			if (location != null)
			{
				this.settingsForm.StartPosition = FormStartPosition.Manual;
				this.settingsForm.Location = location.Value;
			}
			if (category != null)
			{
				this.settingsForm.SetSelectedCategory(category);
			}
			this.settingsForm.FormClosed += new FormClosedEventHandler(this.OnSettingsFormClosed);
			this.settingsForm.Show();
			this.settingsForm.Activate();
		}

		public void SetFallbackMode(bool enabled, bool save = true)
		{
			this.Settings.SetFallbackEnabled(enabled);
			if (save)
			{
				this.Settings.Save();
			}
			// The router is updated, and preview handles refreshed, only on a real change, so
			// repeated calls with the same value do nothing beyond saving.
			if (ModeRouter.GetFallbackEnabled() != enabled)
			{
				ModeRouter.SetFallbackEnabled(enabled);
				this.Recorder.RefreshPreviewHandles();
				Logger.LogInfo(LazyStringTable.GetString1315() + (enabled ? LazyStringTable.GetString1317() : LazyStringTable.GetString1316()));
			}
		}

		public void ApplySettings(bool appearanceChanged)
		{
			this.SetFallbackMode(this.Settings.GetFallbackEnabled(), false);
			NumberFormatting.InvariantDigitsOnly = this.Settings.GetLatinDigitsOnly();
			// The second argument is true only when run-at-startup has just been switched on,
			// going from off to on; it stays false when already enabled or turned off.
			StartupRegistry.SetStartup(this.Settings.GetRunAtStartup(), this.Settings.GetRunAtStartup() && !this.startupEnabled);
			this.startupEnabled = this.Settings.GetRunAtStartup();
			SoundPlayback.ApplySettings(this.Settings);
			this.hotkeyManager.ApplyBindings(this.Settings.GetHotkeys());
			if (this.hotkeyManager.GetFailedKeys().Count > 0)
			{
				this.ShowHotkeyConflicts();
			}
			if (appearanceChanged)
			{
				LocalizationHelper.SetRightToLeft(this.Settings.GetLanguage() == LazyStringTable.GetString331());
				Program.TraceStep?.Invoke(LazyStringTable.GetString1318());
				ThemeManager.ApplyPalette(this.Settings.GetTileCaption(), this.Settings.GetThemeName(), this.Settings.GetSurfaceColor(), this.Settings.GetThemeMode(), this.Settings.GetAccentColor());
				Program.TraceStep?.Invoke(LazyStringTable.GetString1319());
				// OpenForms is copied to an array first because invalidating can create or close
				// forms, and enumerating the live collection while it changes would throw.
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray<Form>())
				{
					form.Invalidate(true);
				}
				Program.TraceStep?.Invoke(LazyStringTable.GetString1320());
				// A hidden editor is simply rebuilt through PreloadEditor; a visible one is
				// replaced live so the user keeps their document and window placement.
				if (this.editorForm != null && !this.editorForm.Visible)
				{
					this.editorForm.Dispose();
					this.editorForm = null;
					this.PreloadEditor();
				}
				else if (this.editorForm != null)
				{
					EditorForm oldEditor = this.editorForm;
					ValueTuple<PageCache, bool, string> state = oldEditor.ExportState();
					bool maximized = oldEditor.WindowState == FormWindowState.Maximized;
					Rectangle bounds = oldEditor.Bounds;
					// The field is cleared before reading Editor so the getter builds a fresh form
					// under the new theme instead of returning the old one.
					this.editorForm = null;
					EditorForm newEditor = this.Editor;
					Program.TraceStep?.Invoke(LazyStringTable.GetString1321());
					// Bounds are restored only for a normal window; for a maximized one the
					// maximized state is restored instead, since its bounds cover the whole
					// screen.
					if (!maximized)
					{
						newEditor.StartPosition = FormStartPosition.Manual;
						newEditor.Bounds = bounds;
					}
					else
					{
						newEditor.WindowState = FormWindowState.Maximized;
					}
					newEditor.ImportState(state);
					Program.TraceStep?.Invoke(LazyStringTable.GetString1322());
					// The new editor is shown before the old one is hidden and disposed, so there
					// is no moment with no editor window on screen.
					newEditor.ShowAndActivate();
					Program.TraceStep?.Invoke(LazyStringTable.GetString1323());
					oldEditor.Hide();
					oldEditor.Dispose();
					Program.TraceStep?.Invoke(LazyStringTable.GetString1324());
				}
			}
			this.flyoutForm?.Close();
			this.RebuildTrayMenu();
			this.UpdateTrayText();
		}

		/// <summary>
		/// Lazily creates the editor, replacing a disposed instance; callers get a live form on
		/// every read.
		/// </summary>
		private EditorForm Editor
		{
			get
			{
				EditorForm editor = this.editorForm;
				if (editor != null && !editor.IsDisposed)
				{
					return this.editorForm;
				}
				this.editorForm = (editor = new EditorForm(this));
				return editor;
			}
		}

		/// <summary>
		/// Preloading waits 1.5 seconds and keeps waiting on later ticks while the welcome form is
		/// visible, so the heavy editor build does not compete with it.
		/// </summary>
		private void PreloadEditor()
		{
			Timer loadTimer = new Timer
			{
				Interval = 1500
			};
			loadTimer.Tick += delegate(object sender, EventArgs args)
			{
				if (this.welcomeForm != null && !this.welcomeForm.IsDisposed && this.welcomeForm.Visible)
				{
					return;
				}
				loadTimer.Stop();
				loadTimer.Dispose();
				UiThreadWatchdog.SetCurrentLabel(LazyStringTable.GetString2372());
				try
				{
					if (this.editorForm == null)
					{
						EditorForm editor = this.Editor;
					}
					EditorForm.WarmUp();
				}
				catch (Exception ex)
				{
					Logger.LogError(LazyStringTable.GetString2373() + ex.Message);
				}
				UiThreadWatchdog.SetCurrentLabel(LazyStringTable.GetString229());
			};
			loadTimer.Start();
		}

		/// <summary>
		/// The stopwatch started by BeginTiming is taken once and cleared, so each capture is timed
		/// once; without one, timing starts here.
		/// </summary>
		private void OpenInEditor(Bitmap bitmap, string path, string source)
		{
			Stopwatch stopwatch = this.captureStopwatch ?? Stopwatch.StartNew();
			this.captureStopwatch = null;
			long captureMs = stopwatch.ElapsedMilliseconds;
			UiThreadWatchdog.SetCurrentLabel((this.editorForm == null) ? LazyStringTable.GetString1326() : LazyStringTable.GetString1325());
			EditorForm editor = this.Editor;
			editor.LoadCapture(bitmap, path, source, true);
			long loadedMs = stopwatch.ElapsedMilliseconds;
			UiThreadWatchdog.SetCurrentLabel(LazyStringTable.GetString1327());
			editor.ShowAndActivate();
			long shownMs = stopwatch.ElapsedMilliseconds;
			UiThreadWatchdog.SetCurrentLabel(LazyStringTable.GetString1328());
			string size = bitmap.Width.ToString() + LazyStringTable.GetString113() + bitmap.Height.ToString();
			UiThreadWatchdog.RunWhenIdle(delegate()
			{
				UiThreadWatchdog.SetCurrentLabel(LazyStringTable.GetString229());
				// Logged when idle, so the final figure includes the first paint; the phases are
				// capture, load, show and idle in milliseconds, e.g. at 40, 120, 180 and 250 ms
				// the log shows 250, 40, 80, 60 and 70.
				Logger.LogInfo(LazyStringTable.GetString2374() + stopwatch.ElapsedMilliseconds.ToString() + LazyStringTable.GetString2375() + captureMs.ToString() + LazyStringTable.GetString2376() + (loadedMs - captureMs).ToString() + LazyStringTable.GetString2377() + (shownMs - loadedMs).ToString() + LazyStringTable.GetString2378() + (stopwatch.ElapsedMilliseconds - shownMs).ToString() + LazyStringTable.GetString108() + size + LazyStringTable.GetString105());
			});
		}

		/// <summary>
		/// Falls back to 96 DPI, the Windows default, when GetDpiForSystem is not available or
		/// fails.
		/// </summary>
		private static uint GetSystemDpi()
		{
			uint result;
			try
			{
				result = TrayApplicationContext.GetDpiForSystem();
			}
			catch
			{
				result = 96U;
			}
			return result;
		}

		private void BeginTiming(string label)
		{
			this.captureStopwatch = Stopwatch.StartNew();
			UiThreadWatchdog.SetCurrentLabel(label);
		}

		public void ShowEditor()
		{
			this.Editor.ShowAndActivate();
		}

		public void OpenLastCapture()
		{
			if (this.editorForm == null || !this.editorForm.HasDocument())
			{
				string path = this.Capture.GetSavedPath();
				if (path != null && File.Exists(path))
				{
					// The file is copied into a new Bitmap and the loaded image disposed, so the
					// file on disk is not kept locked by GDI+.
					using (Image image = Image.FromFile(path))
					{
						this.Editor.LoadCapture(new Bitmap(image), path, LazyStringTable.GetString489(), false);
					}
				}
			}
			this.Editor.ShowAndActivate();
		}

		/// <summary>
		/// isBusy stops re-entrant captures, such as a hotkey firing while a capture is in
		/// progress; the finally block clears it even when the capture throws.
		/// </summary>
		public void CaptureFullScreen()
		{
			if (this.isBusy)
			{
				return;
			}
			this.isBusy = true;
			try
			{
				this.BeginTiming(LazyStringTable.GetString1329());
				string path;
				Bitmap bitmap = this.Capture.CaptureAndSave(ScreenCapture.CursorScreenBounds(), out path);
				this.OpenInEditor(bitmap, path, LazyStringTable.GetString1());
			}
			finally
			{
				this.isBusy = false;
			}
		}

		public void CaptureArea()
		{
			if (this.isBusy)
			{
				return;
			}
			this.isBusy = true;
			try
			{
				Rectangle rectangle = ScreenCapture.CursorScreenBounds();
				using (Bitmap background = this.Capture.CaptureBitmap(rectangle))
				{
					using (RegionSelectorForm overlay = new RegionSelectorForm(rectangle, background, LocalizationHelper.SelectByDirection(LazyStringTable.GetString1330(), LazyStringTable.GetString1331())))
					{
						if (overlay.ShowDialog() != DialogResult.OK)
						{
							return;
						}
						this.BeginTiming(LazyStringTable.GetString1332());
						Bitmap bitmap = overlay.CropSelection();
						if (bitmap != null)
						{
							this.OpenInEditor(bitmap, this.Capture.SaveBitmap(bitmap), LazyStringTable.GetString489());
						}
					}
				}
			}
			finally
			{
				this.isBusy = false;
			}
		}

		public void CaptureAfterDelay(int seconds)
		{
			CountdownForm countdownForm = new CountdownForm(seconds);
			countdownForm.AddExpired(delegate
			{
				// After the countdown a 150 ms pause follows before capturing, so the closing
				// countdown window is not in the shot.
				Timer postCountdownTimer = new Timer
				{
					Interval = 150
				};
				postCountdownTimer.Tick += delegate(object sender, EventArgs args)
				{
					postCountdownTimer.Stop();
					postCountdownTimer.Dispose();
					this.SafeInvoke(new Action(this.CaptureFullScreen));
				};
				postCountdownTimer.Start();
			});
			countdownForm.FormClosed += delegate(object sender, FormClosedEventArgs args)
			{
				countdownForm.Dispose();
			};
			countdownForm.Show();
		}

		public void CaptureWindow()
		{
			if (this.isBusy)
			{
				return;
			}
			this.isBusy = true;
			try
			{
				Rectangle rectangle = ScreenCapture.CursorScreenBounds();
				using (Bitmap background = this.Capture.CaptureBitmap(rectangle))
				{
					using (WindowPickerForm picker = new WindowPickerForm(rectangle, background))
					{
						if (picker.ShowDialog() != DialogResult.OK)
						{
							return;
						}
						this.BeginTiming(LazyStringTable.GetString1333());
						Bitmap bitmap = picker.GetSelectedBitmap();
						if (bitmap != null)
						{
							this.OpenInEditor(bitmap, this.Capture.SaveBitmap(bitmap), LazyStringTable.GetString489());
						}
					}
				}
			}
			finally
			{
				this.isBusy = false;
			}
		}

		public void CaptureDelayed(Level level)
		{
			// The editor is hidden first and the capture runs 250 ms later, so the editor does not
			// show up in the capture.
			this.editorForm?.HideEditor();
			Timer delayTimer = new Timer
			{
				Interval = 250
			};
			delayTimer.Tick += delegate(object sender, EventArgs args)
			{
				delayTimer.Stop();
				delayTimer.Dispose();
				this.SafeInvoke(delegate
				{
					switch (level)
					{
					case Level.None:
						this.CaptureFullScreen();
						return;
					case Level.First:
						this.CaptureArea();
						return;
					case Level.Third:
						this.CaptureWindow();
						return;
					case Level.Second:
						this.StartRegionCapture(false);
						return;
					case Level.Fourth:
						this.StartRecording(false);
						return;
					default:
						return;
					}
				});
			};
			delayTimer.Start();
		}

		public void AttachControl(Control control)
		{
		}

		public void StartRegionCapture(bool atCursorScreen)
		{
			// No region capture starts while another capture, region capture or recording is
			// running.
			if (this.isBusy || this.regionCapture.IsCapturing() || this.Recorder.IsSessionActive())
			{
				return;
			}
			Rectangle rectangle = ScreenCapture.CursorScreenBounds();
			Rectangle area;
			if (atCursorScreen)
			{
				// At-cursor mode uses the working area of the monitor under the cursor without
				// showing a selection overlay.
				area = Screen.FromPoint(Cursor.Position).WorkingArea;
			}
			else
			{
				using (Bitmap background = this.Capture.CaptureBitmap(rectangle))
				{
					using (RegionSelectorForm overlay = new RegionSelectorForm(rectangle, background, LocalizationHelper.SelectByDirection(LazyStringTable.GetString1334(), LazyStringTable.GetString1335())))
					{
						if (overlay.ShowDialog() != DialogResult.OK)
						{
							return;
						}
						area = overlay.GetSelection();
					}
				}
			}
			this.regionCapture.Start(area);
			this.notifyIcon.Text = LazyStringTable.GetString1336() + LocalizationHelper.SelectByDirection(LazyStringTable.GetString1337(), LazyStringTable.GetString1338());
			if (this.regionToast != null && !this.regionToast.IsDisposed)
			{
				this.regionToast.Close();
			}
			this.regionToast = ToastForm.ShowToast(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1339(), LazyStringTable.GetString1340()), 9);
		}

		/// <summary>
		/// A null bitmap means the capture failed and the message holds the reason; otherwise the
		/// message is an optional warning shown after the editor opens.
		/// </summary>
		private void OnRegionCaptured(Bitmap bitmap, string message)
		{
			if (this.regionToast != null && !this.regionToast.IsDisposed)
			{
				this.regionToast.Close();
			}
			this.regionToast = null;
			this.UpdateTrayText();
			if (bitmap == null)
			{
				MessageBox.Show(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1341(), LazyStringTable.GetString1342()) + message, LazyStringTable.GetString134(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			try
			{
				this.OpenInEditor(bitmap, this.Capture.SaveBitmap(bitmap), LazyStringTable.GetString1());
				if (message != null)
				{
					this.ShowBalloon(LazyStringTable.GetString134(), message, ToolTipIcon.Warning);
				}
			}
			catch (Exception ex)
			{
				// If opening or saving fails the bitmap is disposed here, since the editor never
				// took it.
				bitmap.Dispose();
				TrayApplicationContext.ReportError(ex);
			}
		}

		public void StartRecording(bool selectArea)
		{
		}

		public void ShowFlyout()
		{
			if (this.flyoutForm != null && !this.flyoutForm.IsDisposed)
			{
				this.flyoutForm.Activate();
				return;
			}
			this.flyoutForm = new FlyoutForm(this);
			this.flyoutForm.FormClosed += new FormClosedEventHandler(this.OnFlyoutClosed);
			this.flyoutForm.ShowFlyout();
		}

		private void RebuildTrayMenu()
		{
			this.TrayMenu?.Dispose();
			this.TrayMenu = this.BuildMenu();
			this.notifyIcon.ContextMenuStrip = this.TrayMenu;
		}

		public void ShowMenuAt(Control anchor)
		{
			TrayApplicationContext.ShowMenu(this.BuildMenu(), anchor);
		}

		private static void ShowMenu(ContextMenuStrip menu, Control anchor)
		{
			menu.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs args)
			{
				// Disposal is posted with BeginInvoke because disposing the menu inside its own
				// Closed handler would tear it down while it is still finishing the close.
				menu.BeginInvoke(new Action(menu.Dispose));
			};
			Rectangle workingArea = Screen.FromControl(anchor).WorkingArea;
			// If the anchor's horizontal centre lies in the right half of its screen's working
			// area, the menu opens below-left from the anchor's right edge; otherwise it opens
			// below-right from its left edge, so it stays on screen.
			if (anchor.PointToScreen(new Point(anchor.Width / 2, 0)).X > workingArea.X + workingArea.Width / 2)
			{
				menu.Show(anchor, new Point(anchor.Width, anchor.Height), ToolStripDropDownDirection.BelowLeft);
				return;
			}
			menu.Show(anchor, new Point(0, anchor.Height), ToolStripDropDownDirection.BelowRight);
		}

		private ContextMenuStrip BuildMenu()
		{
			ContextMenuStrip contextMenuStrip = new ContextMenuStrip
			{
				RightToLeft = (LocalizationHelper.IsRightToLeft() ? RightToLeft.Yes : RightToLeft.No)
			};
			contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1248(), LazyStringTable.GetString1249()), null, delegate(object sender, EventArgs args)
			{
				this.ShowFlyout();
			});
			contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1251(), LazyStringTable.GetString1343()), null, delegate(object sender, EventArgs args)
			{
				this.SafeInvoke(new Action(this.OpenLastCapture));
			});
			contextMenuStrip.Items.Add(new ToolStripSeparator());
			contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1344(), LazyStringTable.GetString1345()) + HotkeySuffix(LazyStringTable.GetString294()), null, delegate(object sender, EventArgs args)
			{
				this.RunDelayed(new Action(this.CaptureFullScreen));
			});
			contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1346(), LazyStringTable.GetString1347()) + HotkeySuffix(LazyStringTable.GetString319()), null, delegate(object sender, EventArgs args)
			{
				this.RunDelayed(new Action(this.CaptureArea));
			});
			contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1348(), LazyStringTable.GetString1349()) + HotkeySuffix(LazyStringTable.GetString320()), null, delegate(object sender, EventArgs args)
			{
				this.RunDelayed(new Action(this.CaptureWindow));
			});
			contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString359(), LazyStringTable.GetString1350()) + HotkeySuffix(LazyStringTable.GetString296()), null, delegate(object sender, EventArgs args)
			{
				this.RunDelayed(delegate
				{
					this.StartRegionCapture(false);
				});
			});
			ToolStripItem recordItem = contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1351(), LazyStringTable.GetString1352()) + HotkeySuffix(LazyStringTable.GetString290()), null, delegate(object sender, EventArgs args)
			{
				this.RunDelayed(new Action(this.StartFullRecording));
			});
			ToolStripItem recordAreaItem = contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1353(), LazyStringTable.GetString1354()) + HotkeySuffix(LazyStringTable.GetString291()), null, delegate(object sender, EventArgs args)
			{
				this.RunDelayed(new Action(this.StartAreaRecording));
			});
			ToolStripItem stopItem = contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString462(), LazyStringTable.GetString463()) + HotkeySuffix(LazyStringTable.GetString6()), null, delegate(object sender, EventArgs args)
			{
				this.Recorder.StopRecording();
			});
			ToolStripMenuItem folderMenu = new ToolStripMenuItem(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1355(), LazyStringTable.GetString1356()));
			folderMenu.DropDownItems.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1357(), LazyStringTable.GetString1358()), null, delegate(object sender, EventArgs args)
			{
				this.SafeInvoke(delegate
				{
					this.Recorder.HandleFolderPicked(LazyStringTable.GetString913());
				});
			});
			folderMenu.DropDownItems.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1359(), LazyStringTable.GetString1360()), null, delegate(object sender, EventArgs args)
			{
				this.SafeInvoke(delegate
				{
					this.Recorder.HandleFolderPicked(LazyStringTable.GetString914());
				});
			});
			contextMenuStrip.Items.Add(folderMenu);
			contextMenuStrip.Items.Add(new ToolStripSeparator());
			ToolStripMenuItem modeItem = new ToolStripMenuItem(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1361(), LazyStringTable.GetString1362()))
			{
				Checked = this.Settings.GetFallbackEnabled()
			};
			modeItem.Click += delegate(object sender, EventArgs args)
			{
				this.SetFallbackMode(!this.Settings.GetFallbackEnabled(), true);
			};
			contextMenuStrip.Items.Add(modeItem);
			contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1363(), LazyStringTable.GetString1364()), null, delegate(object sender, EventArgs args)
			{
				this.RunDelayed(delegate
				{
					this.ShowSettings(null, null);
				});
			});
			ToolStripItem openSavedItem = contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1365(), LazyStringTable.GetString1366()), null, delegate(object sender, EventArgs args)
			{
				if (this.Capture.GetSavedPath() != null)
				{
					TrayApplicationContext.OpenPath(this.Capture.GetSavedPath(), false);
				}
			});
			ToolStripItem openTempItem = contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1367(), LazyStringTable.GetString1368()), null, delegate(object sender, EventArgs args)
			{
				if (this.Recorder.LastSavedFile() != null)
				{
					TrayApplicationContext.OpenPath(this.Recorder.LastSavedFile(), false);
				}
			});
			contextMenuStrip.Items.Add(new ToolStripSeparator());
			contextMenuStrip.Items.Add(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1036(), LazyStringTable.GetString154()), null, delegate(object sender, EventArgs args)
			{
				this.ExitApplication();
			});
			// These items are created so the Opening handler can still reference them, then
			// removed so they never appear in this menu; the handler keeps setting their state
			// harmlessly.
			foreach (ToolStripItem item in new ToolStripItem[]
			{
				recordItem,
				recordAreaItem,
				stopItem,
				folderMenu,
				modeItem,
				openTempItem
			})
			{
				contextMenuStrip.Items.Remove(item);
			}
			// Enabled and checked states are recomputed on every open, since recording state,
			// saved path and fallback mode change after the menu is built.
			contextMenuStrip.Opening += delegate(object sender, CancelEventArgs args)
			{
				bool active = this.Recorder.IsSessionActive();
				recordItem.Enabled = (recordAreaItem.Enabled = (folderMenu.Enabled = !active));
				stopItem.Enabled = (active && !this.Recorder.IsPaused);
				openSavedItem.Enabled = (this.Capture.GetSavedPath() != null);
				openTempItem.Enabled = (this.Recorder.LastSavedFile() != null);
				modeItem.Checked = this.Settings.GetFallbackEnabled();
			};
			return contextMenuStrip;
			// Returns an empty suffix when the action has no bound hotkey, so unbound actions show
			// just their label.
			string HotkeySuffix(string action)
			{
				string display = this.GetHotkeyDisplay(action);
				if (display != null && display.Length > 0)
				{
					return LazyStringTable.GetString1443() + display;
				}
				return LazyStringTable.GetString0();
			}
		}

		public void RegionPickerForm()
		{
		}

		private void UpdateTrayText()
		{
			// Order matters: IsPaused is checked before IsSessionPaused and IsSessionActive, so a
			// stopping or paused state wins over the plain active label; null means no recording
			// status is shown.
			string recordingStatus = this.Recorder.IsPaused ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString1373(), LazyStringTable.GetString1374()) : (this.Recorder.IsSessionPaused ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString1371(), LazyStringTable.GetString1372()) : (this.Recorder.IsSessionActive() ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString1369(), LazyStringTable.GetString1370()) : null));
			string tooltip = (recordingStatus == null) ? LazyStringTable.GetString134() : (LazyStringTable.GetString1336() + recordingStatus);
			// NotifyIcon.Text throws when longer than 63 characters, so the tooltip is cut to that
			// length rather than letting a long translated status fail.
			this.notifyIcon.Text = ((tooltip.Length > 63) ? tooltip.Substring(0, 63) : tooltip);
		}

		public void ShowNotice(string message)
		{
			this.ShowBalloon(LazyStringTable.GetString134(), message, ToolTipIcon.Warning);
		}

		/// <summary>
		/// Each balloon clears balloonPath, so a click never opens a path left from an earlier
		/// balloon.
		/// </summary>
		private void ShowBalloon(string title, string text, ToolTipIcon icon)
		{
			this.balloonPath = null;
			this.notifyIcon.ShowBalloonTip(6000, title, text, icon);
		}

		/// <summary>
		/// Menu actions wait 200 ms so the closing menu is gone before a capture starts.
		/// </summary>
		private void RunDelayed(Action action)
		{
			Timer delayTimer = new Timer
			{
				Interval = 200
			};
			delayTimer.Tick += delegate(object sender, EventArgs args)
			{
				delayTimer.Stop();
				delayTimer.Dispose();
				this.SafeInvoke(action);
			};
			delayTimer.Start();
		}

		/// <summary>
		/// All UI actions go through here so an exception is logged and shown instead of crashing
		/// the message loop.
		/// </summary>
		private void SafeInvoke(Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				TrayApplicationContext.ReportError(ex);
			}
		}

		public static void ReportError(Exception exception)
		{
			Logger.LogException(LazyStringTable.GetString1375(), exception);
			MessageBox.Show(exception.GetBaseException().Message, LazyStringTable.GetString134(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		public static void OpenPath(string path, bool selectInFolder = false)
		{
			try
			{
				// Select-in-folder is used only for existing files; anything else is opened with
				// the shell's default handler.
				if (selectInFolder && File.Exists(path))
				{
					TrayApplicationContext.RevealInExplorer(path);
				}
				else
				{
					Process.Start(new ProcessStartInfo(path)
					{
						UseShellExecute = true
					});
				}
			}
			catch (Exception ex)
			{
				TrayApplicationContext.ReportError(ex);
			}
		}

		private static void RevealInExplorer(string path)
		{
			try
			{
				// Passing -1 lets any process take the foreground, so the shell window opened
				// below can come to the front; a failure here is ignored because the reveal still
				// works without it.
				TrayApplicationContext.AllowSetForegroundWindow(-1);
			}
			catch
			{
			}
			// The shell reveal runs on its own STA background thread so a slow or hung shell call
			// cannot block the UI thread, and the thread never keeps the process alive at exit.
			Thread thread = new Thread(delegate()
			{
				int hresult = -1;
				IntPtr pidl = IntPtr.Zero;
				try
				{
					pidl = TrayApplicationContext.ILCreateFromPath(path);
					if (pidl != IntPtr.Zero)
					{
						hresult = TrayApplicationContext.SHOpenFolderAndSelectItems(pidl, 0U, null, 0U);
					}
				}
				catch (Exception ex)
				{
					Logger.LogException(LazyStringTable.GetString380(), ex);
				}
				finally
				{
					// The PIDL from ILCreateFromPath is owned here and must be freed exactly once,
					// even when the shell call throws.
					if (pidl != IntPtr.Zero)
					{
						TrayApplicationContext.ILFree(pidl);
					}
				}
				// A non-zero result means the PIDL could not be built, the call threw, or the
				// shell returned a failing HRESULT; in every such case the fallback process start
				// is tried instead.
				if (hresult != 0)
				{
					try
					{
						Process.Start(new ProcessStartInfo(LazyStringTable.GetString2379(), LazyStringTable.GetString2380() + path + LazyStringTable.GetString179())
						{
							UseShellExecute = true
						});
					}
					catch (Exception ex2)
					{
						Logger.LogException(LazyStringTable.GetString2381(), ex2);
					}
				}
			})
			{
				IsBackground = true,
				Name = LazyStringTable.GetString380()
			};
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		private void CheckGuard()
		{
			string text = AntiTamperGuard.TakePendingMessage();
			if (text != null)
			{
				this.ShowBalloon(LazyStringTable.GetString134(), text, ToolTipIcon.Info);
			}
			AntiTamperGuard.ExitRequest exitRequest = AntiTamperGuard.GetPendingExit();
			// A pending exit waits until no recording, region capture or capture is in progress,
			// and the guard flag ensures it runs only once.
			if (exitRequest == null || this.guardExitStarted || this.Recorder.IsSessionActive() || this.regionCapture.IsCapturing() || this.isBusy)
			{
				return;
			}
			this.guardExitStarted = true;
			this.pollTimer.Stop();
			AntiTamperGuard.ShowAndExit(exitRequest.GetMessage(), exitRequest.GetExitCode());
		}

		public void Exit()
		{
			this.ExitApplication();
		}

		// The names the windows call the members above by.
		public AppSettings GetSettings() => this.Settings;

		public Icon GetAppIcon() => this.AppIcon;

		public ContextMenuStrip GetTrayMenu() => this.TrayMenu;

		public HotkeyManager GetHotkeys() => this.hotkeyManager;

		public string GetHotkeyBackend() => this.HookStatusText;

		public string GetHotkeyText(string action) => this.GetHotkeyDisplay(action);

		public string GetShortcutText(string action) => this.GetHotkeyDisplay(action);

		public bool IsHotkeyAvailable(string key) => this.TryRegisterKey(key);

		public string SuggestAlternativeHotkey(string key, IEnumerable<string> usedKeys) => this.FindAvailableAlias(key, usedKeys);

		public void SetHotkeysPaused(bool paused) => this.SetHotkeysSuspended(paused);

		public void OpenSettings(string category, Point location) => this.ShowSettings(category, location);

		public void OpenPage(int index) => this.ShowSettings(SettingsForm.Categories[index].Key, null);

		public void Quit() => this.Exit();

		public static void OpenFile(string path, bool selectInFolder) => TrayApplicationContext.OpenPath(path, selectInFolder);

		public static void OpenLink(string path, bool selectInFolder) => TrayApplicationContext.OpenPath(path, selectInFolder);

		/// <summary>
		/// Stops any active recording, saves the editor session, then waits for pending capture
		/// tasks so nothing is lost as the session ends.
		/// </summary>
		private void HandleSessionEnding()
		{
			if (this.Recorder.IsSessionActive())
			{
				this.notifyIcon.Text = LazyStringTable.GetString1336() + LocalizationHelper.SelectByDirection(LazyStringTable.GetString1373(), LazyStringTable.GetString1374());
				this.Recorder.RequestStop();
			}
			EditorForm editor = this.editorForm;
			if (editor != null && !editor.IsDisposed)
			{
				this.editorForm.SaveSession();
			}
			ScreenCapture.WaitForTasks();
		}

		/// <summary>
		/// Only an active, running recording is paused on suspend, and the flag means resume
		/// reports only pauses made here.
		/// </summary>
		private void HandleSuspend()
		{
			if (!this.Recorder.IsSessionActive() || this.Recorder.IsPaused || this.Recorder.IsSessionPaused)
			{
				return;
			}
			this.Recorder.TogglePause();
			this.pausedBySuspend = true;
			Logger.LogInfo(LazyStringTable.GetString1376());
		}

		private void HandleResume()
		{
			if (!this.pausedBySuspend)
			{
				return;
			}
			this.pausedBySuspend = false;
			if (this.Recorder.IsSessionActive() && this.Recorder.IsSessionPaused)
			{
				this.ShowBalloon(LazyStringTable.GetString134(), LocalizationHelper.SelectByDirection(LazyStringTable.GetString1377(), LazyStringTable.GetString1378()), ToolTipIcon.Info);
			}
		}

		private void ExitApplication()
		{
			this.IsExiting = true;
			this.editorForm?.HideEditor();
			if (this.Recorder.IsSessionActive())
			{
				this.notifyIcon.Text = LazyStringTable.GetString1336() + LocalizationHelper.SelectByDirection(LazyStringTable.GetString1373(), LazyStringTable.GetString1374());
				this.Recorder.RequestStop();
			}
			// Exit only asks the recorder to stop and ends the message loop; resources are
			// released in Dispose.
			base.ExitThread();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.pollTimer.Dispose();
				this.invokeControl.Dispose();
				this.spareTimer?.Dispose();
				// Mono's NativeWindow.DestroyHandle throws for a window that is not a control's (here and
				// for the hotkey window below).
#if !MONO
				this.sessionEvents.Dispose();
#endif
				this.flyoutForm?.Dispose();
				this.editorForm?.Dispose();
				this.settingsForm?.Dispose();
#if !MONO
				this.hotkeyManager.Dispose();
#endif
				this.regionCapture.Dispose();
				this.Recorder.Dispose();
				this.Capture.Dispose();
				this.keyHook.Dispose();
				// The icon is hidden before disposal so no stale icon stays in the notification
				// area.
				this.notifyIcon.Visible = false;
				this.notifyIcon.Dispose();
				this.TrayMenu?.Dispose();
				this.appIcon.Dispose();
			}
			base.Dispose(disposing);
		}

		private void StartRegionCaptureAtCursor()
		{
			this.StartRegionCapture(true);
		}

		private void StartFullRecording()
		{
			this.StartRecording(false);
		}

		private void StartAreaRecording()
		{
			this.StartRecording(true);
		}

		private void OnSettingsFormClosed(object sender, FormClosedEventArgs args)
		{
			this.settingsForm = null;
			this.SetHotkeysSuspended(false);
		}

		private void OnFlyoutClosed(object sender, FormClosedEventArgs args)
		{
			this.flyoutForm = null;
		}

		private readonly AppSettings settings;

		private readonly ScreenCapture capture;

		private readonly ScreenRecorder recorder;

		private ContextMenuStrip trayMenu;

		private readonly NotifyIcon notifyIcon;

		private readonly Icon appIcon;

		private readonly KeyHookWindow keyHook;

		private readonly HotkeyManager hotkeyManager;

		private SettingsForm settingsForm;

		private readonly EventWaitHandle activationEvent;

		private readonly Timer pollTimer = new Timer
		{
			Interval = 150
		};

		private readonly Timer hookRefreshTimer = new Timer
		{
			Interval = 5000
		};

		private readonly RegionCapture regionCapture;

		private readonly SessionEventWindow sessionEvents;

		private bool pausedBySuspend;

		private FlyoutForm flyoutForm;

		private EditorForm editorForm;

		private bool isExiting;

		private string balloonPath;

		private bool isBusy;

		private Form welcomeForm;

		private bool startupEnabled;

		private Stopwatch captureStopwatch;

		private ToastForm regionToast;

		private readonly Control invokeControl = new Control();

		private bool guardExitStarted;

		private Timer spareTimer;
	}
}
