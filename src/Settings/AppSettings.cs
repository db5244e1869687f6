using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using App.Access;
using App.Flyout;
using Resources;

namespace App.Settings;

/// <summary>
/// Application settings persisted to a JSON file, with validation and factory defaults.
/// </summary>
internal sealed partial class AppSettings
{
    /// <summary>
    /// Default tool sizes, keyed by tool.
    /// </summary>
    public static readonly Dictionary<string, int> DefaultToolSizes = new()
    {
        [LazyStringTable.GetString489()] = 6,
        [LazyStringTable.GetString894()] = 24,
        [LazyStringTable.GetString491()] = 6,
        [LazyStringTable.GetString493()] = 6,
        [LazyStringTable.GetString13()] = 6,
        [LazyStringTable.GetString495()] = 6,
        [LazyStringTable.GetString8()] = 28,
        [LazyStringTable.GetString895()] = 39,
        [LazyStringTable.GetString5()] = 8,
        [LazyStringTable.GetString896()] = 100,
        [LazyStringTable.GetString897()] = 0,
    };

    /// <summary>
    /// Default hotkey bindings, keyed by action.
    /// </summary>
    public static readonly Dictionary<string, string> DefaultHotkeys = new()
    {
        [LazyStringTable.GetString294()] = LazyStringTable.GetString295(),
        [LazyStringTable.GetString319()] = LazyStringTable.GetString973(),
        [LazyStringTable.GetString320()] = LazyStringTable.GetString974(),
        [LazyStringTable.GetString296()] = LazyStringTable.GetString297(),
        [LazyStringTable.GetString321()] = LazyStringTable.GetString0(),
        [LazyStringTable.GetString290()] = LazyStringTable.GetString975(),
        [LazyStringTable.GetString291()] = LazyStringTable.GetString0(),
        [LazyStringTable.GetString16()] = LazyStringTable.GetString0(),
        [LazyStringTable.GetString6()] = LazyStringTable.GetString976(),
        [LazyStringTable.GetString289()] = LazyStringTable.GetString977(),
        [LazyStringTable.GetString298()] = LazyStringTable.GetString978(),
        [LazyStringTable.GetString322()] = LazyStringTable.GetString0(),
        [LazyStringTable.GetString292()] = LazyStringTable.GetString0(),
        [LazyStringTable.GetString293()] = LazyStringTable.GetString0(),
    };

    /// <summary>
    /// Accepted values for <see cref="Quality"/>.
    /// </summary>
    public static readonly int[] ZoomLevels = [50, 75, 100, 150, 200];

    /// <summary>
    /// The settings object as read from or written to disk; unknown keys are kept.
    /// </summary>
    private JsonObject settingsJson = [];

    /// <summary>
    /// Interface language code; defaults to the operating system language when supported.
    /// </summary>
    public string Language { get; set; } = DetectDefaultLanguage();

    /// <summary>
    /// Only two languages are supported: the one whose code matches the UI culture, and a fallback
    /// for all others. The catch keeps this field initializer from throwing, which would make every
    /// construction of AppSettings fail, including those in Load and Reset.
    /// </summary>
    private static string DetectDefaultLanguage()
    {
        try
        {
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == LazyStringTable.GetString331() ? LazyStringTable.GetString331() : LazyStringTable.GetString893();
        }
        catch
        {
            return LazyStringTable.GetString893();
        }
    }

    public string VideoFolder { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.MyVideos);

