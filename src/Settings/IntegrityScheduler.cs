/*
 * Checks at randomized times that the running executable still carries a valid embedded ECDSA
 * signature, and separately verifies machine-bound activation codes against a set of public keys.
 * The scheduling methods all lead into StartVerification, which runs at most one low-priority
 * background thread at a time. That thread calls VerifyFileSignature with retries, and a definite
 * false result calls TriggerTamperResponse, which arms a one-shot timer that later passes a
 * message and exit code to AntiTamperGuard. Once the static triggered flag is set, no further
 * scans start and no second response is armed. VerifyLicenseFile reads a code from disk and passes
 * it to VerifyActivationCode, which decodes and checks it.
 */
using App.Flyout;
using System.Security.Cryptography;
using Resources;

namespace App.Settings
{
    internal static class IntegrityScheduler
    {
        private static int countdown;
        private static int verifyRunning;
        /// <summary>
        /// Written by the verification thread and read by callers on other threads, so it is
        /// volatile.
        /// </summary>
        private static volatile bool triggered;
        /// <summary>
        /// Held in a static field so the timer stays referenced until its callback runs.
        /// </summary>
        private static System.Threading.Timer exitTimer;
        private static long checkpointTicks = -1L;

        /// <summary>
        /// GetInt32 excludes its upper bound, so adding one makes max inclusive: (4, 12) yields 4
        /// to 12.
        /// </summary>
        private static int RandomBetween(int min, int max) => RandomNumberGenerator.GetInt32(min, max + 1);

        public static void ScheduleScan() => StartVerification(RandomBetween(4, 12) * 60000);

        /// <summary>
        /// Fires a verification once every 3 to 9 calls. If countdown is set to 3, calls one, two
        /// and three leave 2, 1 and 0, and the third call starts a scan. The next call sees 0 and
        /// picks a new count.
        /// </summary>
        public static void RunCountdownTick()
        {
            if (countdown <= 0) countdown = RandomBetween(3, 9);
            if (--countdown == 0) StartVerification(RandomBetween(2, 20) * 1000);
            OnCheckpoint();
        }

        public static void ScheduleRetry()
        {
            StartVerification(RandomBetween(10, 60) * 1000);
            checkpointTicks = -1L;
            OnCheckpoint();
        }

        public static void ScheduleShortDelay() => StartVerification(RandomBetween(1, 5) * 1000);

        public static void OnCheckpoint()
        {
        }

        private static void TriggerTamperResponse(bool primaryCheck)
        {
            // Only the first call acts; later calls return at once.
            if (triggered) return;
            triggered = true;
            Logger.LogError(LazyStringTable.Pg() + (primaryCheck ? LazyStringTable.Ph() : LazyStringTable.PH()) + LazyStringTable.PI());
            string message = primaryCheck ? LocalizationHelper.SelectByDirection(LazyStringTable.nx(), LazyStringTable.nY()) : LocalizationHelper.SelectByDirection(LazyStringTable.ny(), LazyStringTable.nZ());
            int exitCode = primaryCheck ? 5 : 6;
            // The exit is requested 40 to 240 seconds later, with code 5 or 6 depending on which
            // check failed.
            exitTimer = new System.Threading.Timer(delegate { AntiTamperGuard.SetPendingExit(message, exitCode); }, null, RandomBetween(40, 240) * 1000, Timeout.Infinite);
        }

        private static void StartVerification(int delayMs)
        {
            // If a thread is already running, the request is dropped rather than queued. The flag
            // is cleared in the finally block below.
            if (triggered || Interlocked.Exchange(ref verifyRunning, 1) == 1) return;
            new Thread(() =>
            {
                try
                {
                    Thread.Sleep(delayMs);
                    bool? result = null;
                    // Only a null result, meaning the file could not be read, is retried: after 30
                    // s, then after 60 s. If the result stays null after three attempts, no
                    // response is triggered.
                    for (int attempt = 0; attempt < 3 && !result.HasValue; attempt++)
                    {
                        if (attempt > 0) Thread.Sleep(30000 * attempt);
                        result = VerifyFileSignature(Environment.ProcessPath, Convert.FromBase64String(LazyStringTable.nv()));
                    }
                    if (result == false) TriggerTamperResponse(false);
                }
                catch { }
                finally { verifyRunning = 0; }
            }) { IsBackground = true, Priority = ThreadPriority.Lowest }.Start();
        }

