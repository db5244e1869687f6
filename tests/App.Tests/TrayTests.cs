/*
 * Drives the tray application through its private members by reflection: hotkey presses, the
 * editor's canvas, and the session window's message handler. Ui.Pump runs the message loop between
 * steps. Most tests end with CloseWindows, so windows left by one test do not satisfy another
 * test's checks. The test that needs the process to end runs this assembly's Main in a separate
 * mono process and reads what it prints.
 */
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using App.Flyout;
using App.Settings;
using Resources;
using Xunit;
using static App.Tests.Ui;
using Timer = System.Windows.Forms.Timer;

namespace App.Tests;

public class TrayTests
{
	private const BindingFlags Hidden = BindingFlags.Instance | BindingFlags.NonPublic;

	// The guard poll, stopped in NewTray, runs only in the child process below.

	// What HotkeyManager invokes for a pressed binding.
	private static void Press(TrayApplicationContext tray, string key) => typeof(TrayApplicationContext).GetMethod("OnHotkeyPressed", Hidden).Invoke(tray, [key]);

	/// <summary>
	/// The snapshot through ToArray is needed because disposing a form removes it from
	/// Application.OpenForms during the loop.
	/// </summary>
	private static void CloseWindows()
	{
		foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Namespace.StartsWith("App")).ToArray())
			form.Dispose();
	}

	[Fact]
	public void AFirstStartShowsTheWelcomeAndTheTrayMenuWhoseExitEndsTheProgram()
	{
		AppSettings settings = AppSettings.Load();
		settings.SetWelcomeShown(false);
		using TrayApplicationContext tray = NewTray(settings, false);
		// OfType keeps only menu items, so separators are not counted in the nine.
		ToolStripItem[] items = tray.TrayMenu.Items.OfType<ToolStripMenuItem>().ToArray();
		Assert.Equal(9, items.Length);
		// ended is set to false only by the limit timer, so it stays true only if the exit item
		// ended the loop first.
		bool welcome = false, ended = true;
		var user = new Timer { Interval = 800 };
		user.Tick += delegate
		{
			user.Stop();
			welcome = Application.OpenForms.OfType<InfoDialog>().Any(dialog => dialog.Visible);
			// The last menu item is expected to end Application.Run below.
			items.Last().PerformClick();
		};
		var limit = new Timer { Interval = 8000 };
		// If the exit item does not end the loop within 8 seconds, this stops the loop and marks
		// the run as a failure.
		limit.Tick += delegate
		{
			ended = false;
			Application.ExitThread();
		};
		user.Start();
		limit.Start();
		Application.Run(tray);
		limit.Dispose();
		Assert.True(welcome);
		Assert.True(ended);
		CloseWindows();
	}

	[Fact]
	public void FullScreenCaptureFromTheTrayMenuSavesTheNextPngAndShowsItInTheEditor()
	{
		string folder = Path.Combine(StoragePaths.BaseDirectory, "tray");
		AppSettings settings = AppSettings.Load();
		settings.SetScreenshotFolder(folder);
		// With the sequence at 7, the capture is expected to be numbered 8, formatted with the
		// table's format string and followed by its suffix.
		StoragePaths.WriteFileAtomically(StoragePaths.GetSequenceFilePath(), "7", false);
		using var form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(700, 600, 200, 150), BackColor = Color.FromArgb(0, 200, 0), TopMost = true, ShowInTaskbar = false };
		form.Show();
		// Gives the green form time to paint before the screen is captured.
		Pump(300);
		using TrayApplicationContext tray = NewTray(settings);
		tray.TrayMenu.Items[3].PerformClick();
		Pump(2000);
		ScreenCapture.WaitForTasks();
		string path = tray.Capture.GetSavedPath();
		Assert.Equal(folder, Path.GetDirectoryName(path));
		Assert.EndsWith(8.ToString(LazyStringTable.GetString600(), CultureInfo.InvariantCulture) + LazyStringTable.GetString206(), path);
		using (var saved = new Bitmap(path))
		{
			Assert.Equal(Screen.PrimaryScreen.Bounds.Size, saved.Size);
			// (800, 675) is the centre of the form: 700 + 200/2 and 600 + 150/2.
			Assert.Equal(form.BackColor.ToArgb(), saved.GetPixel(800, 675).ToArgb());
		}
		Assert.Contains(Application.OpenForms.OfType<EditorForm>(), editor => editor.Visible && editor.HasDocument());
		CloseWindows();
	}

	[Fact]
	public void EachActionKeyReachesItsJob()
	{
		AppSettings settings = AppSettings.Load();
		settings.SetScreenshotFolder(Path.Combine(StoragePaths.BaseDirectory, "keys"));
		using TrayApplicationContext tray = NewTray(settings);
		var shown = new HashSet<string>();
		// Polls every 100 ms and records the type name of every visible form, because some jobs
		// show windows only briefly.
		var watch = new Timer { Interval = 100 };
		watch.Tick += delegate
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToArray())
			{
				shown.Add(form.GetType().Name);
				// The area and window pickers wait for the user, who presses Escape.
				if (form.Modal)
					form.Close();
			}
		};
		watch.Start();
		// Key 296 appears twice because one press is expected to show both a toast and the editor.
		// Each number selects the matching GetString method of the table.
		var jobs = new (int Key, string Window)[] { (298, nameof(FlyoutForm)), (319, nameof(RegionSelectorForm)), (320, nameof(WindowPickerForm)), (321, nameof(CountdownForm)), (296, nameof(ToastForm)), (296, nameof(EditorForm)), (294, nameof(EditorForm)), (322, nameof(EditorForm)) };
		foreach (var (key, window) in jobs)
		{
			// Starts each press with no App windows open and an empty set, so only this job's
			// windows count.
			CloseWindows();
			shown.Clear();
			Press(tray, (string)typeof(LazyStringTable).GetMethod("GetString" + key).Invoke(null, null));
			Pump(1500);
			Assert.Contains(window, shown);
		}
		watch.Dispose();
		CloseWindows();
	}

	[Fact]
	public void TheFallbackKeyTogglesTheModeSavesItAndSaysSoInABalloon()
	{
		using TrayApplicationContext tray = NewTray(AppSettings.Load());
		bool initial = tray.Settings.GetFallbackEnabled();
		// Pressing twice toggles the mode and then toggles it back, leaving the saved setting as
		// it was for later tests.
		foreach (bool on in new[] { !initial, initial })
		{
			Press(tray, LazyStringTable.GetString293());
			Pump(300);
			// A fresh Load checks that the toggle was saved to disk, not just changed in memory.
			Assert.Equal(on, AppSettings.Load().GetFallbackEnabled());
			Assert.Equal(on, ModeRouter.GetFallbackEnabled());
			string text = on ? LocalizationHelper.SelectByDirection(LazyStringTable.GetString1306(), LazyStringTable.GetString1307()) : LocalizationHelper.SelectByDirection(LazyStringTable.GetString1304(), LazyStringTable.GetString1305());
			Assert.Contains(Application.OpenForms.Cast<Form>(), balloon => balloon.Visible && balloon.Text == text);
		}
	}

	[Fact]
	public void EndingTheSessionSavesTheEditorsUnsavedDrawingOverItsCapture()
	{
		AppSettings settings = AppSettings.Load();
		settings.SetScreenshotFolder(Path.Combine(StoragePaths.BaseDirectory, "session"));
		using TrayApplicationContext tray = NewTray(settings);
		tray.CaptureFullScreen();
		ScreenCapture.WaitForTasks();
		byte[] captured = File.ReadAllBytes(tray.Capture.GetSavedPath());
		EditorForm editor = Application.OpenForms.OfType<EditorForm>().Single(form => form.Visible);
		var canvas = (CanvasControl)typeof(EditorForm).GetField("editor", Hidden).GetValue(editor);
		canvas.SetTool(LazyStringTable.GetString491());
		// A drag from (20, 20) to (150, 150) with the chosen tool, sent straight to the canvas's
		// mouse handlers.
		foreach ((string name, int at) in new[] { ("OnMouseDown", 20), ("OnMouseMove", 150), ("OnMouseUp", 150) })
			typeof(CanvasControl).GetMethod(name, Hidden).Invoke(canvas, [new MouseEventArgs(MouseButtons.Left, 1, at, at, 0)]);
		Assert.True(editor.HasUnsavedChanges());
		var session = (SessionEventWindow)typeof(TrayApplicationContext).GetField("sessionEvents", Hidden).GetValue(tray);
		// WM_ENDSESSION with the session ending.
		typeof(SessionEventWindow).GetMethod("WndProc", Hidden).Invoke(session, [Message.Create(session.Handle, 0x16, (IntPtr)1, IntPtr.Zero)]);
		// The drawing is expected to be saved over the captured file, so its bytes change.
		Assert.False(editor.HasUnsavedChanges());
		Assert.NotEqual(captured, File.ReadAllBytes(tray.Capture.GetSavedPath()));
		CloseWindows();
	}

	[Fact]
	public void TheGuardPollOpensTheEditorOnASecondLaunchAndCarriesOutAPendingExit()
	{
		// The exit ends the process, so the tray runs in a child: this assembly's Main below.
		using Process child = Process.Start(new ProcessStartInfo("mono", '"' + typeof(TrayTests).Assembly.Location + '"') { UseShellExecute = false, RedirectStandardOutput = true });
		// Kills the child after a minute, so a hung tray cannot block the test run.
		if (!child.WaitForExit(60000))
			child.Kill();
		// "editor" shows that the activation opened the editor, and "exit 6" shows that the
		// pending exit ended the process with its code.
		Assert.Equal(new[] { "editor", "exit 6" }, child.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
	}

	// The child: the tray as Program.Main runs it. A second launch sets the activation event; once
	// the editor is up, a check records an exit, and the user confirms the message it brings.
	[STAThread]
	private static void Main()
	{
		// The guard poll is left running here, unlike in NewTray.
		var activation = new EventWaitHandle(false, EventResetMode.AutoReset);
		var tray = new TrayApplicationContext(AppSettings.Load(), activation, true);
		// Environment.Exit sets the code before ProcessExit; Mono may still end with a code of its
		// own when NotifyIcon's finalizer runs after the X connection has closed.
		AppDomain.CurrentDomain.ProcessExit += delegate { Console.WriteLine("exit " + Environment.ExitCode); };
		// Set before the loop starts, so the tray sees the second-launch signal on its first poll.
		activation.Set();
		int ticks = 0;
		var user = new Timer { Interval = 250 };
		user.Tick += delegate
		{
			// ticks grows only while no editor is visible. After 40 ticks of 250 ms (about 10 s)
			// it records "no editor", which fails the test. A pending exit is set only once.
			if (AntiTamperGuard.GetPendingExit() == null && (Application.OpenForms.OfType<EditorForm>().Any(editor => editor.Visible) || ++ticks > 40))
			{
				Console.WriteLine(ticks > 40 ? "no editor" : "editor");
				AntiTamperGuard.SetPendingExit(LazyStringTable.GetString1452(), 6);
			}
			// Closing the modal forms stands for the user confirming the message that the exit
			// brings.
			foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
				box.Close();
		};
		user.Start();
		Application.Run(tray);
	}
}
