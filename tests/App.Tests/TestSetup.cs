using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using App.Settings;

namespace App.Tests;

internal static class TestSetup
{
	// The program keeps its files under the user's application data; tests get a folder of their own.
	[ModuleInitializer]
	internal static void UseTemporaryApplicationData()
	{
		string folder = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
	}
}

// What the user-level tests share.
internal static class Ui
{
	// Runs the message loop for a while, as the program's own loop would between two steps.
	internal static void Pump(int milliseconds)
	{
		for (var clock = Stopwatch.StartNew(); clock.ElapsedMilliseconds < milliseconds; Thread.Sleep(10))
			Application.DoEvents();
	}

	// The tray as Program.Main creates it after the gate. With no key here every save records the
	// licence exit, so its guard poll, which would carry that out, is stopped.
	internal static TrayApplicationContext NewTray(AppSettings settings, bool silentStart = true)
	{
		var tray = new TrayApplicationContext(settings, new EventWaitHandle(false, EventResetMode.AutoReset), silentStart);
		((System.Windows.Forms.Timer)typeof(TrayApplicationContext).GetField("pollTimer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tray)).Stop();
		return tray;
	}
}
