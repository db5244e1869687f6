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
    /// Default counter values, keyed by setting name.
    /// </summary>
    public static readonly Dictionary<string, int> DefaultThresholds = new()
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
    /// Default alias values, keyed by alias name.
    /// </summary>
    public static readonly Dictionary<string, string> DefaultAliases = new()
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
    private JsonObject bns = [];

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

    public bool ShowTooltips { get; set; }

    public int Volume { get; set; }

    public bool AutoStart { get; set; } = true;

    public bool MuteOnStart { get; set; }

    public bool ShowToolbar { get; set; }

    public string Theme { get; set; } = LazyStringTable.GetString913();

    public string Layout { get; set; } = LazyStringTable.GetString460();

    public string Mode { get; set; } = LazyStringTable.GetString489();

    public int FontSize { get; set; }

    public int Columns { get; set; } = 9;

    public int Rows { get; set; } = 9;

    public int Spacing { get; set; } = 5;

    public int Margin { get; set; } = 10;

    public int Padding { get; set; } = 24;

    public int MinWidth { get; set; } = 9;

    public int MinHeight { get; set; } = 9;

    /// <summary>
    /// Counter values, seeded from <see cref="DefaultThresholds"/>.
    /// </summary>
    public Dictionary<string, int> Counters { get; } = new(DefaultThresholds);

    /// <summary>
    /// Saved custom colors as 32-bit ARGB integers.
    /// </summary>
    public List<int> Colors { get; } = [];

    /// <summary>
    /// Returns the accepted inclusive range of a counter setting.
    /// </summary>
    public static (int Min, int Max) GetSizeBounds(string ag)
    {
        // Each default in DefaultThresholds lies inside its bounds, e.g. 24 in 1..1000 and 0 in
        // 0..2, so fresh and reset settings pass the same check Apply uses. Keys without a branch
        // here get 1..200.
        if (ag == LazyStringTable.GetString894())
        {
            return (1, 1000);
        }
        if (ag == LazyStringTable.GetString8())
        {
            return (8, 400);
        }
        if (ag == LazyStringTable.GetString895())
        {
            return (18, 400);
        }
        if (ag == LazyStringTable.GetString5())
        {
            return (2, 80);
        }
        if (ag == LazyStringTable.GetString896())
        {
            return (10, 100);
        }
        if (ag == LazyStringTable.GetString897())
        {
            return (0, 2);
        }
        return (1, 200);
    }

    public string? Title { get; set; }

    public string? Caption { get; set; }

    public int Zoom { get; set; } = 100;

    public int Scale { get; set; } = 100;

    public int Quality { get; set; } = 100;

    public bool ShowPreview { get; set; } = true;

    public bool Compact { get; set; }

    public string? Prefix { get; set; }

    public string? Suffix { get; set; }

    public int Brightness { get; set; } = 100;

    public int Contrast { get; set; } = 100;

    public bool Invert { get; set; }

    public string Server { get; set; } = LazyStringTable.GetString0();

    public bool Notify { get; set; }

    public string Region { get; set; } = LazyStringTable.GetString67();

    public bool Sync { get; set; }

    public string PrimaryTone { get; set; } = LazyStringTable.GetString952();

    public string SecondaryTone { get; set; } = LazyStringTable.GetString952();

    public string Accent { get; set; } = LazyStringTable.GetString955();

    public bool Repeat { get; set; }

    public string Fallback { get; set; } = LazyStringTable.GetString0();

    public bool Shuffle { get; set; } = true;

    public bool Loop { get; set; }

    public bool Pinned { get; set; } = true;

    public bool Visible { get; set; } = true;

    public bool Enabled { get; set; } = true;

    public int Hue { get; set; } = 100;

    public int Saturation { get; set; } = 100;

    public int Lightness { get; set; } = 100;

    public bool Locked { get; set; }

    /// <summary>
    /// Keys of release notes entries the user already marked as read.
    /// </summary>
    public HashSet<string> SeenKeys { get; } = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Date and time (UTC) the release notes were last revealed; <see cref="DateTime.MinValue"/> until then.
    /// </summary>
    public DateTime LastSeen { get; set; } = DateTime.MinValue;

    public string BackupName { get; set; } = LazyStringTable.GetString286();

    public string ExtraArgs { get; set; } = LazyStringTable.GetString972();

    public string Hotkey { get; set; } = LazyStringTable.GetString0();

    public int Retries { get; set; } = 1;

    /// <summary>
    /// Alias values, seeded from <see cref="DefaultAliases"/>.
    /// </summary>
    public Dictionary<string, string> Aliases { get; } = new(DefaultAliases);

    /// <summary>
    /// Reads the accent color file, or returns red when it is missing or unreadable.
    /// </summary>
    public Color ReadAccentColorFile()
    {
        try
        {
            string ag = Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.GetString898());
            // The file must hold a single decimal integer after trimming. Color.FromArgb reads
            // alpha from the top byte, so a value written by ToArgb round-trips, e.g. -65536 is
            // 0xFFFF0000, opaque red.
            if (File.Exists(ag) && int.TryParse(File.ReadAllText(ag).Trim(), out int ah))
            {
                return Color.FromArgb(ah);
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
    public void WriteAccentColor(Color ag)
    {
        try
        {
            StoragePaths.WriteFileAtomically(Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.GetString898()), ag.ToArgb().ToString(), false);
        }
        catch (Exception ai)
        {
            Logger.LogError(LazyStringTable.GetString899() + ai.Message);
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
        AppSettings ag = new();
        // ai is set only when the file exists but cannot be used. A missing file leaves it false,
        // so a first start goes straight to defaults with LastError null.
        JsonObject? ah = ReadSettingsFile(StoragePaths.GetFirstFilePath(), out bool ai);
        if (ai)
        {
            // The backup path is the settings path with a suffix added.
            ah = ReadSettingsFile(StoragePaths.GetFirstFilePath() + LazyStringTable.GetString221(), out bool aj);
            // One message when the backup parsed, another when it was missing or damaged. Either
            // way LastError is set whenever the main file was damaged.
            ag.LastError = ah != null && !aj ? LazyStringTable.GetString901() : LazyStringTable.GetString900();
            if (aj)
            {
                // A damaged backup must not be applied, so defaults apply instead.
                ah = null;
            }
            try
            {
                // The damaged file is set aside, replacing any copy from an earlier failure, so
                // the next Save writes a new main file without losing it. A failed move is ignored
                // so loading still finishes.
                File.Move(StoragePaths.GetFirstFilePath(), StoragePaths.GetFirstFilePath() + LazyStringTable.GetString902(), overwrite: true);
            }
            catch
            {
            }
        }
        if (ah != null)
        {
            ag.Apply(ah);
        }
        // Runs after Apply on every path, so it sees the loaded values.
        AppDefaults.ApplyDefaults(ag);
        return ag;
    }

    /// <summary>
    /// Reads and parses a settings file. A missing file is not a read error.
    /// </summary>
    /// <param name="ag">The settings file to read.</param>
    /// <param name="ah">Set when the file could not be read or did not contain a JSON object.</param>
    /// <returns>The parsed settings object, otherwise <c>null</c>.</returns>
    private static JsonObject? ReadSettingsFile(string ag, out bool ah)
    {
        ah = false;
        if (!File.Exists(ag))
        {
            return null;
        }
        try
        {
            if (JsonNode.Parse(File.ReadAllText(ag)) is JsonObject ai)
            {
                return ai;
            }
        }
        catch (Exception am)
        {
            Logger.LogError(LazyStringTable.GetString903() + ag + LazyStringTable.GetString104() + am.Message + LazyStringTable.GetString105());
        }
        // Reached when parsing threw (empty file, bad JSON, read error) or when the root was not
        // an object, such as an array or a literal null.
        ah = true;
        return null;
    }

    /// <summary>
    /// Applies a settings JSON object, keeping the defaults for missing or invalid values.
    /// The object is kept so unknown keys survive the next save.
    /// </summary>
    private void Apply(JsonObject ag)
    {
        // Must come first: the Read helpers below all look up bns. Save writes into this same
        // object, so keys this class does not know survive.
        bns = ag;

        string? ah = ReadString(LazyStringTable.GetString904());
        if (ah == LazyStringTable.GetString331() || ah == LazyStringTable.GetString893())
        {
            Language = ah;
        }

        if (!string.IsNullOrWhiteSpace(ReadString(LazyStringTable.GetString905())))
        {
            VideoFolder = ReadString(LazyStringTable.GetString905())!;
        }

        if (!string.IsNullOrWhiteSpace(ReadString(LazyStringTable.GetString906())))
        {
            PictureFolder = ReadString(LazyStringTable.GetString906())!;
        }

        ShowTooltips = ReadBool(LazyStringTable.GetString907()) ?? false;

        int ai = ReadInt(LazyStringTable.GetString908()) ?? 0;
        // Values outside the list, and a missing key, leave Volume at its current value.
        if (ai is 100 or 125 or 150 or 175 or 200 or 250 or 300 or 400)
        {
            Volume = ai;
        }

        AutoStart = ReadBool(LazyStringTable.GetString909()) ?? true;

        MuteOnStart = ReadBool(LazyStringTable.GetString910()) ?? false;

        ShowToolbar = ReadBool(LazyStringTable.GetString911()) ?? false;

        string? aj = ReadString(LazyStringTable.GetString912());
        if (aj == LazyStringTable.GetString913() || aj == LazyStringTable.GetString914())
        {
            Theme = aj;
        }

        string? ak = ReadString(LazyStringTable.GetString915());
        if (ak == LazyStringTable.GetString460() || ak == LazyStringTable.GetString459())
        {
            Layout = ak;
        }
        string? al = ReadString(LazyStringTable.GetString916());

        // Accepted modes are a subset of the DefaultThresholds keys.
        if (al != null && (al == LazyStringTable.GetString489() || al == LazyStringTable.GetString491() || al == LazyStringTable.GetString493() || al == LazyStringTable.GetString13() || al == LazyStringTable.GetString495() || al == LazyStringTable.GetString5() || al == LazyStringTable.GetString8()))
        {
            Mode = al;
        }

        int am = ReadInt(LazyStringTable.GetString917()) ?? 0;
        if (am is 0 or 3 or 5 or 10)
        {
            FontSize = am;
        }

        // Missing or out-of-range values keep the property initializer value, e.g. a Columns value
        // of 250 leaves Columns at 9.
        Columns = InRangeOr(ReadInt(LazyStringTable.GetString918()), 1, 200, Columns);
        Rows = InRangeOr(ReadInt(LazyStringTable.GetString919()), 1, 200, Rows);
        MinWidth = InRangeOr(ReadInt(LazyStringTable.GetString920()), 1, 200, MinWidth);
        MinHeight = InRangeOr(ReadInt(LazyStringTable.GetString921()), 1, 200, MinWidth);

        // Counters – carry over known keys with values in range only
        if (bns.TryGetPropertyValue(LazyStringTable.GetString922(), out JsonNode? an) && an is JsonObject ao)
        {
            foreach (KeyValuePair<string, JsonNode?> ap in ao)
            {
                // Unknown keys are dropped. Unlike ReadInt, a non-integer number such as 6.5 is
                // skipped, not truncated. Values outside GetSizeBounds keep the default.
                if (DefaultThresholds.ContainsKey(ap.Key) && ap.Value is JsonValue ar && ar.TryGetValue(out int @as))
                {
                    (int at, int au) = GetSizeBounds(ap.Key);
                    if (@as >= at && @as <= au)
                    {
                        Counters[ap.Key] = @as;
                    }
                }
            }
        }

        // Saved custom colors – at most seven, stored as opaque 32-bit ARGB integers
        if (bns.TryGetPropertyValue(LazyStringTable.GetString923(), out JsonNode? av) && av is JsonArray aw)
        {
            foreach (JsonNode? @as in aw)
            {
                // The alpha byte is forced to 0xFF before the duplicate check, so 0x00FF0000 and
                // 0xFFFF0000 both become -65536 and count once. Only the first seven distinct
                // colors in file order are kept, matching the limit in Save.
                if (@as is JsonValue av2 && av2.TryGetValue(out int aw2) && Colors.Count < 7 && !Colors.Contains(aw2 | unchecked((int)0xFF000000)))
                {
                    Colors.Add(aw2 | unchecked((int)0xFF000000));
                }
            }
        }
        Spacing = InRangeOr(ReadInt(LazyStringTable.GetString924()), 2, 18, Spacing);
        Margin = InRangeOr(ReadInt(LazyStringTable.GetString925()), 2, 80, Margin);
        Padding = InRangeOr(ReadInt(LazyStringTable.GetString926()), 8, 400, Padding);
        Title = NullIfBlank(ReadString(LazyStringTable.GetString927()));
        Caption = NullIfBlank(ReadString(LazyStringTable.GetString928()));
        // Zoom and Scale become gains in ApplyToGlobals as percent / 100, so 0..200 maps to
        // 0.0..2.0.
        Zoom = InRangeOr(ReadInt(LazyStringTable.GetString929()), 0, 200, Zoom);
        Scale = InRangeOr(ReadInt(LazyStringTable.GetString930()), 0, 200, Scale);
        // When their own key is absent, the alternative values inherit the primary ones, which
        // must therefore be read first.
        ShowPreview = ReadBool(LazyStringTable.GetString931()) ?? AutoStart;
        Compact = ReadBool(LazyStringTable.GetString932()) ?? MuteOnStart;
        // ContainsKey tells an absent key from a blank one: a blank Prefix stays null rather than
        // copying Title. Save always writes both keys, so after one save they no longer follow
        // Title and Caption.
        Prefix = bns.ContainsKey(LazyStringTable.GetString933()) ? NullIfBlank(ReadString(LazyStringTable.GetString933())) : Title;
        Suffix = bns.ContainsKey(LazyStringTable.GetString934()) ? NullIfBlank(ReadString(LazyStringTable.GetString934())) : Caption;
        // Here an out-of-range value also falls back to the primary value, not to 100.
        Brightness = InRangeOr(ReadInt(LazyStringTable.GetString935()), 0, 200, Zoom);
        Contrast = InRangeOr(ReadInt(LazyStringTable.GetString936()), 0, 200, Scale);
        // Must be one of ZoomLevels. A missing key gives 100, which is in the list.
        int ar2 = ReadInt(LazyStringTable.GetString937()) ?? 100;
        if (Array.IndexOf(ZoomLevels, ar2) >= 0)
        {
            Quality = ar2;
        }
        Invert = ReadBool(LazyStringTable.GetString938()) ?? false;
        Server = ReadString(LazyStringTable.GetString939()) ?? LazyStringTable.GetString0();
        Notify = ReadBool(LazyStringTable.GetString293()) ?? false;
        Locked = ReadBool(LazyStringTable.GetString940()) ?? false;
        // A shared flag seeds the three flags below when their own keys are absent. Save removes
        // it, so after one save each flag is read on its own.
        bool legacyFlag = ReadBool(LazyStringTable.GetString941()) ?? true;
        Pinned = ReadBool(LazyStringTable.GetString942()) ?? legacyFlag;
        Visible = ReadBool(LazyStringTable.GetString943()) ?? legacyFlag;
        Enabled = ReadBool(LazyStringTable.GetString944()) ?? legacyFlag;
        // Unlike InRangeOr, out-of-range values are clamped rather than discarded: 150 becomes 100
        // and -5 becomes 0.
        Hue = Math.Clamp(ReadInt(LazyStringTable.GetString945()) ?? 100, 0, 100);
        Saturation = Math.Clamp(ReadInt(LazyStringTable.GetString946()) ?? 100, 0, 100);
        Lightness = Math.Clamp(ReadInt(LazyStringTable.GetString947()) ?? 100, 0, 100);
        Loop = ReadBool(LazyStringTable.GetString948()) ?? false;
        // Only names listed in Recorder.CursorNames are accepted. ApplyToGlobals passes Region on
        // as the cursor path.
        if (Array.IndexOf(Recorder.CursorNames, ReadString(LazyStringTable.GetString949())) >= 0)
        {
            Region = ReadString(LazyStringTable.GetString949())!;
        }
        Sync = ReadBool(LazyStringTable.GetString950()) ?? false;
        string? bm = ReadString(LazyStringTable.GetString951());
        if (bm == LazyStringTable.GetString952() || bm == LazyStringTable.GetString571() || bm == LazyStringTable.GetString572())
        {
            PrimaryTone = bm;
        }
        bm = ReadString(LazyStringTable.GetString953());
        if (bm == LazyStringTable.GetString952() || bm == LazyStringTable.GetString571() || bm == LazyStringTable.GetString572())
        {
            SecondaryTone = bm;
        }
        bm = ReadString(LazyStringTable.GetString954());
        if (bm == LazyStringTable.GetString955() || bm == LazyStringTable.GetString510())
        {
            Accent = bm;
        }
        Repeat = ReadBool(LazyStringTable.GetString956()) ?? false;
        Fallback = ReadString(LazyStringTable.GetString957()) ?? LazyStringTable.GetString0();
        Shuffle = ReadBool(LazyStringTable.GetString958()) ?? true;

        // Release notes entries already marked as read
        if (bns.TryGetPropertyValue(LazyStringTable.GetString959(), out JsonNode? ax) && ax is JsonArray ay)
        {
            foreach (JsonNode? az in ay)
            {
                // Non-string entries are skipped. SeenKeys ignores case, so keys differing only in
                // case collapse to one.
                if (az is JsonValue ba && ba.TryGetValue(out string? bb))
                {
                    SeenKeys.Add(bb);
                }
            }
        }
        // AssumeUniversal reads a value without an offset as UTC, and AdjustToUniversal converts
        // one with an offset, so LastSeen is compared in UTC. A value that does not parse leaves
        // MinValue.
        if (DateTime.TryParse(ReadString(LazyStringTable.GetString960()), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime ba2))
        {
            LastSeen = ba2;
        }

        bm = ReadString(LazyStringTable.GetString961());
        if (bm == LazyStringTable.GetString286() || bm == LazyStringTable.GetString962())
        {
            BackupName = bm;
        }
        if (!string.IsNullOrWhiteSpace(ReadString(LazyStringTable.GetString963())))
        {
            ExtraArgs = ThemePalette.ResolveAlias(ReadString(LazyStringTable.GetString963())!);
        }
        Hotkey = ReadString(LazyStringTable.GetString964()) ?? LazyStringTable.GetString0();
        // Clamped to 0..3. A missing key gives 1.
        Retries = Math.Clamp(ReadInt(LazyStringTable.GetString965()) ?? 1, 0, 3);
        if (bns.TryGetPropertyValue(LazyStringTable.GetString966(), out JsonNode? bb2) && bb2 is JsonObject bc)
        {
            foreach (KeyValuePair<string, JsonNode?> bd in bc)
            {
                // Only keys known to DefaultAliases with string values are taken.
                if (DefaultAliases.ContainsKey(bd.Key) && bd.Value is JsonValue be && be.TryGetValue(out string? bf))
                {
                    Aliases[bd.Key] = bf;
                }
            }
        }
    }

    /// <summary>
    /// Returns whether an entry was uploaded after the last view time and has not been marked as read.
    /// </summary>
    /// <param name="ag">Release notes entry key.</param>
    /// <param name="ah">Date and time the entry was uploaded (UTC).</param>
    public bool IsUnseen(string ag, DateTime ah)
    {
        // The comparison is strict, so an entry uploaded exactly at LastSeen counts as seen.
        // DateTime comparison ignores Kind, so ah must be UTC like LastSeen. While LastSeen is
        // MinValue, every entry not marked is unseen.
        return ah > LastSeen && !SeenKeys.Contains(ag);
    }

    /// <summary>
    /// Marks a release notes entry as read and saves the settings.
    /// </summary>
    /// <param name="ag">Release notes entry key.</param>
    public void MarkSeen(string ag)
    {
        SeenKeys.Add(ag);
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
    /// Returns <paramref name="ag"/>, or <c>null</c> when it is empty or whitespace.
    /// </summary>
    private static string? NullIfBlank(string? ag)
    {
        return string.IsNullOrWhiteSpace(ag) ? null : ag;
    }

    /// <summary>
    /// Copies the audio and cursor settings to the recorder.
    /// </summary>
    /// <param name="ag">True to use the alternative set of values.</param>
    public void ApplyToGlobals(bool ag = false)
    {
        // ag picks the alternative device names and gains. Volume, boost and cursor are the same
        // for both sets.
        Recorder.DefaultRenderDevice = ag ? Prefix : Title;
        Recorder.DefaultCaptureDevice = ag ? Suffix : Caption;
        // Percent to factor, e.g. 150 becomes 1.5f.
        Recorder.SystemAudioGain = (ag ? Brightness : Zoom) / 100f;
        Recorder.MicGain = (ag ? Contrast : Scale) / 100f;
        Recorder.VolumePercent = Quality;
        // Integer arithmetic: Quality 75 gives 52 and 100 gives 70, while 150 and 200 give 105 and
        // 140, clamped to 100. The lowest accepted Quality, 50, gives 35, so the lower bound 30 is
        // not reached from loaded values.
        Recorder.MicBoostLevel = Math.Clamp(Quality * 70 / 100, 30, 100);
        Recorder.CustomCursorPath = Region;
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
        bns[LazyStringTable.GetString904()] = Language;
        bns[LazyStringTable.GetString905()] = VideoFolder;
        bns[LazyStringTable.GetString906()] = PictureFolder;
        bns[LazyStringTable.GetString907()] = ShowTooltips;
        bns[LazyStringTable.GetString908()] = Volume;
        bns[LazyStringTable.GetString909()] = AutoStart;
        bns[LazyStringTable.GetString910()] = MuteOnStart;
        bns[LazyStringTable.GetString911()] = ShowToolbar;
        bns[LazyStringTable.GetString912()] = Theme;
        bns[LazyStringTable.GetString915()] = Layout;
        bns[LazyStringTable.GetString916()] = Mode;
        bns[LazyStringTable.GetString917()] = FontSize;
        bns[LazyStringTable.GetString918()] = Columns;
        bns[LazyStringTable.GetString919()] = Rows;
        bns[LazyStringTable.GetString920()] = MinWidth;
        bns[LazyStringTable.GetString921()] = MinHeight;
        // Built fresh each time so the file holds exactly the keys in Counters.
        JsonObject ag = new();
        foreach (KeyValuePair<string, int> ai in Counters)
        {
            ag[ai.Key] = ai.Value;
        }
        bns[LazyStringTable.GetString922()] = ag;
        JsonArray ah = [];
        // Mirrors the limit of seven applied in Apply.
        foreach (int aj in Colors.Take(7))
        {
            ah.Add(aj);
        }
        bns[LazyStringTable.GetString923()] = ah;
        bns[LazyStringTable.GetString924()] = Spacing;
        bns[LazyStringTable.GetString925()] = Margin;
        bns[LazyStringTable.GetString926()] = Padding;
        bns[LazyStringTable.GetString927()] = Title ?? LazyStringTable.GetString0();
        bns[LazyStringTable.GetString928()] = Caption ?? LazyStringTable.GetString0();
        bns[LazyStringTable.GetString929()] = Zoom;
        bns[LazyStringTable.GetString930()] = Scale;
        bns[LazyStringTable.GetString937()] = Quality;
        bns[LazyStringTable.GetString931()] = ShowPreview;
        bns[LazyStringTable.GetString932()] = Compact;
        bns[LazyStringTable.GetString933()] = Prefix ?? LazyStringTable.GetString0();
        bns[LazyStringTable.GetString934()] = Suffix ?? LazyStringTable.GetString0();
        bns[LazyStringTable.GetString935()] = Brightness;
        bns[LazyStringTable.GetString936()] = Contrast;
        bns[LazyStringTable.GetString938()] = Invert;
        bns[LazyStringTable.GetString939()] = Server ?? LazyStringTable.GetString0();
        bns[LazyStringTable.GetString293()] = Notify;
        bns[LazyStringTable.GetString940()] = Locked;
        // Removes the shared flag read in Apply, so the three separate flags below decide from now
        // on.
        bns.Remove(LazyStringTable.GetString941());
        bns[LazyStringTable.GetString942()] = Pinned;
        bns[LazyStringTable.GetString943()] = Visible;
        bns[LazyStringTable.GetString944()] = Enabled;
        bns[LazyStringTable.GetString945()] = Hue;
        bns[LazyStringTable.GetString946()] = Saturation;
        bns[LazyStringTable.GetString947()] = Lightness;
        bns[LazyStringTable.GetString948()] = Loop;
        bns[LazyStringTable.GetString949()] = Region;
        bns[LazyStringTable.GetString950()] = Sync;
        bns[LazyStringTable.GetString951()] = PrimaryTone;
        bns[LazyStringTable.GetString953()] = SecondaryTone;
        bns[LazyStringTable.GetString954()] = Accent;
        bns[LazyStringTable.GetString956()] = Repeat;
        bns[LazyStringTable.GetString957()] = Fallback;
        bns[LazyStringTable.GetString958()] = Shuffle;
        JsonArray aj2 = [];
        // At most 200 keys are written. Any more are dropped from the file.
        foreach (string ak in SeenKeys.TakeLast(200))
        {
            aj2.Add(ak);
        }
        bns[LazyStringTable.GetString959()] = aj2;
        // The MinValue sentinel is not formatted as a date.
        bns[LazyStringTable.GetString960()] = LastSeen == DateTime.MinValue ? LazyStringTable.GetString0() : LastSeen.ToString(LazyStringTable.GetString967());
        bns[LazyStringTable.GetString961()] = BackupName;
        bns[LazyStringTable.GetString963()] = ExtraArgs;
        bns[LazyStringTable.GetString964()] = Hotkey;
        bns[LazyStringTable.GetString965()] = Retries;
        bns.Remove(LazyStringTable.GetString968());
        JsonObject al = [];
        foreach (KeyValuePair<string, string> am in Aliases)
        {
            al[am.Key] = am.Value;
        }
        bns[LazyStringTable.GetString966()] = al;
        try
        {
            // Failures are logged, not thrown. The in-memory values keep the changes, and callers
            // such as MarkSeen carry on.
            StoragePaths.WriteFileAtomically(StoragePaths.GetFirstFilePath(), bns.ToJsonString(), true);
        }
        catch (Exception an)
        {
            Logger.LogException(LazyStringTable.GetString969(), an);
        }
    }

    /// <summary>
    /// Resets the user configurable settings to their factory defaults, deletes the accent color file
    /// and saves the result.
    /// </summary>
    public void Reset()
    {
        // A fresh instance supplies the defaults, including the detected language. VideoFolder,
        // PictureFolder, SeenKeys, LastSeen and Locked are not reset.
        AppSettings ag = new();
        Language = ag.Language;
        ShowTooltips = ag.ShowTooltips;
        Volume = ag.Volume;
        Region = ag.Region;
        AutoStart = ag.AutoStart;
        MuteOnStart = ag.MuteOnStart;
        ShowToolbar = ag.ShowToolbar;
        Theme = ag.Theme;
        Layout = ag.Layout;
        Mode = ag.Mode;
        FontSize = ag.FontSize;
        Columns = ag.Columns;
        Rows = ag.Rows;
        Spacing = ag.Spacing;
        Margin = ag.Margin;
        Padding = ag.Padding;
        MinWidth = ag.MinWidth;
        MinHeight = ag.MinHeight;
        // Counters and Aliases are get-only, so they are refilled in place rather than replaced.
        Counters.Clear();
        foreach (KeyValuePair<string, int> ai in DefaultThresholds)
        {
            Counters[ai.Key] = ai.Value;
        }
        Colors.Clear();
        Title = ag.Title;
        Caption = ag.Caption;
        Zoom = ag.Zoom;
        Scale = ag.Scale;
        Quality = ag.Quality;
        ShowPreview = ag.ShowPreview;
        Compact = ag.Compact;
        Prefix = ag.Prefix;
        Suffix = ag.Suffix;
        Brightness = ag.Brightness;
        Contrast = ag.Contrast;
        Invert = ag.Invert;
        Server = ag.Server;
        Notify = ag.Notify;
        Sync = ag.Sync;
        PrimaryTone = ag.PrimaryTone;
        SecondaryTone = ag.SecondaryTone;
        Accent = ag.Accent;
        Repeat = ag.Repeat;
        Fallback = ag.Fallback;
        Shuffle = ag.Shuffle;
        Loop = ag.Loop;
        Pinned = ag.Pinned;
        Visible = ag.Visible;
        Enabled = ag.Enabled;
        Hue = ag.Hue;
        Saturation = ag.Saturation;
        Lightness = ag.Lightness;
        BackupName = ag.BackupName;
        ExtraArgs = ag.ExtraArgs;
        Hotkey = ag.Hotkey;
        Retries = ag.Retries;
        Aliases.Clear();
        foreach (KeyValuePair<string, string> ak in DefaultAliases)
        {
            Aliases[ak.Key] = ak.Value;
        }
        try
        {
            // File.Delete does not throw when the file is missing. Once it is gone,
            // ReadAccentColorFile returns red.
            File.Delete(Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.GetString898()));
        }
        catch (Exception al)
        {
            Logger.LogError(LazyStringTable.GetString970() + al.Message);
        }
        Save();
        Logger.LogInfo(LazyStringTable.GetString971());
    }

    /// <summary>
    /// Returns <paramref name="ag"/> when it lies within the inclusive range, otherwise <paramref name="aj"/>.
    /// </summary>
    private static int InRangeOr(int? ag, int ah, int ai, int aj)
    {
        // Both bounds are inclusive. A null value always yields the fallback.
        return ag is { } ak && ak >= ah && ak <= ai ? ak : aj;
    }

    /// <summary>
    /// Returns a string setting, or <c>null</c> when the value is missing or not a string.
    /// </summary>
    private string? ReadString(string ag)
    {
        // A number or boolean yields null. There is no conversion to text.
        return bns.TryGetPropertyValue(ag, out JsonNode? ah) && ah is JsonValue ai && ai.TryGetValue(out string? aj) ? aj : null;
    }

    /// <summary>
    /// Returns a boolean setting, or <c>null</c> when the value is missing or not a boolean.
    /// </summary>
    private bool? ReadBool(string ag)
    {
        return bns.TryGetPropertyValue(ag, out JsonNode? ah) && ah is JsonValue ai && ai.TryGetValue(out bool aj) ? aj : null;
    }

    /// <summary>
    /// Returns an integer setting, or <c>null</c> when the value is missing or not a number.
    /// </summary>
    private int? ReadInt(string ag)
    {
        if (!bns.TryGetPropertyValue(ag, out JsonNode? ah) || ah is not JsonValue ai)
        {
            return null;
        }
        if (ai.TryGetValue(out int aj))
        {
            return aj;
        }
        // Accepts any JSON number: a fraction is truncated toward zero, e.g. 149.9 becomes 149. A
        // numeric string such as "100" still gives null.
        if (ai.TryGetValue(out double ak))
        {
            return (int)ak;
        }
        return null;
    }
}
