using App.Flyout;
using Resources;

namespace App.Settings;

/// <summary>
/// The licence file, the licence facts the About page shows, and the gate. The start and every
/// screenshot save make the same decision: access while the trial runs or a licence holds for
/// this machine. Activation, signatures and the server checks are LicenseManager2's.
/// </summary>
internal static class LicenseManager
{
    // The activation code file, the one IntegrityScheduler.VerifyLicenseFile reads.
    private static string LicensePath() => Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.nV());

    /// <summary>
    /// The stored licence, or null. transient is true when the file is there but could not be
    /// read now (locked, no access), false when there is none.
    /// </summary>
    public static string ReadLicenseFile(out bool transient)
    {
        transient = false;
        try
        {
            return File.Exists(LicensePath()) ? File.ReadAllText(LicensePath()) : null;
        }
        catch (IOException) { transient = true; }
        catch (UnauthorizedAccessException) { transient = true; }
        return null;
    }

    public static void WriteLicenseFile(string license) => StoragePaths.WriteFileAtomically(LicensePath(), license, false);

    /// <summary>
    /// The edition that the logo menu's About box shows beside the version.
    /// </summary>
    public static string GetProductName() => LocalizationHelper.SelectByDirection(LazyStringTable.GetString157(), LazyStringTable.GetString158());

    public static bool IsLicensed() => LicenseManager2.IsLicensed;

    public static string GetHardwareId() => LicenseManager2.GetDeviceFingerprint();

    /// <summary>
    /// The stored licence when it holds for this machine, otherwise null (the About page then
    /// offers activation).
    /// </summary>
    public static string GetOverrideKey() => LicenseManager2.IsLicensed ? ReadLicenseFile(out _) : null;

    /// <summary>
    /// The gate's decision: true while the trial runs or a licence holds for this machine. A trial
    /// that the background check found ended since the start counts as ended.
    /// </summary>
    internal static bool HasAccess()
    {
        TrialGuard.EnsureLicenseChecked();
        bool blocked = TrialGuard.IsBlocked() || TrialGuard.FinalStatus == LazyStringTable.xA();
        return !blocked || LicenseManager2.IsLicensed;
    }

    /// <summary>
    /// The gate that the start runs before it creates the tray. Without access it shows the
    /// activation dialog; when that ends without a licence, RequireLicense shows the program's
    /// message and exits. Then the background checks start.
    /// </summary>
    public static void RequireAccess()
    {
        if (!HasAccess() && !LicenseManager2.PromptActivation())
        {
            LicenseManager2.RequireLicense();
        }
        TrialGuard.StartBackgroundChecks();
        LicenseManager2.StartBackgroundChecks();
    }

    /// <summary>
    /// Runs before each screenshot save. Without access the exit is recorded; the tray's guard
    /// poll shows the message and exits once no capture is running.
    /// </summary>
    public static void CheckLicenseAtStartup()
    {
        if (!HasAccess())
        {
            AntiTamperGuard.SetPendingExit(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1451(), LazyStringTable.GetString1452()), 5);
        }
    }
}
