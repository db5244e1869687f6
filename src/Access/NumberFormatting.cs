/*
 * Converts fixed strings and integers into text whose form depends on the layout direction
 * reported by LocalizationHelper. Text lookup compares its input with a fixed list of table
 * strings and, on a match, lets SelectByDirection pick between two other table strings. Integers
 * are written in invariant culture, and their digits become Arabic-Indic digits when IsRightToLeft
 * is true and the shared InvariantDigitsOnly flag is off.
 */
using System.Collections.Concurrent;
using System.Text.Json;
using System.Windows.Forms;
using WinAp = App.Access.NumberFormatting;
using System.Net.Http;
using System.Globalization;
using App.Flyout;
using Resources;

namespace App.Access
{
    internal static class NumberFormatting
    {
        /// <summary>
        /// Process-wide mutable switch read by FormatNumber; when true, numbers always keep ASCII
        /// digits whatever the direction.
        /// </summary>
        public static bool InvariantDigitsOnly = false;

        /// <summary>
        /// Checks the input against each table string in turn, and the first match wins; some pairs
        /// pass the input string itself as one of the two choices.
        /// </summary>
        public static string ResolveLocalizedText(string f)
        {
            // A null input is returned as null, so callers get no exception here.
            if (f == null) return f;
            if (f == LazyStringTable.GetString1770()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1975(), LazyStringTable.GetString1976());
            if (f == LazyStringTable.GetString1652()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1959(), LazyStringTable.GetString4());
            if (f == LazyStringTable.GetString5()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1969(), LazyStringTable.GetString5());
            if (f == LazyStringTable.GetString1()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1647(), LazyStringTable.GetString1());
            if (f == LazyStringTable.GetString895()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1966(), LazyStringTable.GetString1967());
            if (f == LazyStringTable.GetString8()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1965(), LazyStringTable.GetString8());
            if (f == LazyStringTable.GetString495()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1968(), LazyStringTable.GetString495());
            if (f == LazyStringTable.GetString491()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1960(), LazyStringTable.GetString491());
            if (f == LazyStringTable.GetString493()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1961(), LazyStringTable.GetString9());
            if (f == LazyStringTable.GetString1643()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1977(), LazyStringTable.GetString1652());
            if (f == LazyStringTable.GetString13()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1962(), LazyStringTable.GetString13());
            if (f == LazyStringTable.GetString894()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1964(), LazyStringTable.GetString894());
            if (f == LazyStringTable.GetString1730()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1970(), LazyStringTable.GetString1730());
            if (f == LazyStringTable.GetString1958()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1971(), LazyStringTable.GetString1972());
            if (f == LazyStringTable.GetString198()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1978(), LazyStringTable.GetString198());
            if (f == LazyStringTable.GetString489()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1963(), LazyStringTable.GetString19());
            if (f == LazyStringTable.GetString1660()) return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1973(), LazyStringTable.GetString1974());
            // Any string not in the list comes back unchanged.
            return f;
        }

        /// <summary>
        /// Only this method honours InvariantDigitsOnly; callers of ToLocalizedDigits directly
        /// bypass the flag.
        /// </summary>
        public static string FormatNumber(int f) { if (!NumberFormatting.InvariantDigitsOnly) return ToLocalizedDigits(f); return f.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        /// <summary>
        /// Formats with invariant culture, then, in right-to-left mode, shifts each '0'..'9' to
        /// U+0660 plus its value; other characters stay, so -42 becomes '-' followed by U+0664 and
        /// U+0662.
        /// </summary>
        public static string ToLocalizedDigits(int f) { string g = f.ToString(System.Globalization.CultureInfo.InvariantCulture); if (!LocalizationHelper.IsRightToLeft()) return g; char[] h = g.ToCharArray(); for (int i = 0; i < h.Length; i++) { if (h[i] >= '0' && h[i] <= '9') { h[i] = (char)(0x0660 + (h[i] - '0')); } } return new string(h); }
    }
}
