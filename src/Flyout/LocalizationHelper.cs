namespace App.Flyout;

/// <summary>
/// Holds the interface direction: right to left for the Arabic interface, left to right
/// otherwise. Every text pair is chosen through SelectByDirection.
/// </summary>
public static class LocalizationHelper
{
    private static volatile bool rightToLeft;

    public static bool IsRightToLeft()
    {
        return rightToLeft;
    }

    public static void SetRightToLeft(bool value)
    {
        rightToLeft = value;
    }

    /// <summary>
    /// Returns the first text while the right-to-left interface is on, else the second.
    /// </summary>
    public static string SelectByDirection(string rtl, string ltr)
    {
        return rightToLeft ? rtl : ltr;
    }

    /// <summary>
    /// Gives a label or message in the interface language, as NumberFormatting does for labels.
    /// </summary>
    public static string Translate(string text)
    {
        return App.Access.NumberFormatting.ResolveLocalizedText(text);
    }
}
