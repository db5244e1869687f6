using System.Reflection;
using System.Windows.Forms;
using App.Flyout;
using Microsoft.Win32;

namespace App.Settings;

/// <summary>
/// The program's entry in the current user's Run key, which starts it when the user logs on.
/// </summary>
internal static class StartupRegistry
{
    internal const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

    // Where the shell's startup manager marks Run entries the user has disabled.
    private const string ApprovedKey = @"Software\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\Run";

    internal static readonly string EntryName = Assembly.GetExecutingAssembly().GetName().Name;

    // The argument the entry starts the program with: it then waits in the tray without opening
    // a window.
    internal const string SilentArgument = "/silent";

    /// <summary>
    /// Writes the entry (with the current path) when enabled and removes it otherwise. Only when
    /// the option has just been switched on is a disabled mark left by the shell lifted too.
    /// </summary>
    public static void SetStartup(bool enabled, bool justEnabled)
    {
        try
        {
            using RegistryKey run = Registry.CurrentUser.CreateSubKey(RunKey);
            if (enabled)
            {
                run.SetValue(EntryName, "\"" + Application.ExecutablePath + "\" " + SilentArgument);
            }
            else
            {
                run.DeleteValue(EntryName, false);
            }
            if (justEnabled)
            {
                using RegistryKey approved = Registry.CurrentUser.OpenSubKey(ApprovedKey, true);
                approved?.DeleteValue(EntryName, false);
            }
        }
        catch (Exception exception)
        {
            Logger.LogException(nameof(StartupRegistry), exception);
        }
    }
}
