/*
 * Verifies the stored license file against a signature tied to this machine and, when that fails,
 * either shows an activation dialog or hands a message to AntiTamperGuard.ShowAndExit. A
 * background thread periodically posts a hashed form of the key to a relay, checks the
 * ECDSA-signed reply against a nonce and this device, and stores it as either a check record that
 * keeps access or a proof record of refused access. Both records share the two-line
 * payload/signature format of WriteCached and ReadCached. The proof record feeds
 * BuildLicenseInfoText, which supplies the explanation shown by PromptActivation and
 * RequireLicense. _grantedThisProcess lets a transient file-read failure pass once a verification
 * has succeeded in this process.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Windows.Forms;
using App.Flyout;
using Resources;

namespace App.Settings;

internal static class LicenseManager2
{
    private const string PublicKeyPart1 = "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEQTS3dubcPmcNoJST";
    private const string PublicKeyPart2 = "dnziJ6I/uJnGMoxMEFJyIM+RoMtRWrvIdXwj7ckJLSfcg0VWmCilV1uCyaFnABx2B+T4Dg==";
    private const string ActivateUrl = "https://api.evritra.example/gumroad/activate";
    private const string CheckUrl = "https://api.evritra.example/gumroad/check";
    /// <summary>
    /// A cached check record older than this many days triggers a new relay request.
    /// </summary>
    private const int RecheckDays = 3;
    /// <summary>
    /// Reminders start only once the latest confirmation is more than this many days old.
    /// </summary>
    private const int ReminderAfterDays = 60;
    /// <summary>
    /// Minimum number of days between two reminders, enforced by ShouldRemind.
    /// </summary>
    private const int ReminderIntervalDays = 5;

    /// <summary>
    /// Set to true by any successful TryActivate and never cleared. RequireLicense reads it, and
    /// volatile makes a write on one thread visible to reads on another.
    /// </summary>
    private static volatile bool _grantedThisProcess;

    /// <summary>
    /// Decoded afresh on every call. ParseLicense imports these bytes as SubjectPublicKeyInfo, so
    /// they must be in that form.
    /// </summary>
    public static byte[] GetPublicKey() => Convert.FromBase64String(LazyStringTable.GetString1460());

    private static string ReadStoredLicense()
    {
        // The transient flag is discarded here; only RequireLicense acts on it.
        return LicenseManager.ReadLicenseFile(out _);
    }

    /// <summary>
    /// The null check keeps LicenseKey.VerifyLicense from ever receiving a null license, so a
    /// missing file simply fails verification.
    /// </summary>
    internal static bool VerifySignature(string license, byte[] machineId) =>
        license != null && LicenseKey.VerifyLicense(license, machineId, GetPublicKey());

    /// <summary>
    /// Same result as VerifySignature, but a pass also latches _grantedThisProcess. Reading
    /// IsLicensed therefore has this side effect too.
    /// </summary>
    private static bool TryActivate(string license)
    {
        bool result = VerifySignature(license, MachineId.GetMachineId());
        if (result)
        {
            _grantedThisProcess = true;
        }
        return result;
    }

    /// <summary>
    /// Nothing is cached: each read re-reads the license file and re-verifies it.
    /// </summary>
    public static bool IsLicensed => TryActivate(ReadStoredLicense());

    /// <summary>
    /// The readable fingerprint shown to the user. DeviceKey uses the normalized form of the same
    /// value.
    /// </summary>
    public static string GetDeviceFingerprint() => LicenseKey.FormatKey(MachineId.GetMachineId());

    private static void Write(string license)
    {
        LicenseManager.WriteLicenseFile(license);
    }

    /// <summary>
    /// Returns true without any UI when the stored license already verifies. Otherwise it shows the
    /// modal dialog, which closes with OK only after ActivateLicenseKey succeeds. The dialog's
    /// status line is seeded with the proof explanation when one applies.
    /// </summary>
    public static bool PromptActivation()
    {
        string license = ReadStoredLicense();
        if (TryActivate(license))
        {
            Logger.LogInfo(LazyStringTable.GetString1461() + MachineId.MachineIdSource + LazyStringTable.GetString105());
            return true;
        }
        using (var dialog = new ActivationForm(license != null ? BuildLicenseInfoText(license) : null))
        {
            return dialog.ShowDialog() == DialogResult.OK;
        }
    }

    public static void RequireLicense()
    {
        // The transient flag separates a read that failed temporarily from a file that is truly
        // absent.
        string license = LicenseManager.ReadLicenseFile(out bool transient);
        if (license != null && TryActivate(license))
        {
            return;
        }
        // Only a missing license, read transiently, after an earlier success in this process is
        // logged and allowed through. An invalid license always falls through to exit.
        if (license == null && transient && _grantedThisProcess)
        {
            Logger.LogError(LazyStringTable.GetString1449());
            return;
        }
        // A non-null message means an applicable proof record exists, and the log line differs
        // between that case and the no-proof case.
        string message = license != null ? BuildLicenseInfoText(license) : null;
        Logger.LogError(message != null ? LazyStringTable.GetString1463() : LazyStringTable.GetString1462());
        if (message == null)
        {
            // Without a proof explanation, a generic localized message is shown instead.
            message = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1451(), LazyStringTable.GetString1452());
        }
        AntiTamperGuard.ShowAndExit(message, 5);
    }

    /// <summary>
    /// The check cache, the proof record and the reminder timestamp all live under
    /// StoragePaths.BaseDirectory.
    /// </summary>
    private static string CheckCachePath() => Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.GetString1464());

    private static string ProofPath() => Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.GetString1465());

    private static string ReminderPath() => Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.GetString1466());

    /// <summary>
    /// Builds the exact text the relay's signature must cover: two fixed header values, then five
    /// request and response values. ParseLicense splits on '|' and needs exactly seven parts, so a
    /// value that adds extra separators makes the payload unparsable.
    /// </summary>
    internal static string BuildLicensePayload(string productId, string status, string reason, string issued, string nonce)
    {
        return string.Join(LazyStringTable.GetString1467(),
            new[] { LazyStringTable.GetString1468(), LazyStringTable.GetString1469(), productId, status, reason, issued, nonce });
    }

    /// <summary>
    /// Returns null on every failure instead of throwing: empty input, wrong part count, wrong
    /// header, a bad key or base64 (caught below), a failed signature or an unparsable date. Fields
    /// map as parts[2] to ProductId, the status parts[3] to LicenseId, the reason parts[4] to
    /// Email, parts[5] to IssuedAt and the nonce parts[6] to Tier.
    /// </summary>
    internal static LicenseInfo ParseLicense(string payload, string signature, byte[] publicKey)
    {
        try
        {
            if (string.IsNullOrEmpty(payload) || string.IsNullOrEmpty(signature))
            {
                return null;
            }
            string[] parts = payload.Split('|');
            if (parts.Length != 7 || parts[0] != LazyStringTable.GetString1468() || parts[1] != LazyStringTable.GetString1469())
            {
                return null;
            }
            using ECDsa ecdsa = ECDsa.Create();
            {
                ecdsa.ImportSubjectPublicKeyInfo(publicKey, out _);
                // The signature is a fixed-width r‖s pair over the UTF-8 payload with SHA-256.
                // RoundtripKind keeps a 'Z' or offset so ToUniversalTime converts correctly; a
                // date with no zone is treated as local time.
                if (!ecdsa.VerifyData(Encoding.UTF8.GetBytes(payload), Convert.FromBase64String(signature), HashAlgorithmName.SHA256, DSASignatureFormat.IeeeP1363FixedFieldConcatenation) ||
                    !DateTime.TryParse(parts[5], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime issued))
                {
                    return null;
                }
                return new LicenseInfo(parts[2], parts[3], parts[4], issued.ToUniversalTime(), parts[6], payload, signature);
            }
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Line one is the payload and line two the signature; both are trimmed and extra lines are
    /// ignored. A missing file, a short file, a read error or a failed verification all give null,
    /// so an altered file reads as absent.
    /// </summary>
    private static LicenseInfo ReadCached(string path, byte[] publicKey)
    {
        try
        {
            if (!File.Exists(path))
            {
                return null;
            }
            string[] lines = File.ReadAllLines(path);
            return lines.Length >= 2 ? ParseLicense(lines[0].Trim(), lines[1].Trim(), publicKey) : null;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Writes a temporary sibling first, then moves it over the target with overwrite, instead of
    /// writing the target in place. Exceptions reach the caller; ApplyServerResponse logs them.
    /// </summary>
    private static void WriteCached(string path, LicenseInfo info)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        string temp = path + LazyStringTable.GetString208();
        File.WriteAllText(temp, info.Payload + Environment.NewLine + info.Signature);
        File.Move(temp, path, true);
    }

    /// <summary>
    /// The normalized fingerprint is sent to the relay as the product id and compared with cached
    /// ProductId values. Both comparisons depend on this one normalization.
    /// </summary>
    private static string DeviceKey(byte[] machineId)
    {
        return LicenseKey.NormalizeKey(LicenseKey.FormatKey(machineId));
    }

    /// <summary>
    /// Returns the proof record only if it verifies, carries the status that ApplyServerResponse
    /// stores in the proof file, names this device, and is dated no earlier than the license's own
    /// issue date. Dates are compared by calendar day. Example: license issued on day 1 and proof
    /// on day 10 applies; a license reissued on day 12 gives null.
    /// </summary>
    internal static LicenseInfo LoadValidLicense(string license, byte[] machineId, string path = null, byte[] publicKey = null)
    {
        if (license == null || machineId == null)
        {
            return null;
        }
        LicenseInfo info = ReadCached(path ?? ProofPath(), publicKey ?? GetPublicKey());
        if (info == null || info.LicenseId != LazyStringTable.GetString1470() || info.ProductId != DeviceKey(machineId))
        {
            return null;
        }
        DateTime? issued = LicenseKey.GetIssueDate(license);
        return issued != null && issued.Value.Date <= info.IssuedAt.Date ? info : null;
    }

    /// <summary>
    /// True exactly when LoadValidLicense finds an applicable proof record.
    /// </summary>
    internal static bool IsValidLicense(string license, byte[] machineId)
    {
        return LoadValidLicense(license, machineId) != null;
    }

    /// <summary>
    /// Two known reason codes get their own text and anything else gets a generic text. Each case
    /// picks one of two localized variants.
    /// </summary>
    private static string DescribeReason(string reason)
    {
        string text;
        if (reason == LazyStringTable.GetString1471())
        {
            text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1473(), LazyStringTable.GetString1474());
        }
        else if (reason == LazyStringTable.GetString1472())
        {
            text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1475(), LazyStringTable.GetString1476());
        }
        else
        {
            text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString1477(), LazyStringTable.GetString1478());
        }
        return text;
    }

    /// <summary>
    /// Receives info.Email, which holds the relay's reason. The result is the reason text, a blank
    /// line, then the device fingerprint, or null when no proof applies; callers treat null as
    /// having no explanation.
    /// </summary>
    internal static string BuildLicenseInfoText(string license)
    {
        LicenseInfo info = LoadValidLicense(license, MachineId.GetMachineId());
        return info == null
            ? null
            : LocalizationHelper.SelectByDirection(LazyStringTable.GetString1479(), LazyStringTable.GetString1480()) + DescribeReason(info.Email) + Environment.NewLine + Environment.NewLine +
              LocalizationHelper.SelectByDirection(LazyStringTable.GetString1481(), LazyStringTable.GetString1482()) + GetDeviceFingerprint();
    }

    /// <summary>
    /// Each call starts another thread. The first check runs after a random 120–600 seconds
    /// (GetInt32's upper bound is exclusive), then every six hours. Exceptions are logged and the
    /// loop continues, and IsBackground keeps this thread from holding the process open.
    /// </summary>
    public static void StartBackgroundChecks()
    {
        new Thread(() =>
        {
            Thread.Sleep(RandomNumberGenerator.GetInt32(120, 601) * 1000);
            while (true)
            {
                try
                {
                    RunCheck();
                }
                catch (Exception ex)
                {
                    Logger.LogError(LazyStringTable.GetString2440() + ex.Message);
                }
                Thread.Sleep(TimeSpan.FromHours(6));
            }
        }) { IsBackground = true, Priority = ThreadPriority.BelowNormal, Name = LazyStringTable.GetString1483() }.Start();
    }

    private static void RunCheck()
    {
        string license = LicenseManager.ReadLicenseFile(out _);
        byte[] machineId = MachineId.GetMachineId();
        // Without a license that verifies locally there is nothing to confirm, so no request is
        // made.
        if (license == null || !VerifySignature(license, machineId))
        {
            return;
        }
        LicenseInfo cached = ReadCached(CheckCachePath(), GetPublicKey());
        if (cached != null && cached.ProductId != DeviceKey(machineId))
        { // bound to a different Gumroad product
            cached = null;
        }
        DateTime now = DateTime.UtcNow;
        // Example: a check record issued four days ago triggers a request, while one from two days
        // ago does not. A record dated more than a day ahead of the clock also triggers one.
        if ((cached == null || now - cached.IssuedAt > TimeSpan.FromDays(RecheckDays) || cached.IssuedAt > now.AddDays(1)) && // recheck line, backward clock beyond skew
            // Skip only when NO network adapter is up; otherwise attempt and let the POST
            // time out quickly (no probing).
            NetworkInterface.GetIsNetworkAvailable())
        {
            // Requests are capped at 10 seconds so a dead connection does not stall the loop long.
            LicenseInfo fresh = SendLicenseRequest(LazyStringTable.GetString1484(), DeviceKey(machineId), license, GetPublicKey(), TimeSpan.FromSeconds(10));
            if (fresh != null)
            {
                // Both outcomes are persisted, but only the keep-access status replaces cached for
                // the reminder calculation below.
                ApplyServerResponse(fresh, CheckCachePath(), ProofPath());
                if (fresh.LicenseId == LazyStringTable.GetString1485())
                { // only confirmed keeps access
                    cached = fresh;
                }
            }
        }
        // lastConfirmed is the later of the license issue date and the check record date, and a
        // missing issue date counts as now. Example: license 70 days old with a check record 10
        // days old means no reminder; with no record, 70 > 60 allows one.
        DateTime lastConfirmed = LicenseKey.GetIssueDate(license) ?? now;
        if (cached != null && cached.IssuedAt > lastConfirmed)
        {
            lastConfirmed = cached.IssuedAt;
        }
        if (now - lastConfirmed > TimeSpan.FromDays(ReminderAfterDays) && ShouldRemind(now))
        {
            AntiTamperGuard.SetPendingMessage(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1486(), LazyStringTable.GetString1487()));
            // ShouldRemind parses this back with the invariant culture and RoundtripKind. If the
            // write fails, the missing file lets the reminder show again on the next check.
            try { File.WriteAllText(ReminderPath(), now.ToString(LazyStringTable.GetString967())); } catch { /* best-effort */ }
        }
    }

    // Reminder cadence: at most once every few days, tracked by the last-shown timestamp.
    private static bool ShouldRemind(DateTime now)
    {
        // A missing file, a read error or an unparsable timestamp all return true, so failures
        // lean toward reminding. Example: last shown 6 days ago gives 6 > 5, true; 4 days ago
        // gives false.
        try
        {
            if (!File.Exists(ReminderPath()))
            {
                return true;
            }
            return !DateTime.TryParse(File.ReadAllText(ReminderPath()).Trim(),
                CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTime last) ||
                (now - last.ToUniversalTime()) > TimeSpan.FromDays(ReminderIntervalDays);
        }
        catch
        {
            return true;
        }
    }

    /// <summary>
    /// Dispatches on the status held in LicenseId. Any status other than the two handled here
    /// leaves both files untouched, and write errors are logged rather than thrown.
    /// </summary>
    internal static void ApplyServerResponse(LicenseInfo response, string checkPath, string proofPath)
    {
        if (response.LicenseId == LazyStringTable.GetString1485())
        {
            try { WriteCached(checkPath, response); } catch (Exception ex) { Logger.LogError(LazyStringTable.GetString1488() + ex.Message); }
            // Removing the proof makes LoadValidLicense return null, so dialogs stop showing the
            // refusal text.
            try { if (File.Exists(proofPath)) { File.Delete(proofPath); } } catch { /* best-effort */ }
            Logger.LogInfo(LazyStringTable.GetString1489());
        }
        else if (response.LicenseId == LazyStringTable.GetString1470())
        {
            // Confirmed no-access: persist server proof.
            try { WriteCached(proofPath, response); } catch (Exception ex) { Logger.LogError(LazyStringTable.GetString1490() + ex.Message); }
            // response.Email holds the relay's reason, as mapped by ParseLicense.
            Logger.LogError(LazyStringTable.GetString1491() + response.Email + LazyStringTable.GetString105());
        }
    }

    /// <summary>
    /// Blocking network call, so it is run off the UI thread. The body carries the device key, a
    /// hash prefix of the license rather than the license itself, and a fresh nonce. It returns
    /// null on a non-success status, missing fields, a nonce or product mismatch, a bad signature,
    /// or any exception; only the exception's type name is logged.
    /// </summary>
    internal static LicenseInfo SendLicenseRequest(string url, string productId, string license, byte[] publicKey, TimeSpan timeout)
    {
        try
        {
            // 16 random bytes give 32 lowercase hex characters, unique to this request.
            string nonce = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            // ToHexString gives uppercase hex, and [..16] keeps the first 16 characters, which is
            // 8 bytes of the SHA-256 digest, before lowercasing.
            string keyHash = Convert.ToHexString(SHA256.HashData(Encoding.ASCII.GetBytes(LicenseKey.NormalizeKey(license))))[..16].
                ToLowerInvariant();
            string body = LazyStringTable.GetString1492() + productId + LazyStringTable.GetString1493() + keyHash +
                LazyStringTable.GetString1494() + nonce + LazyStringTable.GetString1495();
            using var client = new HttpClient { Timeout = timeout };
            using var content = new StringContent(body, Encoding.UTF8, LazyStringTable.GetString1496());
            using var response = client.PostAsync(url, content).GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
            {
                return null;
            }
            using var document = JsonDocument.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
            var root = document.RootElement;
            // Missing properties and non-string values both read as null.
            string Read(string name) => root.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;
            string status = Read(LazyStringTable.GetString1497()), reason = Read(LazyStringTable.GetString1498()) ?? LazyStringTable.GetString0(),
                issued = Read(LazyStringTable.GetString1499()), echo = Read(LazyStringTable.GetString1500()), signature = Read(LazyStringTable.GetString1501());
            // relay proof: challenge binding + our product identity
            if (status == null || issued == null || echo != nonce || Read(LazyStringTable.GetString1502()) != productId)
            {
                return null;
            }
            var info = ParseLicense(BuildLicensePayload(productId, status, reason, issued, nonce), signature, publicKey);
            if (info == null)
            {
                Logger.LogError(LazyStringTable.GetString1503());
                return null;
            }
            return info;
        }
        catch (Exception ex)
        {
            Logger.LogInfo(LazyStringTable.GetString1504() + ex.GetType().Name + LazyStringTable.GetString105());
            return null;
        }
    }

    // Fresh relay check for a license being typed into the dialog. Returns
    // (true,null) when the relay confirms access. Any error or relay
    // "no" -> (false, reason).
    internal static (bool Ok, string Why) ActivateLicenseKey(string key)
    {
        // Unlike SendLicenseRequest, the raw key is sent, escaped through JsonSerializer. The HTTP
        // status code is not checked; only the JSON body decides. A connection failure and an
        // unparsable body return different codes, which DescribeFailure maps to different text.
        try
        {
            string fingerprint = LicenseKey.FormatKey(MachineId.GetMachineId());
            string body = LazyStringTable.GetString1505() + JsonSerializer.Serialize(key ?? LazyStringTable.GetString0(), (JsonSerializerOptions)null) +
                LazyStringTable.GetString1506() + fingerprint + LazyStringTable.GetString1495();
            using var client = new HttpClient();
            client.Timeout = TimeSpan.FromSeconds(15);
            using var content = new StringContent(body, Encoding.UTF8, LazyStringTable.GetString1496());
            HttpResponseMessage response;
            try
            {
                response = client.PostAsync(LazyStringTable.GetString1507(), content).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                Logger.LogError(LazyStringTable.GetString1508() + ex.Message);
                return (false, LazyStringTable.GetString1509());
            }
            string raw = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            JsonDocument document;
            try { document = JsonDocument.Parse(raw); }
            catch { Logger.LogError(LazyStringTable.GetString1510() + ((int)response.StatusCode) + LazyStringTable.GetString1511()); return (false, LazyStringTable.GetString1512()); }
            using (document)
            {
                var root = document.RootElement;
                if (root.TryGetProperty(LazyStringTable.GetString1485(), out var ok) && ok.ValueKind == JsonValueKind.True)
                {
                    // GetProperty throws if the property is absent, and the outer catch turns that
                    // into the parse-failure code. A null license fails VerifySignature.
                    string license = root.GetProperty(LazyStringTable.GetString1513()).GetString();
                    if (!VerifySignature(license, MachineId.GetMachineId()))
                    {
                        Logger.LogError(LazyStringTable.GetString1514());
                        return (false, LazyStringTable.GetString1515());
                    }
                    // The license is written only after it verifies for this machine. A write
                    // failure returns its own code.
                    try { Write(license); }
                    catch (Exception ex) { Logger.LogError(LazyStringTable.GetString1516() + ex.Message); return (false, LazyStringTable.GetString253()); }
                    // A fresh activation clears any earlier refusal proof.
                    try { if (File.Exists(ProofPath())) { File.Delete(ProofPath()); } } catch { /* best-effort */ }
                    Logger.LogInfo(LazyStringTable.GetString1461() + MachineId.MachineIdSource + LazyStringTable.GetString105());
                    return (true, null);
                }
                // Without a reason property, the property name itself becomes the code. A
                // non-string value throws and lands in the outer catch.
                string why = root.TryGetProperty(LazyStringTable.GetString1517(), out var reason) ? reason.GetString() : LazyStringTable.GetString1517();
                Logger.LogError(LazyStringTable.GetString1518() + why);
                return (false, why);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(LazyStringTable.GetString1508() + ex.Message);
            return (false, LazyStringTable.GetString1512());
        }
    }

    /// <summary>
    /// Maps failure codes to localized text by exact match. Several codes share one message, and
    /// any other value, including null, gets the final generic text.
    /// </summary>
    private static string DescribeFailure(string why)
    {
        if (why == LazyStringTable.GetString1519())
        {
            return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1523(), LazyStringTable.GetString1524());
        }
        if (why == LazyStringTable.GetString1520())
        {
            return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1525(), LazyStringTable.GetString1526());
        }
        if (why == LazyStringTable.GetString1471())
        {
            return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1527(), LazyStringTable.GetString1528());
        }
        if (why == LazyStringTable.GetString1470())
        {
            return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1529(), LazyStringTable.GetString1530());
        }
        if (why == LazyStringTable.GetString1509())
        {
            return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1531(), LazyStringTable.GetString1532());
        }
        if (why == LazyStringTable.GetString1521() || why == LazyStringTable.GetString1522() || why == LazyStringTable.GetString1512())
        {
            return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1533(), LazyStringTable.GetString1534());
        }
        if (why == LazyStringTable.GetString253())
        {
            return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1535(), LazyStringTable.GetString1536());
        }
        return LocalizationHelper.SelectByDirection(LazyStringTable.GetString1537(), LazyStringTable.GetString1538());
    }

    /// <summary>
    /// Positional record filled by ParseLicense: LicenseId holds the status, Email the reason and
    /// Tier the nonce.
    /// </summary>
    internal sealed record LicenseInfo(string ProductId, string LicenseId, string Email, DateTime IssuedAt, string Tier, string Payload, string Signature);

    /// <summary>
    /// Modal key-entry dialog. Activation runs on a worker thread and reports back through
    /// BeginInvoke, and DialogResult.OK is set only after a successful activation.
    /// </summary>
    private sealed class ActivationForm : Form
    {
        private readonly TextBox keyBox;
        private readonly Label statusLabel;
        private readonly Button activateButton;
        private readonly Button pasteButton;
        private readonly Button cancelButton;

        public ActivationForm(string message = null)
        {
            bool rtl = LocalizationHelper.IsRightToLeft();
            Text = LazyStringTable.GetString2396() + LocalizationHelper.SelectByDirection(LazyStringTable.GetString2397(), LazyStringTable.GetString2398());
            RightToLeft = rtl ? RightToLeft.Yes : RightToLeft.No;
            RightToLeftLayout = rtl;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AutoScaleMode = AutoScaleMode.Dpi;
            // Setting the baseline to the current DPI makes automatic scaling a no-op; sizes are
            // scaled explicitly through ScaleValue instead.
            AutoScaleDimensions = CurrentAutoScaleDimensions;
            Font = new Font(LazyStringTable.GetString21(), 10f);
            BackColor = Color.FromArgb(24, 28, 38);
            ForeColor = Color.White;
            ThemeManager.HookForm(this);
            // The logical 560×450 size is converted to device pixels for the current DPI.
            ClientSize = new Size(ScaleValue(560), ScaleValue(450));
            try
            {
                // A missing or unreadable icon resource is ignored, and the form keeps its default
                // icon.
                Icon = new Icon(typeof(LicenseManager2).Assembly.GetManifestResourceStream(LazyStringTable.GetString135()));
            }
            catch
            {
            }

            // With one column, each added control takes the next row in the order added.
            var layout = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(ScaleValue(22), ScaleValue(18), ScaleValue(22), ScaleValue(18)),
                ColumnCount = 1,
                RowCount = 9
            };
            Controls.Add(layout);
            layout.Controls.Add(MakeLabel(LocalizationHelper.SelectByDirection(LazyStringTable.GetString2399(), LazyStringTable.GetString2400()), 15f, FontStyle.Bold));
            layout.Controls.Add(MakeLabel(LocalizationHelper.SelectByDirection(LazyStringTable.GetString2429(), LazyStringTable.GetString2430()), 10f, FontStyle.Regular, Color.FromArgb(190, 200, 215)));
            layout.Controls.Add(MakeLabel(LocalizationHelper.SelectByDirection(LazyStringTable.GetString2431(), LazyStringTable.GetString2432()) + GetDeviceFingerprint(), 9f, FontStyle.Regular, Color.FromArgb(150, 160, 180)));
            layout.Controls.Add(MakeLabel(LocalizationHelper.SelectByDirection(LazyStringTable.GetString2433(), LazyStringTable.GetString2434()), 9.5f, FontStyle.Bold));

            // The key box stays left-to-right even when the form uses a right-to-left layout.
            keyBox = new TextBox
            {
                Width = ScaleValue(510),
                Font = new Font(LazyStringTable.GetString409(), 12f),
                BackColor = Color.FromArgb(40, 46, 60),
                ForeColor = Color.White,
                BorderStyle = BorderStyle.FixedSingle,
                RightToLeft = RightToLeft.No,
                Margin = new Padding(0, 0, 0, ScaleValue(12))
            };
            keyBox.KeyDown += KeyBox_KeyDown;
            layout.Controls.Add(keyBox);

            var buttons = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            activateButton = MakeButton(LocalizationHelper.SelectByDirection(LazyStringTable.GetString2407(), LazyStringTable.GetString2408()), ScaleValue, true);
            pasteButton = MakeButton(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1822(), LazyStringTable.GetString1823()), ScaleValue, false);
            cancelButton = MakeButton(LocalizationHelper.SelectByDirection(LazyStringTable.GetString1036(), LazyStringTable.GetString154()), ScaleValue, false);
            pasteButton.Click += PasteButton_Click;
            activateButton.Click += ActivateButton_Click;
            cancelButton.Click += CancelButton_Click;
            buttons.Controls.AddRange(new Control[] { activateButton, pasteButton, cancelButton });
            layout.Controls.Add(buttons);

            // The status line starts with the explanation passed in by PromptActivation, or an
            // empty text.
            statusLabel = MakeLabel(message ?? LazyStringTable.GetString0(), 10f, FontStyle.Bold, Color.FromArgb(250, 204, 21));
            layout.Controls.Add(statusLabel);
            layout.Controls.Add(MakeLabel(LazyStringTable.GetString2435(), 9f, FontStyle.Regular, Color.FromArgb(150, 160, 180)));

            // Enter runs activation and Escape runs the cancel handler.
            AcceptButton = activateButton;
            CancelButton = cancelButton;

            // Only grows the dialog, never shrinks it, capped at the working-area height minus the
            // window frame. Example: a 1040-pixel work area with a 40-pixel frame caps at 1000; a
            // preferred height of 520 against a client height of 450 gives 520.
            void ResizeToContent()
            {
                int preferred = layout.GetPreferredSize(new Size(ClientSize.Width, 0)).Height;
                int available = Screen.FromPoint(Cursor.Position).WorkingArea.Height - (Height - ClientSize.Height);
                if (preferred > ClientSize.Height)
                {
                    ClientSize = new Size(ClientSize.Width, Math.Min(preferred, available));
                }
            }

            ResizeToContent();
            // Longer status text wraps and needs more height, so the layout is re-measured
            // whenever the text changes.
            statusLabel.TextChanged += (sender, e) => ResizeToContent();
        }

        /// <summary>
        /// The scale delegate supplies the instance ScaleValue to this static factory.
        /// </summary>
        private static Button MakeButton(string text, Func<int, int> scale, bool primary = false)
        {
            return new Button
            {
                Text = text,
                AutoSize = true,
                MinimumSize = new Size(scale(96), scale(36)),
                FlatStyle = FlatStyle.Flat,
                Cursor = Cursors.Hand,
                Margin = new Padding(0, 0, scale(8), 0),
                BackColor = primary ? Color.FromArgb(37, 99, 235) : Color.FromArgb(52, 60, 78),
                ForeColor = Color.White,
                Font = new Font(LazyStringTable.GetString21(), 10f, FontStyle.Bold)
            };
        }

        /// <summary>
        /// Cancel stays enabled while busy, so the dialog can close during a request. The worker's
        /// BeginInvoke may then throw, and its catch swallows that.
        /// </summary>
        private void SetBusy(bool busy)
        {
            activateButton.Enabled = pasteButton.Enabled = keyBox.Enabled = !busy;
            Cursor = busy ? Cursors.WaitCursor : Cursors.Default;
        }

        private void Activate()
        {
            // Whitespace-only input is rejected locally with a prompt and no network call.
            string key = (keyBox.Text ?? LazyStringTable.GetString0()).Trim();
            if (key.Length == 0)
            {
                statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString2436(), LazyStringTable.GetString2437());
                return;
            }
            SetBusy(true);
            statusLabel.Text = LocalizationHelper.SelectByDirection(LazyStringTable.GetString2438(), LazyStringTable.GetString2439());
            // Runs the request off the UI thread so the dialog stays responsive.
            new Thread(() =>
            {
                var (succeeded, message) = ActivateLicenseKey(key);
                try
                {
                    BeginInvoke(new Action(() =>
                    {
                        if (succeeded)
                        {
                            MessageBox.Show(this, LocalizationHelper.SelectByDirection(LazyStringTable.GetString2415(), LazyStringTable.GetString2416()),
                                LazyStringTable.GetString134(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            DialogResult = DialogResult.OK;
                            Close();
                            return;
                        }
                        SetBusy(false);
                        // Failure codes from ActivateLicenseKey become user-facing text here.
                        statusLabel.Text = DescribeFailure(message);
                    }));
                }
                catch
                {
                }
            }) { IsBackground = true }.Start();
        }

        private int ScaleValue(int value)
        {
            return LogicalToDeviceUnits(value);
        }

        /// <summary>
        /// MaximumSize with zero height makes AutoSize labels wrap at 510 logical pixels and grow
        /// downward. UseMnemonic false shows '&amp;' literally.
        /// </summary>
        private Label MakeLabel(string text, float size = 10f, FontStyle style = FontStyle.Regular, Color? color = null)
        {
            var label = new Label
            {
                Text = text,
                AutoSize = true,
                MaximumSize = new Size(ScaleValue(510), 0),
                Font = new Font(LazyStringTable.GetString21(), size, style)
            };
            label.ForeColor = color ?? Color.White;
            label.Margin = new Padding(0, 0, 0, ScaleValue(8));
            label.UseMnemonic = false;
            return label;
        }

        private void KeyBox_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress keeps the Ctrl+A keystroke from reaching the text box after the
            // selection is made.
            if (e.Control && e.KeyCode == Keys.A)
            {
                keyBox.SelectAll();
                e.SuppressKeyPress = true;
            }
        }

        private void PasteButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Replaces the whole box with the clipboard text; clipboard errors are ignored.
                keyBox.Text = Clipboard.GetText();
            }
            catch
            {
            }
        }

        private void ActivateButton_Click(object sender, EventArgs e)
        {
            Activate();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Returning Cancel makes PromptActivation return false.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
