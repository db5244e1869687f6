using System.Drawing;

namespace App.Settings;

/// <summary>
/// A named custom theme: the surface, text and accent colours ThemeManager applies, and the
/// button style ButtonPainter paints with (kind, selected style, glyph backing, sizes). The
/// built-in light and dark palettes are not themes; ThemeManager.CustomTheme is null for them.
/// </summary>
internal sealed class ThemePalette
{
    // The named themes known to the program. None ships in the sources, so every name falls back
    // to the built-in palette.
    private static readonly List<ThemePalette> themes = new();

    public string Key { get; set; }
    public string Kind { get; set; }
    public string Logo { get; set; }
    public string Extra { get; set; }
    public string Glyph { get; set; }
    public Color Accent { get; set; }
    public Color Background { get; set; }
    public Color Surface { get; set; }
    public Color Border { get; set; }
    public Color Text { get; set; }
    public Color TextMuted { get; set; }
    public Color Highlight { get; set; }
    public Color Hover { get; set; }
    public Color Focus { get; set; }
    public Color Outline { get; set; }
    public Color GradientFrom { get; set; }
    public Color GradientTo { get; set; }
    public bool IsDerived { get; set; }
    public bool IsCompact { get; set; }
    public bool IsHidden { get; set; }
    public bool IsLight { get; set; }
    public bool CompactMode { get; set; }
    public bool IconsOnly { get; set; }
    public int Radius { get; set; }
    public int Size { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    public int ButtonSize { get; set; }
    public float Contrast { get; set; }
    public float Opacity { get; set; }
    public float Scale { get; set; }

    /// <summary>
    /// The theme of that name, after alias resolution and ignoring case; null when none is known.
    /// </summary>
    public static ThemePalette FindTheme(string name)
    {
        name = ResolveAlias(name);
        return themes.Find(theme => string.Equals(theme.Key, name, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// The current name of a theme stored under an older one; names are kept as stored, trimmed.
    /// </summary>
    public static string ResolveAlias(string name) => name?.Trim();

    /// <summary>
    /// The accent of an action or tool under a custom theme: the colour the program gives that
    /// key everywhere.
    /// </summary>
    public static Color GetAccentColor(string key) => ColorPalette.ColorForName(key);

    /// <summary>
    /// The palette for the light or dark mode; a theme holds one set of colours for both.
    /// </summary>
    public ThemePalette GetVariant(bool dark) => this;

    public string DisplayName() => Key;
}