    public string PictureFolder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), LazyStringTable.GetString585());

    public bool ScreenshotToClipboard { get; set; }

    public int VideoScale { get; set; }

    public bool VideoSystemAudio { get; set; } = true;

    public bool VideoMicAudio { get; set; }

    public bool VideoMixedAudio { get; set; }

    public string AudioFormat { get; set; } = LazyStringTable.GetString913();

    public string DrawingMode { get; set; } = LazyStringTable.GetString460();

    public string AnnotationTool { get; set; } = LazyStringTable.GetString489();

    public int AutoClearSeconds { get; set; }

    public int PenWidth { get; set; } = 9;

    public int LineWidth { get; set; } = 9;

    public int BlurStrength { get; set; } = 5;

    public int HighlighterSize { get; set; } = 10;

    public int TextSize { get; set; } = 24;

    public int ArrowWidth { get; set; } = 9;

    public int ShapeWidth { get; set; } = 9;

    /// <summary>
    /// Tool sizes, seeded from <see cref="DefaultToolSizes"/>.
    /// </summary>
    public Dictionary<string, int> ToolSizes { get; } = new(DefaultToolSizes);

    /// <summary>
    /// Saved custom colors as 32-bit ARGB integers.
    /// </summary>
    public List<int> Colors { get; } = [];

    /// <summary>
    /// Returns the accepted inclusive range of a tool size.
    /// </summary>
    public static (int Min, int Max) GetToolSizeRange(string key)
    {
        // Each default in DefaultToolSizes lies inside its bounds, e.g. 24 in 1..1000 and 0 in
        // 0..2, so fresh and reset settings pass the same check Apply uses. Keys without a branch
        // here get 1..200.
        if (key == LazyStringTable.GetString894())
        {
            return (1, 1000);
        }
        if (key == LazyStringTable.GetString8())
        {
            return (8, 400);
        }
        if (key == LazyStringTable.GetString895())
        {
            return (18, 400);
        }
        if (key == LazyStringTable.GetString5())
        {
            return (2, 80);
        }
        if (key == LazyStringTable.GetString896())
        {
            return (10, 100);
        }
        if (key == LazyStringTable.GetString897())
        {
            return (0, 2);
        }
        return (1, 200);
    }

    public string? VideoSpeakerDevice { get; set; }

    public string? VideoMicDevice { get; set; }

    public int VideoSpeakerVolume { get; set; } = 100;

    public int VideoMicVolume { get; set; } = 100;

    public int Quality { get; set; } = 100;

    public bool AudioSystemAudio { get; set; } = true;

    public bool AudioMicAudio { get; set; }

    public string? AudioSpeakerDevice { get; set; }

    public string? AudioMicDevice { get; set; }

    public int AudioSpeakerVolume { get; set; } = 100;

    public int AudioMicVolume { get; set; } = 100;

    public bool CameraEnabled { get; set; }

    public string CameraDevice { get; set; } = LazyStringTable.GetString0();

    public bool FallbackEnabled { get; set; }

    public string CursorStyle { get; set; } = LazyStringTable.GetString67();

    public bool VideoCaptureCursor { get; set; }

    public string VideoQuality { get; set; } = LazyStringTable.GetString952();

    public string AudioQuality { get; set; } = LazyStringTable.GetString952();

    public string VideoCodec { get; set; } = LazyStringTable.GetString955();

    public bool DrawingTextEnglish { get; set; }

    public string AccentColor { get; set; } = LazyStringTable.GetString0();

    public bool LaunchAtStartup { get; set; } = true;

    public bool ExcludeFromCapture { get; set; }

    public bool PrimarySoundEnabled { get; set; } = true;

    public bool SecondarySoundEnabled { get; set; } = true;

    public bool LoopSoundEnabled { get; set; } = true;

    public int PrimarySoundVolume { get; set; } = 100;

    public int SecondarySoundVolume { get; set; } = 100;

    public int LoopSoundVolume { get; set; } = 100;

    public bool WelcomeShown { get; set; }

    /// <summary>
    /// Keys of release notes entries the user already marked as read.
    /// </summary>
    public HashSet<string> SeenKeys { get; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Date and time (UTC) the release notes were last revealed; <see cref="DateTime.MinValue"/> until then.
    /// </summary>
    public DateTime LastSeen { get; set; } = DateTime.MinValue;

    public string TileCaption { get; set; } = LazyStringTable.GetString286();

    public string ThemeName { get; set; } = LazyStringTable.GetString972();

    public string SurfaceColor { get; set; } = LazyStringTable.GetString0();

    public int ThemeMode { get; set; } = 1;

    /// <summary>
    /// Hotkey bindings, seeded from <see cref="DefaultHotkeys"/>.
    /// </summary>
    public Dictionary<string, string> Hotkeys { get; } = new(DefaultHotkeys);

    /// <summary>
    /// Reads the accent color file, or returns red when it is missing or unreadable.
    /// </summary>
    public Color ReadAccentColorFile()
    {
        try
        {
            string path = Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.GetString898());
            // The file must hold a single decimal integer after trimming. Color.FromArgb reads
            // alpha from the top byte, so a value written by ToArgb round-trips, e.g. -65536 is
            // 0xFFFF0000, opaque red.
            if (File.Exists(path) && int.TryParse(File.ReadAllText(path).Trim(), out int argb))
            {
                return Color.FromArgb(argb);
            }
        }
        catch
        {
        }
        // Any read or parse failure ends here, not only a missing file.
        return Color.Red;
    }

    /// <summary>
    /// Writes the accent color file.
    /// </summary>
    public void WriteAccentColor(Color color)
    {
        try
        {
            StoragePaths.WriteFileAtomically(Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.GetString898()), color.ToArgb().ToString(), false);
        }
        catch (Exception ex)
        {
            Logger.LogError(LazyStringTable.GetString899() + ex.Message);
        }
    }

    /// <summary>
    /// Describes the recovery taken when the settings file could not be read, if any.
    /// </summary>
    public string? LastError { get; private set; }

    /// <summary>
    /// Loads the settings. A damaged settings file is replaced by its backup when that can be read,
    /// and is set aside; otherwise the factory defaults apply.
    /// </summary>
    public static AppSettings Load()
    {
        AppSettings settings = new();
        // mainDamaged is set only when the file exists but cannot be used. A missing file leaves it false,
        // so a first start goes straight to defaults with LastError null.
        JsonObject? json = ReadSettingsFile(StoragePaths.GetSettingsFilePath(), out bool mainDamaged);
        if (mainDamaged)
        {
            // The backup path is the settings path with a suffix added.
            json = ReadSettingsFile(StoragePaths.GetSettingsFilePath() + LazyStringTable.GetString221(), out bool backupDamaged);
            // One message when the backup parsed, another when it was missing or damaged. Either
            // way LastError is set whenever the main file was damaged.
            settings.LastError = json != null && !backupDamaged ? LazyStringTable.GetString901() : LazyStringTable.GetString900();
            if (backupDamaged)
            {
                // A damaged backup must not be applied, so defaults apply instead.
                json = null;
            }
            try
            {
                // The damaged file is set aside, replacing any copy from an earlier failure, so
                // the next Save writes a new main file without losing it. A failed move is ignored
                // so loading still finishes.
                File.Move(StoragePaths.GetSettingsFilePath(), StoragePaths.GetSettingsFilePath() + LazyStringTable.GetString902(), overwrite: true);
            }
            catch
            {
            }
        }
        if (json != null)
        {
            settings.Apply(json);
        }
        // Runs after Apply on every path, so it sees the loaded values.
        AppDefaults.ApplyDefaults(settings);
        return settings;
    }

    /// <summary>
    /// Reads and parses a settings file. A missing file is not a read error.
    /// </summary>
    /// <param name="path">The settings file to read.</param>
    /// <param name="damaged">Set when the file could not be read or did not contain a JSON object.</param>
    /// <returns>The parsed settings object, otherwise <c>null</c>.</returns>
    private static JsonObject? ReadSettingsFile(string path, out bool damaged)
    {
        damaged = false;
        if (!File.Exists(path))
        {
            return null;
        }
        try
        {
            if (JsonNode.Parse(File.ReadAllText(path)) is JsonObject root)
            {
                return root;
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(LazyStringTable.GetString903() + path + LazyStringTable.GetString104() + ex.Message + LazyStringTable.GetString105());
        }
        // Reached when parsing threw (empty file, bad JSON, read error) or when the root was not
        // an object, such as an array or a literal null.
        damaged = true;
        return null;
    }

    /// <summary>
    /// Applies a settings JSON object, keeping the defaults for missing or invalid values.
    /// The object is kept so unknown keys survive the next save.
    /// </summary>
    private void Apply(JsonObject json)
    {
        // Must come first: the Read helpers below all look up settingsJson. Save writes into this same
        // object, so keys this class does not know survive.
        settingsJson = json;

        string? language = ReadString(LazyStringTable.GetString904());
        if (language == LazyStringTable.GetString331() || language == LazyStringTable.GetString893())
        {
            Language = language;
        }

        if (!string.IsNullOrWhiteSpace(ReadString(LazyStringTable.GetString905())))
        {
            VideoFolder = ReadString(LazyStringTable.GetString905())!;
        }

        if (!string.IsNullOrWhiteSpace(ReadString(LazyStringTable.GetString906())))
        {
            PictureFolder = ReadString(LazyStringTable.GetString906())!;
        }

        ScreenshotToClipboard = ReadBool(LazyStringTable.GetString907()) ?? false;

        int volume = ReadInt(LazyStringTable.GetString908()) ?? 0;
        // Values outside the list, and a missing key, leave VideoScale at its current value.
        if (volume is 100 or 125 or 150 or 175 or 200 or 250 or 300 or 400)
        {
            VideoScale = volume;
        }

        VideoSystemAudio = ReadBool(LazyStringTable.GetString909()) ?? true;

        VideoMicAudio = ReadBool(LazyStringTable.GetString910()) ?? false;

        VideoMixedAudio = ReadBool(LazyStringTable.GetString911()) ?? false;

        string? theme = ReadString(LazyStringTable.GetString912());
        if (theme == LazyStringTable.GetString913() || theme == LazyStringTable.GetString914())
        {
            AudioFormat = theme;
        }

        string? layout = ReadString(LazyStringTable.GetString915());
        if (layout == LazyStringTable.GetString460() || layout == LazyStringTable.GetString459())
        {
            DrawingMode = layout;
        }
        string? mode = ReadString(LazyStringTable.GetString916());

        // Accepted modes are a subset of the DefaultToolSizes keys.
        if (mode != null && (mode == LazyStringTable.GetString489() || mode == LazyStringTable.GetString491() || mode == LazyStringTable.GetString493() || mode == LazyStringTable.GetString13() || mode == LazyStringTable.GetString495() || mode == LazyStringTable.GetString5() || mode == LazyStringTable.GetString8()))
        {
            AnnotationTool = mode;
        }

        int fontSize = ReadInt(LazyStringTable.GetString917()) ?? 0;
        if (fontSize is 0 or 3 or 5 or 10)
        {
            AutoClearSeconds = fontSize;
        }

        // Missing or out-of-range values keep the property initializer value, e.g. a PenWidth value
        // of 250 leaves PenWidth at 9.
        PenWidth = InRangeOr(ReadInt(LazyStringTable.GetString918()), 1, 200, PenWidth);
        LineWidth = InRangeOr(ReadInt(LazyStringTable.GetString919()), 1, 200, LineWidth);
        ArrowWidth = InRangeOr(ReadInt(LazyStringTable.GetString920()), 1, 200, ArrowWidth);
        ShapeWidth = InRangeOr(ReadInt(LazyStringTable.GetString921()), 1, 200, ShapeWidth);

        // ToolSizes – carry over known keys with values in range only
        if (settingsJson.TryGetPropertyValue(LazyStringTable.GetString922(), out JsonNode? toolSizesNode) && toolSizesNode is JsonObject toolSizesObject)
        {
            foreach (KeyValuePair<string, JsonNode?> entry in toolSizesObject)
            {
                // Unknown keys are dropped. Unlike ReadInt, a non-integer number such as 6.5 is
                // skipped, not truncated. Values outside GetToolSizeRange keep the default.
                if (DefaultToolSizes.ContainsKey(entry.Key) && entry.Value is JsonValue entryValue && entryValue.TryGetValue(out int number))
                {
                    (int min, int max) = GetToolSizeRange(entry.Key);
                    if (number >= min && number <= max)
                    {
                        ToolSizes[entry.Key] = number;
                    }
                }
            }
        }

        // Saved custom colors – at most seven, stored as opaque 32-bit ARGB integers
        if (settingsJson.TryGetPropertyValue(LazyStringTable.GetString923(), out JsonNode? colorsNode) && colorsNode is JsonArray colorsArray)
        {
            foreach (JsonNode? item in colorsArray)
            {
                // The alpha byte is forced to 0xFF before the duplicate check, so 0x00FF0000 and
                // 0xFFFF0000 both become -65536 and count once. Only the first seven distinct
                // colors in file order are kept, matching the limit in Save.
                if (item is JsonValue itemValue && itemValue.TryGetValue(out int argb) && Colors.Count < 7 && !Colors.Contains(argb | unchecked((int)0xFF000000)))
                {
                    Colors.Add(argb | unchecked((int)0xFF000000));
                }
            }
        }
        BlurStrength = InRangeOr(ReadInt(LazyStringTable.GetString924()), 2, 18, BlurStrength);
        HighlighterSize = InRangeOr(ReadInt(LazyStringTable.GetString925()), 2, 80, HighlighterSize);
        TextSize = InRangeOr(ReadInt(LazyStringTable.GetString926()), 8, 400, TextSize);
        VideoSpeakerDevice = NullIfBlank(ReadString(LazyStringTable.GetString927()));
        VideoMicDevice = NullIfBlank(ReadString(LazyStringTable.GetString928()));
        // VideoSpeakerVolume and VideoMicVolume become gains in ApplyToGlobals as percent / 100, so 0..200 maps to
        // 0.0..2.0.
        VideoSpeakerVolume = InRangeOr(ReadInt(LazyStringTable.GetString929()), 0, 200, VideoSpeakerVolume);
        VideoMicVolume = InRangeOr(ReadInt(LazyStringTable.GetString930()), 0, 200, VideoMicVolume);
        // When their own key is absent, the alternative values inherit the primary ones, which
        // must therefore be read first.
        AudioSystemAudio = ReadBool(LazyStringTable.GetString931()) ?? VideoSystemAudio;
        AudioMicAudio = ReadBool(LazyStringTable.GetString932()) ?? VideoMicAudio;
        // ContainsKey tells an absent key from a blank one: a blank AudioSpeakerDevice stays null rather than
        // copying VideoSpeakerDevice. Save always writes both keys, so after one save they no longer follow
        // VideoSpeakerDevice and VideoMicDevice.
        AudioSpeakerDevice = settingsJson.ContainsKey(LazyStringTable.GetString933()) ? NullIfBlank(ReadString(LazyStringTable.GetString933())) : VideoSpeakerDevice;
        AudioMicDevice = settingsJson.ContainsKey(LazyStringTable.GetString934()) ? NullIfBlank(ReadString(LazyStringTable.GetString934())) : VideoMicDevice;
        // Here an out-of-range value also falls back to the primary value, not to 100.
        AudioSpeakerVolume = InRangeOr(ReadInt(LazyStringTable.GetString935()), 0, 200, VideoSpeakerVolume);
        AudioMicVolume = InRangeOr(ReadInt(LazyStringTable.GetString936()), 0, 200, VideoMicVolume);
        // Must be one of ZoomLevels. A missing key gives 100, which is in the list.
        int quality = ReadInt(LazyStringTable.GetString937()) ?? 100;
        if (Array.IndexOf(ZoomLevels, quality) >= 0)
        {
            Quality = quality;
        }
        CameraEnabled = ReadBool(LazyStringTable.GetString938()) ?? false;
        CameraDevice = ReadString(LazyStringTable.GetString939()) ?? LazyStringTable.GetString0();
        FallbackEnabled = ReadBool(LazyStringTable.GetString293()) ?? false;
        WelcomeShown = ReadBool(LazyStringTable.GetString940()) ?? false;
        // A shared flag seeds the three flags below when their own keys are absent. Save removes
        // it, so after one save each flag is read on its own.
        bool legacyFlag = ReadBool(LazyStringTable.GetString941()) ?? true;
        PrimarySoundEnabled = ReadBool(LazyStringTable.GetString942()) ?? legacyFlag;
        SecondarySoundEnabled = ReadBool(LazyStringTable.GetString943()) ?? legacyFlag;
        LoopSoundEnabled = ReadBool(LazyStringTable.GetString944()) ?? legacyFlag;
        // Unlike InRangeOr, out-of-range values are clamped rather than discarded: 150 becomes 100
        // and -5 becomes 0.
        PrimarySoundVolume = Math.Clamp(ReadInt(LazyStringTable.GetString945()) ?? 100, 0, 100);
        SecondarySoundVolume = Math.Clamp(ReadInt(LazyStringTable.GetString946()) ?? 100, 0, 100);
        LoopSoundVolume = Math.Clamp(ReadInt(LazyStringTable.GetString947()) ?? 100, 0, 100);
        ExcludeFromCapture = ReadBool(LazyStringTable.GetString948()) ?? false;
        // Only names listed in Recorder.CursorNames are accepted. ApplyToGlobals passes CursorStyle on
        // as the cursor path.
        if (Array.IndexOf(Recorder.CursorNames, ReadString(LazyStringTable.GetString949())) >= 0)
        {
            CursorStyle = ReadString(LazyStringTable.GetString949())!;
        }
        VideoCaptureCursor = ReadBool(LazyStringTable.GetString950()) ?? false;
        string? choice = ReadString(LazyStringTable.GetString951());
        if (choice == LazyStringTable.GetString952() || choice == LazyStringTable.GetString571() || choice == LazyStringTable.GetString572())
        {
            VideoQuality = choice;
        }
        choice = ReadString(LazyStringTable.GetString953());
        if (choice == LazyStringTable.GetString952() || choice == LazyStringTable.GetString571() || choice == LazyStringTable.GetString572())
        {
            AudioQuality = choice;
        }
        choice = ReadString(LazyStringTable.GetString954());
        if (choice == LazyStringTable.GetString955() || choice == LazyStringTable.GetString510())
        {
            VideoCodec = choice;
        }
        DrawingTextEnglish = ReadBool(LazyStringTable.GetString956()) ?? false;
        AccentColor = ReadString(LazyStringTable.GetString957()) ?? LazyStringTable.GetString0();
        LaunchAtStartup = ReadBool(LazyStringTable.GetString958()) ?? true;

        // Release notes entries already marked as read
        if (settingsJson.TryGetPropertyValue(LazyStringTable.GetString959(), out JsonNode? seenNode) && seenNode is JsonArray seenArray)
        {
            foreach (JsonNode? item in seenArray)
            {
                // Non-string entries are skipped. SeenKeys ignores case, so keys differing only in
                // case collapse to one.
                if (item is JsonValue itemValue && itemValue.TryGetValue(out string? key))
                {
                    SeenKeys.Add(key);
                }
            }
        }
        // AssumeUniversal reads a value without an offset as UTC, and AdjustToUniversal converts
        // one with an offset, so LastSeen is compared in UTC. A value that does not parse leaves
        // MinValue.
        if (DateTime.TryParse(ReadString(LazyStringTable.GetString960()), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime lastSeen))
        {
            LastSeen = lastSeen;
        }

        choice = ReadString(LazyStringTable.GetString961());
        if (choice == LazyStringTable.GetString286() || choice == LazyStringTable.GetString962())
        {
            TileCaption = choice;
        }
        if (!string.IsNullOrWhiteSpace(ReadString(LazyStringTable.GetString963())))
        {
            ThemeName = ThemePalette.ResolveAlias(ReadString(LazyStringTable.GetString963())!);
        }
        SurfaceColor = ReadString(LazyStringTable.GetString964()) ?? LazyStringTable.GetString0();
        // Clamped to 0..3. A missing key gives 1.
        ThemeMode = Math.Clamp(ReadInt(LazyStringTable.GetString965()) ?? 1, 0, 3);
        if (settingsJson.TryGetPropertyValue(LazyStringTable.GetString966(), out JsonNode? hotkeysNode) && hotkeysNode is JsonObject hotkeysObject)
        {
            foreach (KeyValuePair<string, JsonNode?> entry in hotkeysObject)
            {
                // Only keys known to DefaultHotkeys with string values are taken.
                if (DefaultHotkeys.ContainsKey(entry.Key) && entry.Value is JsonValue entryValue && entryValue.TryGetValue(out string? hotkey))
                {
                    Hotkeys[entry.Key] = hotkey;
                }
            }
        }
    }

    /// <summary>
    /// Returns whether an entry was uploaded after the last view time and has not been marked as read.
    /// </summary>
    /// <param name="key">Release notes entry key.</param>
    /// <param name="uploaded">Date and time the entry was uploaded (UTC).</param>
    public bool IsUnseen(string key, DateTime uploaded)
    {
        // The comparison is strict, so an entry uploaded exactly at LastSeen counts as seen.
        // DateTime comparison ignores Kind, so uploaded must be UTC like LastSeen. While LastSeen is
        // MinValue, every entry not marked is unseen.
        return uploaded > LastSeen && !SeenKeys.Contains(key);
    }

    /// <summary>
    /// Marks a release notes entry as read and saves the settings.
    /// </summary>
    /// <param name="key">Release notes entry key.</param>
    public void MarkSeen(string key)
    {
        SeenKeys.Add(key);
        Save();
    }

    /// <summary>
    /// Moves the view time to the present moment, clears the read marks and saves the settings.
    /// </summary>
    public void ResetSeen()
    {
        // Clearing the marks loses nothing: entries uploaded before this moment already fail the
        // time check in IsUnseen.
        LastSeen = DateTime.UtcNow;
        SeenKeys.Clear();
        Save();
    }

    /// <summary>
    /// Returns <paramref name="text"/>, or <c>null</c> when it is empty or whitespace.
    /// </summary>
    private static string? NullIfBlank(string? text)
    {
        return string.IsNullOrWhiteSpace(text) ? null : text;
    }

    /// <summary>
    /// Copies the audio and cursor settings to the recorder.
    /// </summary>
    /// <param name="useAlternative">True to use the alternative set of values.</param>
    public void ApplyToGlobals(bool useAlternative = false)
    {
        // useAlternative picks the alternative device names and gains. Volume, boost and cursor are the same
        // for both sets.
        Recorder.DefaultRenderDevice = useAlternative ? AudioSpeakerDevice : VideoSpeakerDevice;
        Recorder.DefaultCaptureDevice = useAlternative ? AudioMicDevice : VideoMicDevice;
        // Percent to factor, e.g. 150 becomes 1.5f.
        Recorder.SystemAudioGain = (useAlternative ? AudioSpeakerVolume : VideoSpeakerVolume) / 100f;
        Recorder.MicGain = (useAlternative ? AudioMicVolume : VideoMicVolume) / 100f;
        Recorder.VolumePercent = Quality;
        // Integer arithmetic: Quality 75 gives 52 and 100 gives 70, while 150 and 200 give 105 and
        // 140, clamped to 100. The lowest accepted Quality, 50, gives 35, so the lower bound 30 is
        // not reached from loaded values.
        Recorder.MicBoostLevel = Math.Clamp(Quality * 70 / 100, 30, 100);
        Recorder.CustomCursorPath = CursorStyle;
    }

    /// <summary>
    /// Writes the settings to the settings file.
    /// </summary>
    public void Save()
    {
        // As in Load: the reserved actions stay unbound, also after the hotkeys page restored
        // every default or Reset copied them in.
        AppDefaults.ApplyDefaults(this);
        // Writes into the loaded object, so keys this class does not read are saved unchanged.
        settingsJson[LazyStringTable.GetString904()] = Language;
        settingsJson[LazyStringTable.GetString905()] = VideoFolder;
        settingsJson[LazyStringTable.GetString906()] = PictureFolder;
        settingsJson[LazyStringTable.GetString907()] = ScreenshotToClipboard;
        settingsJson[LazyStringTable.GetString908()] = VideoScale;
        settingsJson[LazyStringTable.GetString909()] = VideoSystemAudio;
        settingsJson[LazyStringTable.GetString910()] = VideoMicAudio;
        settingsJson[LazyStringTable.GetString911()] = VideoMixedAudio;
        settingsJson[LazyStringTable.GetString912()] = AudioFormat;
        settingsJson[LazyStringTable.GetString915()] = DrawingMode;
        settingsJson[LazyStringTable.GetString916()] = AnnotationTool;
        settingsJson[LazyStringTable.GetString917()] = AutoClearSeconds;
        settingsJson[LazyStringTable.GetString918()] = PenWidth;
        settingsJson[LazyStringTable.GetString919()] = LineWidth;
        settingsJson[LazyStringTable.GetString920()] = ArrowWidth;
        settingsJson[LazyStringTable.GetString921()] = ShapeWidth;
        // Built fresh each time so the file holds exactly the keys in ToolSizes.
        JsonObject toolSizesJson = new();
        foreach (KeyValuePair<string, int> toolSize in ToolSizes)
        {
            toolSizesJson[toolSize.Key] = toolSize.Value;
        }
        settingsJson[LazyStringTable.GetString922()] = toolSizesJson;
        JsonArray colorsJson = [];
        // Mirrors the limit of seven applied in Apply.
        foreach (int argb in Colors.Take(7))
        {
            colorsJson.Add(argb);
        }
        settingsJson[LazyStringTable.GetString923()] = colorsJson;
        settingsJson[LazyStringTable.GetString924()] = BlurStrength;
        settingsJson[LazyStringTable.GetString925()] = HighlighterSize;
        settingsJson[LazyStringTable.GetString926()] = TextSize;
        settingsJson[LazyStringTable.GetString927()] = VideoSpeakerDevice ?? LazyStringTable.GetString0();
        settingsJson[LazyStringTable.GetString928()] = VideoMicDevice ?? LazyStringTable.GetString0();
        settingsJson[LazyStringTable.GetString929()] = VideoSpeakerVolume;
        settingsJson[LazyStringTable.GetString930()] = VideoMicVolume;
        settingsJson[LazyStringTable.GetString937()] = Quality;
        settingsJson[LazyStringTable.GetString931()] = AudioSystemAudio;
        settingsJson[LazyStringTable.GetString932()] = AudioMicAudio;
        settingsJson[LazyStringTable.GetString933()] = AudioSpeakerDevice ?? LazyStringTable.GetString0();
        settingsJson[LazyStringTable.GetString934()] = AudioMicDevice ?? LazyStringTable.GetString0();
        settingsJson[LazyStringTable.GetString935()] = AudioSpeakerVolume;
        settingsJson[LazyStringTable.GetString936()] = AudioMicVolume;
        settingsJson[LazyStringTable.GetString938()] = CameraEnabled;
        settingsJson[LazyStringTable.GetString939()] = CameraDevice ?? LazyStringTable.GetString0();
        settingsJson[LazyStringTable.GetString293()] = FallbackEnabled;
        settingsJson[LazyStringTable.GetString940()] = WelcomeShown;
        // Removes the shared flag read in Apply, so the three separate flags below decide from now
        // on.
        settingsJson.Remove(LazyStringTable.GetString941());
        settingsJson[LazyStringTable.GetString942()] = PrimarySoundEnabled;
        settingsJson[LazyStringTable.GetString943()] = SecondarySoundEnabled;
        settingsJson[LazyStringTable.GetString944()] = LoopSoundEnabled;
        settingsJson[LazyStringTable.GetString945()] = PrimarySoundVolume;
        settingsJson[LazyStringTable.GetString946()] = SecondarySoundVolume;
        settingsJson[LazyStringTable.GetString947()] = LoopSoundVolume;
        settingsJson[LazyStringTable.GetString948()] = ExcludeFromCapture;
        settingsJson[LazyStringTable.GetString949()] = CursorStyle;
        settingsJson[LazyStringTable.GetString950()] = VideoCaptureCursor;
        settingsJson[LazyStringTable.GetString951()] = VideoQuality;
        settingsJson[LazyStringTable.GetString953()] = AudioQuality;
        settingsJson[LazyStringTable.GetString954()] = VideoCodec;
        settingsJson[LazyStringTable.GetString956()] = DrawingTextEnglish;
        settingsJson[LazyStringTable.GetString957()] = AccentColor;
        settingsJson[LazyStringTable.GetString958()] = LaunchAtStartup;
        JsonArray seenJson = [];
        // At most 200 keys are written. Any more are dropped from the file.
        foreach (string key in SeenKeys.TakeLast(200))
        {
            seenJson.Add(key);
        }
        settingsJson[LazyStringTable.GetString959()] = seenJson;
        // The MinValue sentinel is not formatted as a date.
        settingsJson[LazyStringTable.GetString960()] = LastSeen == DateTime.MinValue ? LazyStringTable.GetString0() : LastSeen.ToString(LazyStringTable.GetString967());
        settingsJson[LazyStringTable.GetString961()] = TileCaption;
        settingsJson[LazyStringTable.GetString963()] = ThemeName;
        settingsJson[LazyStringTable.GetString964()] = SurfaceColor;
        settingsJson[LazyStringTable.GetString965()] = ThemeMode;
        settingsJson.Remove(LazyStringTable.GetString968());
        JsonObject hotkeysJson = [];
        foreach (KeyValuePair<string, string> hotkey in Hotkeys)
        {
            hotkeysJson[hotkey.Key] = hotkey.Value;
        }
        settingsJson[LazyStringTable.GetString966()] = hotkeysJson;
        try
        {
            // Failures are logged, not thrown. The in-memory values keep the changes, and callers
            // such as MarkSeen carry on.
            StoragePaths.WriteFileAtomically(StoragePaths.GetSettingsFilePath(), settingsJson.ToJsonString(), true);
        }
        catch (Exception ex)
        {
            Logger.LogException(LazyStringTable.GetString969(), ex);
        }
    }

    /// <summary>
    /// Resets the user configurable settings to their factory defaults, deletes the accent color file
    /// and saves the result.
    /// </summary>
    public void Reset()
    {
        // A fresh instance supplies the defaults, including the detected language. VideoFolder,
        // PictureFolder, SeenKeys, LastSeen and WelcomeShown are not reset.
        AppSettings defaults = new();
        Language = defaults.Language;
        ScreenshotToClipboard = defaults.ScreenshotToClipboard;
        VideoScale = defaults.VideoScale;
        CursorStyle = defaults.CursorStyle;
        VideoSystemAudio = defaults.VideoSystemAudio;
        VideoMicAudio = defaults.VideoMicAudio;
        VideoMixedAudio = defaults.VideoMixedAudio;
        AudioFormat = defaults.AudioFormat;
        DrawingMode = defaults.DrawingMode;
        AnnotationTool = defaults.AnnotationTool;
        AutoClearSeconds = defaults.AutoClearSeconds;
        PenWidth = defaults.PenWidth;
        LineWidth = defaults.LineWidth;
        BlurStrength = defaults.BlurStrength;
        HighlighterSize = defaults.HighlighterSize;
        TextSize = defaults.TextSize;
        ArrowWidth = defaults.ArrowWidth;
        ShapeWidth = defaults.ShapeWidth;
        // ToolSizes and Hotkeys are get-only, so they are refilled in place rather than replaced.
        ToolSizes.Clear();
        foreach (KeyValuePair<string, int> toolSize in DefaultToolSizes)
        {
            ToolSizes[toolSize.Key] = toolSize.Value;
        }
        Colors.Clear();
        VideoSpeakerDevice = defaults.VideoSpeakerDevice;
        VideoMicDevice = defaults.VideoMicDevice;
        VideoSpeakerVolume = defaults.VideoSpeakerVolume;
        VideoMicVolume = defaults.VideoMicVolume;
        Quality = defaults.Quality;
        AudioSystemAudio = defaults.AudioSystemAudio;
        AudioMicAudio = defaults.AudioMicAudio;
        AudioSpeakerDevice = defaults.AudioSpeakerDevice;
        AudioMicDevice = defaults.AudioMicDevice;
        AudioSpeakerVolume = defaults.AudioSpeakerVolume;
        AudioMicVolume = defaults.AudioMicVolume;
        CameraEnabled = defaults.CameraEnabled;
        CameraDevice = defaults.CameraDevice;
        FallbackEnabled = defaults.FallbackEnabled;
        VideoCaptureCursor = defaults.VideoCaptureCursor;
        VideoQuality = defaults.VideoQuality;
        AudioQuality = defaults.AudioQuality;
        VideoCodec = defaults.VideoCodec;
        DrawingTextEnglish = defaults.DrawingTextEnglish;
        AccentColor = defaults.AccentColor;
        LaunchAtStartup = defaults.LaunchAtStartup;
        ExcludeFromCapture = defaults.ExcludeFromCapture;
        PrimarySoundEnabled = defaults.PrimarySoundEnabled;
        SecondarySoundEnabled = defaults.SecondarySoundEnabled;
        LoopSoundEnabled = defaults.LoopSoundEnabled;
        PrimarySoundVolume = defaults.PrimarySoundVolume;
        SecondarySoundVolume = defaults.SecondarySoundVolume;
        LoopSoundVolume = defaults.LoopSoundVolume;
        TileCaption = defaults.TileCaption;
        ThemeName = defaults.ThemeName;
        SurfaceColor = defaults.SurfaceColor;
        ThemeMode = defaults.ThemeMode;
        Hotkeys.Clear();
        foreach (KeyValuePair<string, string> hotkey in DefaultHotkeys)
        {
            Hotkeys[hotkey.Key] = hotkey.Value;
        }
        try
        {
            // File.Delete does not throw when the file is missing. Once it is gone,
            // ReadAccentColorFile returns red.
            File.Delete(Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.GetString898()));
        }
        catch (Exception ex)
        {
            Logger.LogError(LazyStringTable.GetString970() + ex.Message);
        }
        Save();
        Logger.LogInfo(LazyStringTable.GetString971());
    }

    /// <summary>
    /// Returns <paramref name="value"/> when it lies within the inclusive range, otherwise <paramref name="fallback"/>.
    /// </summary>
    private static int InRangeOr(int? value, int min, int max, int fallback)
    {
        // Both bounds are inclusive. A null value always yields the fallback.
        return value is { } number && number >= min && number <= max ? number : fallback;
    }

    /// <summary>
    /// Returns a string setting, or <c>null</c> when the value is missing or not a string.
    /// </summary>
    private string? ReadString(string key)
    {
        // A number or boolean yields null. There is no conversion to text.
        return settingsJson.TryGetPropertyValue(key, out JsonNode? node) && node is JsonValue jsonValue && jsonValue.TryGetValue(out string? text) ? text : null;
    }

    /// <summary>
    /// Returns a boolean setting, or <c>null</c> when the value is missing or not a boolean.
    /// </summary>
    private bool? ReadBool(string key)
    {
        return settingsJson.TryGetPropertyValue(key, out JsonNode? node) && node is JsonValue jsonValue && jsonValue.TryGetValue(out bool flag) ? flag : null;
    }

    /// <summary>
    /// Returns an integer setting, or <c>null</c> when the value is missing or not a number.
    /// </summary>
    private int? ReadInt(string key)
    {
        if (!settingsJson.TryGetPropertyValue(key, out JsonNode? node) || node is not JsonValue jsonValue)
        {
            return null;
        }
        if (jsonValue.TryGetValue(out int integer))
        {
            return integer;
        }
        // Accepts any JSON number: a fraction is truncated toward zero, e.g. 149.9 becomes 149. A
        // numeric string such as "100" still gives null.
        if (jsonValue.TryGetValue(out double number))
        {
            return (int)number;
        }
        return null;
    }
}
