using System.Text;
using Resources;

namespace App.Settings;

/// <summary>
/// Text forms of keys. A licence is an activation code as IntegrityScheduler.VerifyActivationCode
/// reads it: 78 bytes at five bits a character, holding version 1, the 10-byte machine id, the
/// 3-byte issue day and the signature over those 14 bytes. A machine id is shown and sent as hex.
/// </summary>
internal static class LicenseKey
{
    /// <summary>
    /// Marks the signature that signing embeds in the program file: these 16 bytes, then the
    /// 64-byte signature.
    /// </summary>
    public static readonly byte[] FileMagic = { 0xD1, 0x95, 0x27, 0xC5, 0x17, 0x90, 0xE5, 0x99, 0x9F, 0x6B, 0x9E, 0x89, 0x23, 0x67, 0x2B, 0x41 };

    private static readonly DateTime IssueDayZero = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Upper-case hex in groups of four, for example 1A2B-3C4D-5E. NormalizeKey drops the dashes.
    /// </summary>
    public static string FormatKey(byte[] bytes)
    {
        string hex = Convert.ToHexString(bytes);
        var text = new StringBuilder();
        for (int i = 0; i < hex.Length; i += 4)
        {
            if (i > 0)
            {
                text.Append('-');
            }
            text.Append(hex, i, Math.Min(4, hex.Length - i));
        }
        return text.ToString();
    }

    /// <summary>
    /// The key as it is compared and hashed: upper case, letters and digits only, so dashes and
    /// spaces typed or pasted with it do not count.
    /// </summary>
    public static string NormalizeKey(string key) =>
        new string((key ?? LazyStringTable.GetString0()).ToUpperInvariant().Where(char.IsLetterOrDigit).ToArray());

    public static bool VerifyLicense(string license, byte[] machineId, byte[] publicKey) =>
        IntegrityScheduler.VerifyActivationCode(license, machineId, new[] { publicKey });

    /// <summary>
    /// The day the licence was issued: bits 88 to 111 of its code, days since 1970-01-01 UTC,
    /// most significant first. Null when the text is no version-1 code.
    /// </summary>
    public static DateTime? GetIssueDate(string license)
    {
        string alphabet = LazyStringTable.op();
        string text = NormalizeKey(license);
        if (text.Length * 5 / 8 != 78 || text.Any(c => alphabet.IndexOf(c) < 0) || ReadBits(text, alphabet, 0, 8) != 1)
        {
            return null;
        }
        return IssueDayZero.AddDays(ReadBits(text, alphabet, 88, 24));
    }

    private static int ReadBits(string text, string alphabet, int start, int count)
    {
        int value = 0;
        for (int bit = start; bit < start + count; bit++)
        {
            value = (value << 1) | ((alphabet.IndexOf(text[bit / 5]) >> (4 - bit % 5)) & 1);
        }
        return value;
    }
}
