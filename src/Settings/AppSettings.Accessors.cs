using System.Drawing;

namespace App.Settings;

/// <summary>
/// The names the windows, the tray, the recorder and the sounds read and write the settings by,
/// each over the property that holds the value.
/// </summary>
internal sealed partial class AppSettings
{
    public void ResetToDefaults() => Reset();

    public Dictionary<string, string> GetHotkeys() => Hotkeys;

    public Dictionary<string, int> GetToolSizes() => ToolSizes;

    public List<int> RecentColors() => Colors;

    public IEnumerable<int> GetRecentColors() => Colors;

    public Color GetAnnotationColor() => ReadAccentColorFile();

    public void SetDefaultColor(Color value) => WriteAccentColor(value);

    public string GetLaunchWarning() => LastError;

    // General
    public string GetLanguage() => Language;
    public void SetLanguage(string value) => Language = value;
    public bool GetLaunchAtStartup() => LaunchAtStartup;
    public void SetLaunchAtStartup(bool value) => LaunchAtStartup = value;
    public bool GetRunAtStartup() => LaunchAtStartup;
    public bool GetWelcomeShown() => WelcomeShown;
    public void SetWelcomeShown(bool value) => WelcomeShown = value;
    public bool GetExcludeFromCapture() => ExcludeFromCapture;
    public void SetExcludeFromCapture(bool value) => ExcludeFromCapture = value;

    // Appearance: the mode (tile caption), theme, surface, scale and header colour ApplyPalette takes
    public string GetTileCaption() => TileCaption;
    public void SetTileCaption(string value) => TileCaption = value;
    public string GetThemeName() => ThemeName;
    public void SetThemeName(string value) => ThemeName = value;
    public string GetSurfaceColor() => SurfaceColor;
    public void SetSurfaceColor(string value) => SurfaceColor = value;
    public int GetThemeMode() => ThemeMode;
    public void SetThemeMode(int value) => ThemeMode = value;
    public string GetAccentColor() => AccentColor;
    public void SetAccentColor(string value) => AccentColor = value;

    // Screenshot
    public string GetScreenshotFolder() => PictureFolder;
    public void SetScreenshotFolder(string value) => PictureFolder = value;
    public bool GetScreenshotToClipboard() => ScreenshotToClipboard;
    public void SetScreenshotToClipboard(bool value) => ScreenshotToClipboard = value;
    public bool GetPrimarySoundEnabled() => PrimarySoundEnabled;
    public void SetPrimarySoundEnabled(bool value) => PrimarySoundEnabled = value;
    public int GetPrimarySoundVolume() => PrimarySoundVolume;
    public void SetPrimarySoundVolume(int value) => PrimarySoundVolume = value;
    public bool GetSecondarySoundEnabled() => SecondarySoundEnabled;
    public void SetSecondarySoundEnabled(bool value) => SecondarySoundEnabled = value;
    public int GetSecondarySoundVolume() => SecondarySoundVolume;
    public void SetSecondarySoundVolume(int value) => SecondarySoundVolume = value;

    // Drawing
    public string GetDrawingMode() => DrawingMode;
    public void SetDrawingMode(string value) => DrawingMode = value;
    public bool GetDrawingTextEnglish() => DrawingTextEnglish;
    public void SetDrawingTextEnglish(bool value) => DrawingTextEnglish = value;
    public bool GetLatinDigitsOnly() => DrawingTextEnglish;
    public bool GetLoopSoundEnabled() => LoopSoundEnabled;
    public void SetLoopSoundEnabled(bool value) => LoopSoundEnabled = value;
    public int GetLoopSoundVolume() => LoopSoundVolume;
    public void SetLoopSoundVolume(int value) => LoopSoundVolume = value;
    public string GetAnnotationTool() => AnnotationTool;
    public void SetAnnotationTool(string value) => AnnotationTool = value;
    public int GetAutoClearSeconds() => AutoClearSeconds;

    // Tool sizes in the ranges Apply accepts: widths 1..200, blur 2..18, highlight and the
    // overlay's blur (tool GetString5) 2..80, text 8..400
    public int GetBrushSize() => PenWidth;
    public void SetBrushSize(int value) => PenWidth = value;
    public int GetPenWidth() => PenWidth;
    public void SetPenWidth(int value) => PenWidth = value;
    public int GetLineWidth() => LineWidth;
    public void SetLineWidth(int value) => LineWidth = value;
    public int GetArrowWidth() => ArrowWidth;
    public void SetArrowWidth(int value) => ArrowWidth = value;
    public int GetShapeWidth() => ShapeWidth;
    public void SetShapeWidth(int value) => ShapeWidth = value;
    public int GetRectangleWidth() => ShapeWidth;
    public void SetRectangleWidth(int value) => ShapeWidth = value;
    public int GetEllipseWidth() => ShapeWidth;
    public void SetEllipseWidth(int value) => ShapeWidth = value;
    public int GetBlurStrength() => BlurStrength;
    public void SetBlurStrength(int value) => BlurStrength = value;
    public int GetHighlighterSize() => HighlighterSize;
    public void SetHighlighterSize(int value) => HighlighterSize = value;
    public int GetTextSize() => TextSize;
    public void SetTextSize(int value) => TextSize = value;

