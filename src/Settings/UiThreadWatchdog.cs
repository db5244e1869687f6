using System.Diagnostics;
using System.Windows.Forms;
using App.Flyout;

namespace App.Settings;

/// <summary>
/// Watches the UI thread: a background thread posts a beat to it every second and logs the label
/// of the step it was running when a beat waits longer than five seconds.
/// </summary>
internal static class UiThreadWatchdog
{
    private static volatile string currentLabel;

    private static SynchronizationContext uiContext;

    public static void SetCurrentLabel(string label)
    {
        currentLabel = label;
    }

    /// <summary>
    /// Runs the action once, the next time the calling (UI) thread has no messages waiting.
    /// </summary>
    public static void RunWhenIdle(Action action)
    {
        EventHandler handler = null;
        handler = delegate
        {
            Application.Idle -= handler;
            action();
        };
        Application.Idle += handler;
    }

    public static void StartWatchdog()
    {
        if (uiContext != null || SynchronizationContext.Current == null)
        {
            return;
        }
        uiContext = SynchronizationContext.Current;
        new Thread(() =>
        {
            while (true)
            {
                var answered = new ManualResetEventSlim();
                var stopwatch = Stopwatch.StartNew();
                uiContext.Post(_ => answered.Set(), null);
                if (!answered.Wait(5000))
                {
                    string label = currentLabel;
                    answered.Wait();
                    Logger.LogError(label + ' ' + stopwatch.ElapsedMilliseconds);
                }
                Thread.Sleep(1000);
            }
        }) { IsBackground = true, Priority = ThreadPriority.BelowNormal }.Start();
    }
}
