/*
 * Logs the status message from the lazy string table as info and always returns true.
 */
using App.Flyout;

namespace App.Settings;

/// <summary>Journalisation d'un message d'état.</summary>
static class Diagnostics2
{
    public static bool LogStatus()
    {
        Logger.LogInfo(Resources.LazyStringTable.GetStatusMessage());
        return true;
    }
}
