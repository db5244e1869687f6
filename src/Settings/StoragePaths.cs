using System.Reflection;

namespace App.Settings;

/// <summary>
/// The program's folder under the user's application data and the files kept in it.
/// </summary>
internal static class StoragePaths
{
    public static string BaseDirectory { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Assembly.GetExecutingAssembly().GetName().Name);

    /// <summary>The settings file.</summary>
    public static string GetSettingsFilePath() => Path.Combine(BaseDirectory, "settings.json");

    /// <summary>The last screenshot sequence number.</summary>
    public static string GetSequenceFilePath() => Path.Combine(BaseDirectory, "sequence.txt");

    /// <summary>The marker naming a recording in progress, for recovery after a crash.</summary>
    public static string GetRecordingMarkerPath() => Path.Combine(BaseDirectory, "recording.txt");

    /// <summary>The log.</summary>
    public static string GetLogFilePath() => Path.Combine(BaseDirectory, "log.txt");

    /// <summary>
    /// Writes the text to a temporary file beside the target, then puts it in the target's place,
    /// so a reader never sees half a file. With keepBackup the previous file is kept under the
    /// backup name that AppSettings.Load falls back to.
    /// </summary>
    public static void WriteFileAtomically(string path, string text, bool keepBackup)
    {
        string directory = Path.GetDirectoryName(Path.GetFullPath(path));
        Directory.CreateDirectory(directory);
        string temporary = Path.Combine(directory, Path.GetRandomFileName());
        try
        {
            File.WriteAllText(temporary, text);
            if (File.Exists(path))
            {
                File.Replace(temporary, path, keepBackup ? path + Resources.LazyStringTable.GetString221() : null);
            }
            else
            {
                File.Move(temporary, path);
            }
        }
        finally
        {
            if (File.Exists(temporary))
            {
                File.Delete(temporary);
            }
        }
    }
}
