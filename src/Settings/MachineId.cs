using System.Security.Cryptography;
using System.Text;

namespace App.Settings;

/// <summary>
/// This machine's identity for the licence and the trial: the first ten bytes of the SHA-256 of
/// the host's machine id (systemd's file, or D-Bus's copy), or of the computer's name where the
/// host has neither.
/// </summary>
internal static class MachineId
{
    private static readonly string[] IdFiles = { "/etc/machine-id", "/var/lib/dbus/machine-id" };

    private static readonly Lazy<(byte[] Id, string Source)> identity = new(Read);

    /// <summary>
    /// Where the id came from: the file read, or the computer's name.
    /// </summary>
    public static string MachineIdSource => identity.Value.Source;

    public static byte[] GetMachineId() => identity.Value.Id;

    private static (byte[] Id, string Source) Read()
    {
        foreach (string path in IdFiles)
        {
            try
            {
                string text = File.ReadAllText(path).Trim();
                if (text.Length > 0)
                {
                    return (Hash(text), path);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }
        return (Hash(Environment.MachineName), nameof(Environment.MachineName));
    }

    private static byte[] Hash(string text) => SHA256.HashData(Encoding.UTF8.GetBytes(text)).Take(10).ToArray();
}
