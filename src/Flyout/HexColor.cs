using System.Drawing;
using System.Globalization;
using Resources;

namespace App.Flyout;

internal static class HexColor
{
    public static string ToHexString(Color color)
    {
        return LazyStringTable.Ep() + color.R.ToString(LazyStringTable.fG()) + color.G.ToString(LazyStringTable.fG()) + color.B.ToString(LazyStringTable.fG());
    }

    public static bool TryParseHex(string value, out Color color)
    {
        color = Color.Empty;
        string hex = (value ?? LazyStringTable.GetString0()).Trim().TrimStart('#');
        if (hex.Length == 3)
        {
            hex = new string(new char[]
            {
                hex[0],
                hex[0],
                hex[1],
                hex[1],
                hex[2],
                hex[2]
            });
        }
        if (hex.Length != 6)
        {
            return false;
        }
        int rgb;
        if (!int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rgb))
        {
            return false;
        }
        color = Color.FromArgb(255, rgb >> 16 & byte.MaxValue, rgb >> 8 & byte.MaxValue, rgb & byte.MaxValue);
        return true;
    }
}
