using System.Drawing;

namespace App.Settings;

/// <summary>
/// The names the windows, the tray, the recorder and the sounds read and write the settings by,
/// each over the property that holds the value (see ApplyToGlobals and ThemeManager.ApplyPalette
/// for what the generic names hold).
/// </summary>
internal sealed partial class AppSettings
{
    public static Dictionary<string, string> DefaultHotkeys => DefaultAliases;

    public static Dictionary<string, int> DefaultToolSizes => DefaultThresholds;

    public static (int Min, int Max) GetToolSizeRange(string key) => GetSizeBounds(key);

    public void ResetToDefaults() => Reset();

    public Dictionary<string, string> GetHotkeys() => Aliases;

    public Dictionary<string, int> GetToolSizes() => Counters;

    public List<int> RecentColors() => Colors;

    public IEnumerable<int> GetRecentColors() => Colors;

    public Color GetAnnotationColor() => ReadAccentColorFile();

    public void SetDefaultColor(Color value) => WriteAccentColor(value);

    public string GetLaunchWarning() => LastError;

    // General
    public string GetLanguage() => Language;
    public void SetLanguage(string value) => Language = value;
    public bool GetLaunchAtStartup() => Shuffle;
    public void SetLaunchAtStartup(bool value) => Shuffle = value;
    public bool GetRunAtStartup() => Shuffle;
    public bool GetWelcomeShown() => Locked;
    public void SetWelcomeShown(bool value) => Locked = value;
    public bool GetExcludeFromCapture() => Loop;
    public void SetExcludeFromCapture(bool value) => Loop = value;

    // Appearance: the mode (tile caption), theme, surface, scale and header colour ApplyPalette takes
    public string GetTileCaption() => BackupName;
    public void SetTileCaption(string value) => BackupName = value;
    public string GetThemeName() => ExtraArgs;
    public void SetThemeName(string value) => ExtraArgs = value;
    public string GetSurfaceColor() => Hotkey;
    public void SetSurfaceColor(string value) => Hotkey = value;
    public int GetThemeMode() => Retries;
    public void SetThemeMode(int value) => Retries = value;
    public string GetAccentColor() => Fallback;
    public void SetAccentColor(string value) => Fallback = value;

    // Screenshot
    public string GetScreenshotFolder() => PictureFolder;
    public void SetScreenshotFolder(string value) => PictureFolder = value;
    public bool GetScreenshotToClipboard() => ShowTooltips;
    public void SetScreenshotToClipboard(bool value) => ShowTooltips = value;
    public bool GetPrimarySoundEnabled() => Pinned;
    public void SetPrimarySoundEnabled(bool value) => Pinned = value;
    public int GetPrimarySoundVolume() => Hue;
    public void SetPrimarySoundVolume(int value) => Hue = value;
    public bool GetSecondarySoundEnabled() => Visible;
    public void SetSecondarySoundEnabled(bool value) => Visible = value;
    public int GetSecondarySoundVolume() => Saturation;
    public void SetSecondarySoundVolume(int value) => Saturation = value;

    // Drawing
    public string GetDrawingMode() => Layout;
    public void SetDrawingMode(string value) => Layout = value;
    public bool GetDrawingTextEnglish() => Repeat;
    public void SetDrawingTextEnglish(bool value) => Repeat = value;
    public bool GetLatinDigitsOnly() => Repeat;
    public bool GetLoopSoundEnabled() => Enabled;
    public void SetLoopSoundEnabled(bool value) => Enabled = value;
    public int GetLoopSoundVolume() => Lightness;
    public void SetLoopSoundVolume(int value) => Lightness = value;
    public string GetAnnotationTool() => Mode;
    public void SetAnnotationTool(string value) => Mode = value;
    public int GetAutoClearSeconds() => FontSize;

    // Tool sizes in the ranges Apply accepts: widths 1..200, blur 2..18, highlight and the
    // overlay's blur (tool GetString5) 2..80, text 8..400
    public int GetBrushSize() => Columns;
    public void SetBrushSize(int value) => Columns = value;
    public int GetPenWidth() => Columns;
    public void SetPenWidth(int value) => Columns = value;
    public int GetLineWidth() => Rows;
    public void SetLineWidth(int value) => Rows = value;
    public int GetArrowWidth() => MinWidth;
    public void SetArrowWidth(int value) => MinWidth = value;
    public int GetShapeWidth() => MinHeight;
    public void SetShapeWidth(int value) => MinHeight = value;
    public int GetRectangleWidth() => MinHeight;
    public void SetRectangleWidth(int value) => MinHeight = value;
    public int GetEllipseWidth() => MinHeight;
    public void SetEllipseWidth(int value) => MinHeight = value;
    public int GetBlurStrength() => Spacing;
    public void SetBlurStrength(int value) => Spacing = value;
    public int GetHighlighterSize() => Margin;
    public void SetHighlighterSize(int value) => Margin = value;
    public int GetTextSize() => Padding;
    public void SetTextSize(int value) => Padding = value;