    /// <summary>
    /// No setting holds the arrow head size; this is the size AnnotationOverlay's own example uses.
    /// </summary>
    public int GetArrowHeadSize() => 3;

    // Video (the primary set of ApplyToGlobals)
    public string GetVideoFolder() => VideoFolder;
    public void SetVideoFolder(string value) => VideoFolder = value;
    public string GetVideoQuality() => VideoQuality;
    public void SetVideoQuality(string value) => VideoQuality = value;
    public string GetVideoCodec() => VideoCodec;
    public void SetVideoCodec(string value) => VideoCodec = value;
    public int GetVideoFrameRate() => Quality;
    public void SetVideoFrameRate(int value) => Quality = value;
    public int GetVideoScale() => VideoScale;
    public void SetVideoScale(int value) => VideoScale = value;
    public bool GetVideoCaptureCursor() => VideoCaptureCursor;
    public void SetVideoCaptureCursor(bool value) => VideoCaptureCursor = value;
    public string GetCursorStyle() => CursorStyle;
    public void SetCursorStyle(string value) => CursorStyle = value;
    // The Video page's timer option and the tray's fallback mode are one value: the hotkey stored
    // under its key (GetString293) toggles the fallback mode and is labelled like the option.
    public bool GetVideoShowTimer() => FallbackEnabled;
    public void SetVideoShowTimer(bool value) => FallbackEnabled = value;
    public bool GetFallbackEnabled() => FallbackEnabled;
    public void SetFallbackEnabled(bool value) => FallbackEnabled = value;
    public bool GetVideoSystemAudio() => VideoSystemAudio;
    public void SetVideoSystemAudio(bool value) => VideoSystemAudio = value;
    public string GetVideoSpeakerDevice() => VideoSpeakerDevice;
    public void SetVideoSpeakerDevice(string value) => VideoSpeakerDevice = value;
    public int GetVideoSpeakerVolume() => VideoSpeakerVolume;
    public void SetVideoSpeakerVolume(int value) => VideoSpeakerVolume = value;
    public bool GetVideoMicAudio() => VideoMicAudio;
    public void SetVideoMicAudio(bool value) => VideoMicAudio = value;
    public string GetVideoMicDevice() => VideoMicDevice;
    public void SetVideoMicDevice(string value) => VideoMicDevice = value;
    public int GetVideoMicVolume() => VideoMicVolume;
    public void SetVideoMicVolume(int value) => VideoMicVolume = value;
    public bool GetVideoMixedAudio() => VideoMixedAudio;
    public void SetVideoMixedAudio(bool value) => VideoMixedAudio = value;
    public bool GetCameraEnabled() => CameraEnabled;
    public void SetCameraEnabled(bool value) => CameraEnabled = value;
    public string GetCameraDevice() => CameraDevice;
    public void SetCameraDevice(string value) => CameraDevice = value;

    // Audio (the alternative set of ApplyToGlobals)
    public string GetAudioFormat() => AudioFormat;
    public void SetAudioFormat(string value) => AudioFormat = value;
    public string GetAudioQuality() => AudioQuality;
    public void SetAudioQuality(string value) => AudioQuality = value;
    public bool GetAudioSystemAudio() => AudioSystemAudio;
    public void SetAudioSystemAudio(bool value) => AudioSystemAudio = value;
    public string GetAudioSpeakerDevice() => AudioSpeakerDevice;
    public void SetAudioSpeakerDevice(string value) => AudioSpeakerDevice = value;
    public int GetAudioSpeakerVolume() => AudioSpeakerVolume;
    public void SetAudioSpeakerVolume(int value) => AudioSpeakerVolume = value;
    public bool GetAudioMicAudio() => AudioMicAudio;
    public void SetAudioMicAudio(bool value) => AudioMicAudio = value;
    public string GetAudioMicDevice() => AudioMicDevice;
    public void SetAudioMicDevice(string value) => AudioMicDevice = value;
    public int GetAudioMicVolume() => AudioMicVolume;
    public void SetAudioMicVolume(int value) => AudioMicVolume = value;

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
