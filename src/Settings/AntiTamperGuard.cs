using System.Windows.Forms;
using Resources;

namespace App.Settings;

/// <summary>
/// Ends the program when a licence or integrity check refuses. Checks on other threads record a
/// pending message or exit; the tray's guard poll takes them on the UI thread.
/// </summary>
internal static class AntiTamperGuard
{
    private static string pendingMessage;

    private static ExitRequest pendingExit;

    /// <summary>
    /// Runs before the process exits; the tray sets it to its session-ending work.
    /// </summary>
    public static Action OnExit;

    public static void SetPendingMessage(string message) => Interlocked.Exchange(ref pendingMessage, message);

    public static string TakePendingMessage() => Interlocked.Exchange(ref pendingMessage, null);

    /// <summary>
    /// Records an exit for the guard poll. The first request stands; later ones change nothing.
    /// </summary>
    public static void SetPendingExit(string message, int exitCode) =>
        Interlocked.CompareExchange(ref pendingExit, new ExitRequest(message, exitCode), null);

    public static ExitRequest GetPendingExit() => Volatile.Read(ref pendingExit);

    /// <summary>
    /// Shows the message, runs OnExit and ends the process with the exit code, even when OnExit
    /// throws.
    /// </summary>
    public static void ShowAndExit(string message, int exitCode)
    {
        MessageBox.Show(message, LazyStringTable.GetString134(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        try
        {
            OnExit?.Invoke();
        }
        finally
        {
            Environment.Exit(exitCode);
        }
    }

    internal sealed class ExitRequest
    {
        private readonly string message;

        private readonly int exitCode;

        public ExitRequest(string message, int exitCode)
        {
            this.message = message;
            this.exitCode = exitCode;
        }

        public string GetMessage() => message;

        public int GetExitCode() => exitCode;
    }
}