    /// <summary>
    /// No setting holds the arrow head size; this is the size AnnotationOverlay's own example uses.
    /// </summary>
    public int GetArrowHeadSize() => 3;

    // Video (the primary set of ApplyToGlobals)
    public string GetVideoFolder() => VideoFolder;
    public void SetVideoFolder(string value) => VideoFolder = value;
    public string GetVideoQuality() => PrimaryTone;
    public void SetVideoQuality(string value) => PrimaryTone = value;
    public string GetVideoCodec() => Accent;
    public void SetVideoCodec(string value) => Accent = value;
    public int GetVideoFrameRate() => Quality;
    public void SetVideoFrameRate(int value) => Quality = value;
    public int GetVideoScale() => Volume;
    public void SetVideoScale(int value) => Volume = value;
    public bool GetVideoCaptureCursor() => Sync;
    public void SetVideoCaptureCursor(bool value) => Sync = value;
    public string GetCursorStyle() => Region;
    public void SetCursorStyle(string value) => Region = value;
    // The Video page's timer option and the tray's fallback mode are one value: the hotkey stored
    // under its key (GetString293) toggles the fallback mode and is labelled like the option.
    public bool GetVideoShowTimer() => Notify;
    public void SetVideoShowTimer(bool value) => Notify = value;
    public bool GetFallbackEnabled() => Notify;
    public void SetFallbackEnabled(bool value) => Notify = value;
    public bool GetVideoSystemAudio() => AutoStart;
    public void SetVideoSystemAudio(bool value) => AutoStart = value;
    public string GetVideoSpeakerDevice() => Title;
    public void SetVideoSpeakerDevice(string value) => Title = value;
    public int GetVideoSpeakerVolume() => Zoom;
    public void SetVideoSpeakerVolume(int value) => Zoom = value;
    public bool GetVideoMicAudio() => MuteOnStart;
    public void SetVideoMicAudio(bool value) => MuteOnStart = value;
    public string GetVideoMicDevice() => Caption;
    public void SetVideoMicDevice(string value) => Caption = value;
    public int GetVideoMicVolume() => Scale;
    public void SetVideoMicVolume(int value) => Scale = value;
    public bool GetVideoMixedAudio() => ShowToolbar;
    public void SetVideoMixedAudio(bool value) => ShowToolbar = value;
    public bool GetCameraEnabled() => Invert;
    public void SetCameraEnabled(bool value) => Invert = value;
    public string GetCameraDevice() => Server;
    public void SetCameraDevice(string value) => Server = value;

    // Audio (the alternative set of ApplyToGlobals)
    public string GetAudioFormat() => Theme;
    public void SetAudioFormat(string value) => Theme = value;
    public string GetAudioQuality() => SecondaryTone;
    public void SetAudioQuality(string value) => SecondaryTone = value;
    public bool GetAudioSystemAudio() => ShowPreview;
    public void SetAudioSystemAudio(bool value) => ShowPreview = value;
    public string GetAudioSpeakerDevice() => Prefix;
    public void SetAudioSpeakerDevice(string value) => Prefix = value;
    public int GetAudioSpeakerVolume() => Brightness;
    public void SetAudioSpeakerVolume(int value) => Brightness = value;
    public bool GetAudioMicAudio() => Compact;
    public void SetAudioMicAudio(bool value) => Compact = value;
    public string GetAudioMicDevice() => Suffix;
    public void SetAudioMicDevice(string value) => Suffix = value;
    public int GetAudioMicVolume() => Contrast;
    public void SetAudioMicVolume(int value) => Contrast = value;

    // ScreenRecorder also reads four recording options that no page offers and no key holds: the
    // 30 fps size estimate, the stop prompt's region mode and the after-save action of foreground
    // and background sessions. They read as unset.
    public bool GetHalfFrameRate() => false;
    public string GetStopPromptMode() => null;
    public string GetSavedVideoAction() => null;
    public string GetSavedAudioAction() => null;

    // The editor reads two options that no page offers and no key holds: redacting receipt fields
    // after a load and revealing a saved image. They read as unset.
    public bool GetAutoRedact() => false;
    public bool GetRevealSaved() => false;
}
