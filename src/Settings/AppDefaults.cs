using Resources;

namespace App.Settings;

/// <summary>
/// What this build leaves out of the settings and hotkeys. It starts no recording session, so the
/// recording pages and hotkey actions are hidden, and loaded or saved settings bind no key to those
/// actions.
/// </summary>
internal static class AppDefaults
{
    /// <summary>
    /// Editor keys that select no tool. None is held back.
    /// </summary>
    public static readonly string[] PrimaryKeys = [];

    /// <summary>
    /// Settings pages that get no nav button: video and audio recording.
    /// </summary>
    public static readonly string[] SecondaryKeys = [LazyStringTable.GetString288(), LazyStringTable.GetString289()];

    /// <summary>
    /// Hotkey actions that are ignored and listed nowhere: full and area recording, pause, stop,
    /// the auxiliary recording key and the camera.
    /// </summary>
    public static readonly string[] ReservedKeys = [LazyStringTable.GetString290(), LazyStringTable.GetString291(), LazyStringTable.GetString16(), LazyStringTable.GetString6(), LazyStringTable.GetString289(), LazyStringTable.GetString292()];

    /// <summary>
    /// Unbinds the reserved actions, so no global key is taken for an action that is ignored.
    /// </summary>
    public static void ApplyDefaults(AppSettings settings)
    {
        foreach (string key in ReservedKeys)
        {
            if (settings.GetHotkeys().ContainsKey(key))
            {
                settings.GetHotkeys()[key] = LazyStringTable.GetString0();
            }
        }
    }
}