        internal static bool? VerifyFileSignature(string path, byte[] publicKey)
        {
            try
            {
                // A copy of the first 16 bytes of LicenseKey.FileMagic marks where the 64-byte
                // signature begins.
                byte[] marker = new byte[16]; Array.Copy(LicenseKey.FileMagic, marker, 16);
                using var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete, 65536);
                long fileLength = stream.Length; long markerOffset = -1; int matches = 0;
                byte[] buffer = new byte[1 << 20]; long bufferStart = 0; int carry = 0;
                // Scans 1 MiB at a time and carries the last 15 bytes into the next read, so a
                // marker that straddles two reads is still found. A 15-byte carry cannot hold a
                // whole 16-byte match, so no match is counted twice.
                while (true) { int read = stream.Read(buffer, carry, buffer.Length - carry); int filled = carry + read; int searchFrom = 0; while (true) { int found = buffer.AsSpan(searchFrom, filled - searchFrom).IndexOf(marker); if (found < 0) break; if (matches++ == 0) markerOffset = bufferStart + searchFrom + found; searchFrom += found + 1; } if (read == 0) break; carry = Math.Min(marker.Length - 1, filled); Array.Copy(buffer, filled - carry, buffer, 0, carry); bufferStart += filled - carry; }
                // The marker must occur exactly once; zero or several matches fail.
                if (matches != 1 || publicKey == null) return false;
                byte[] signature = new byte[64]; stream.Position = markerOffset + marker.Length; if (stream.Read(signature, 0, 64) != 64) return false;
                long checksumOffset = -1, certTableOffset = -1;
                // For a PE image whose headers fit in the first 1024 bytes, finds the checksum
                // field and the certificate-table directory entry. If that entry points inside the
                // file, the hashed region ends where the certificate data starts.
                long signedLength = fileLength; var header = new byte[1024]; stream.Position = 0; int headerLength = stream.Read(header, 0, header.Length); if (headerLength >= 64 && header[0] == 0x4D && header[1] == 0x5A) { long peOffset = BitConverter.ToUInt32(header, 60); if (peOffset > 0 && peOffset + 24 + 144 <= headerLength && BitConverter.ToUInt32(header, (int)peOffset) == 0x00004550) { long optionalHeader = peOffset + 24; ushort magic = BitConverter.ToUInt16(header, (int)optionalHeader); if (magic == 0x10B || magic == 0x20B) { checksumOffset = optionalHeader + 64; certTableOffset = optionalHeader + (magic == 0x20B ? 144 : 128); if (certTableOffset + 8 > headerLength) certTableOffset = -1; else { long certAddress = BitConverter.ToUInt32(header, (int)certTableOffset), certSize = BitConverter.ToUInt32(header, (int)certTableOffset + 4); if (certAddress > 0 && certSize > 0 && certAddress < fileLength) signedLength = certAddress; } } } }
                // Zeroes the signature bytes, the PE checksum and the certificate directory entry
                // in any chunk they overlap. These fields are excluded from the digest.
                void MaskSignedFields(byte[] data, long position, int count)
                {
                    ClearOverlap(data, position, count, markerOffset + 16, 64);
                    if (checksumOffset >= 0) ClearOverlap(data, position, count, checksumOffset, 4);
                    if (certTableOffset >= 0) ClearOverlap(data, position, count, certTableOffset, 8);
                }
                using var hash = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
                bool hasCertTable = signedLength < fileLength;
                // With a certificate table, the last 8 bytes before it are held back, because zero
                // padding may sit between the signed content and the certificate.
                long hashedLength = hasCertTable ? Math.Max(0, signedLength - 8) : fileLength;
                stream.Position = 0;
                // A short read returns null, so the caller treats it like an I/O failure and
                // retries.
                for (long position = 0; position < hashedLength;) { int chunk = (int)Math.Min(buffer.Length, hashedLength - position); if (ReadFully(stream, buffer, chunk) < chunk) return null; MaskSignedFields(buffer, position, chunk); hash.AppendData(buffer, 0, chunk); position += chunk; }
                if (!hasCertTable) return VerifyDigest(hash.GetHashAndReset(), signature, publicKey);
                byte[] tail = new byte[signedLength - hashedLength]; if (ReadFully(stream, tail, tail.Length) < tail.Length) return null; MaskSignedFields(tail, hashedLength, tail.Length);
                // Tries each possible end of the signed data within the tail, but only where every
                // byte after that end is zero. For example, with an 8-byte tail whose last 5 bytes
                // are zero, index 3 checks the digest of the content that ends 5 bytes before the
                // certificate. The index equal to the tail length checks the whole tail.
                for (int index = 0; ; index++) { bool restIsZero = true; for (int scan = index; scan < tail.Length; scan++) if (tail[scan] != 0) { restIsZero = false; break; } if (restIsZero && VerifyDigest(hash.GetCurrentHash(), signature, publicKey)) return true; if (index == tail.Length) break; hash.AppendData(tail, index, 1); }
                return false;
            }
            catch (IOException) { return null; }
            catch (UnauthorizedAccessException) { return null; }
            catch { return false; }
        }

