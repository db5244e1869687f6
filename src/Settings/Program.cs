using System.Windows.Forms;
using App.Flyout;
using Resources;

namespace App.Settings;

internal static class Program
{
    // Hooks the windows report their steps to; set by a caller that traces them.
    public static Action<string> TraceStep;

    public static Action<string> DebugLog;

    public static Action<string> EditorTrace;

    [STAThread]
    private static void Main(string[] args)
    {
        // A second launch only wakes the running instance, which opens its editor.
        using var activationEvent = new EventWaitHandle(false, EventResetMode.AutoReset, typeof(Program).FullName, out bool createdNew);
        if (!createdNew)
        {
            activationEvent.Set();
            return;
        }
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        AppSettings settings = AppSettings.Load();
        LocalizationHelper.SetRightToLeft(settings.GetLanguage() == LazyStringTable.GetString331());
        LicenseManager.RequireAccess();
        using var tray = new TrayApplicationContext(settings, activationEvent, args.Contains(StartupRegistry.SilentArgument));
        Application.Run(tray);
    }
}
