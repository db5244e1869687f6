using System.Drawing;

namespace App.Settings;

// The colours of the capture and recording actions, as the editor's toolbar paints them: full
// screen blue, area teal, window amber, scrolling violet, recording red, audio green, the panel sky.
internal static class ActionColors
{
    public static Color Color1 => ColorPalette.DefaultBlue;
    public static Color Color2 => ColorPalette.Teal;
    public static Color Color3 => ColorPalette.Amber;
    public static Color Color4 => ColorPalette.Violet;
    public static Color Color5 => ColorPalette.Red;
    public static Color Color6 => ColorPalette.Green;
    public static Color Color7 => ColorPalette.Sky;
}

// The flyout's capture tiles: full screen, area, window, scrolling.
internal static class TileColors
{
    public static Color Tile1 => ColorPalette.DefaultBlue;
    public static Color Tile2 => ColorPalette.Teal;
    public static Color Tile3 => ColorPalette.Amber;
    public static Color Tile4 => ColorPalette.Violet;
}

// The accents of the settings pages: video, audio, the other hotkeys, and notices.
internal static class CategoryColors
{
    public static Color Primary => ColorPalette.Red;
    public static Color Secondary => ColorPalette.Green;
    public static Color Tertiary => ColorPalette.Sky;
    public static Color Warning => ColorPalette.Amber;

    public static Color Get(string key) => ColorPalette.ColorForName(key);
}