        private static int ReadFully(Stream stream, byte[] buffer, int count)
        {
            int total = 0;
            while (total < count)
            {
                int read = stream.Read(buffer, total, count - total);
                if (read <= 0) break;
                total += read;
            }
            return total;
        }

        /// <summary>
        /// Zeroes the part of the buffer that lies inside the region. For a chunk at 1048576 of
        /// length 1048576 and a region starting at 1048570 of length 64, the overlap is 1048576 to
        /// 1048634, so buffer bytes 0 to 57 are cleared.
        /// </summary>
        private static void ClearOverlap(byte[] data, long position, int count, long regionStart, int regionLength)
        {
            long start = Math.Max(regionStart, position);
            long end = Math.Min(regionStart + regionLength, position + count);
            if (start < end) Array.Clear(data, (int)(start - position), (int)(end - start));
        }

        /// <summary>
        /// The key is SubjectPublicKeyInfo DER. The signature is r and s concatenated at fixed
        /// width, 64 bytes in total in both callers.
        /// </summary>
        private static bool VerifyDigest(byte[] digest, byte[] signature, byte[] publicKey)
        {
            using var ecdsa = ECDsa.Create();
            ecdsa.ImportSubjectPublicKeyInfo(publicKey, out _);
            return ecdsa.VerifyHash(digest, signature, DSASignatureFormat.IeeeP1363FixedFieldConcatenation);
        }

        /// <summary>
        /// The first key is the one StartVerification passes to the file-signature check.
        /// </summary>
        private static byte[][] GetTrustedKeys() => new List<byte[]> { Convert.FromBase64String(LazyStringTable.nv()), TrialGuard.GetPublicKey() }.ToArray();

        internal static bool? VerifyLicenseFile(byte[][] publicKeys, string? path = null)
        {
            string code;
            try
            {
                path ??= Path.Combine(StoragePaths.BaseDirectory, LazyStringTable.nV());
                // A missing file is a definite false, while I/O and access errors give null.
                if (!File.Exists(path)) return false;
                code = File.ReadAllText(path);
            }
            catch (IOException) { return null; }
            catch (UnauthorizedAccessException) { return null; }
            return VerifyActivationCode(code, MachineId.GetMachineId(), publicKeys);
        }

        internal static bool VerifyActivationCode(string code, byte[] machineId, byte[][] publicKeys)
        {
            // Each accepted character adds 5 bits. A full byte is emitted whenever 8 bits are
            // pending, so the 78-byte payload needs at least 125 characters.
            byte[] payload = new byte[78]; int length = 0, bits = 0, bitCount = 0;
            string text = (code ?? LazyStringTable.GetString0()).ToUpperInvariant();
            // Non-alphanumeric characters such as separators are skipped. A character outside the
            // alphabet, or data beyond 78 bytes, fails the code.
            for (int i = 0; i < text.Length; i++) { char c = text[i]; if (!char.IsLetterOrDigit(c)) continue; int value = LazyStringTable.op().IndexOf(c); if (value < 0) return false; bits = (bits << 5) | value; bitCount += 5; if (bitCount >= 8) { if (length == payload.Length) return false; payload[length++] = (byte)(bits >> (bitCount - 8)); bitCount -= 8; } bits &= 0xFF; }
            // Layout: byte 0 must be 1, bytes 1 to 10 are the machine id, bytes 0 to 13 are
            // signed, and bytes 14 to 77 hold the signature.
            if (length != payload.Length || payload[0] != 0x01 || machineId == null || machineId.Length != 10) return false;
            for (int i = 0; i < 10; i++) if (payload[1 + i] != machineId[i]) return false;
            foreach (byte[] key in publicKeys)
            {
                // A key that fails to import or verify is skipped, so any one valid key is enough.
                try { using var ecdsa = ECDsa.Create(); ecdsa.ImportSubjectPublicKeyInfo(key, out _); if (ecdsa.VerifyData(payload.AsSpan(0, 14), payload.AsSpan(14, 64), HashAlgorithmName.SHA256, DSASignatureFormat.IeeeP1363FixedFieldConcatenation)) return true; } catch { }
            }
            return false;
        }
    }
}
