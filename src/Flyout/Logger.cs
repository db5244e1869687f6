using System.Globalization;
using App.Settings;

namespace App.Flyout;

/// <summary>
/// Appends timestamped lines to the program's log file. Logging never throws into its caller.
/// </summary>
public static class Logger
{
    private static readonly object gate = new object();

    public static void LogInfo(string message)
    {
        Write('I', message);
    }

    public static void LogError(string message)
    {
        Write('E', message);
    }

    public static void LogException(string message, Exception exception)
    {
        Write('E', message + Environment.NewLine + exception);
    }

    private static void Write(char level, string message)
    {
        try
        {
            string path = StoragePaths.GetLogFilePath();
            lock (gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Each line is the local time in round-trip "o" form, a space, the level letter, a
                // space, the message and a newline, so an exception's text can span several lines.
                File.AppendAllText(path, DateTime.Now.ToString("o", CultureInfo.InvariantCulture) + ' ' + level + ' ' + message + Environment.NewLine);
            }
        }
        catch
        {
        }
    }
}
