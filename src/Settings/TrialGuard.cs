/*
 * Enforces a time-limited trial unless a machine-bound license file verifies, working from state
 * that is set up lazily once under a lock. EnsureInitialized tries the license file first;
 * otherwise LoadOrStartTrial reads up to three stored copies (two hidden files and a per-user
 * registry value), merges them or asks a server for a signed trial record, and ApplyRecord sets
 * blocked and remainingDays through EvaluateLicense. Each stored copy holds a server ECDSA
 * signature over its payload plus an HMAC keyed from the machine id, so edited copies or copies
 * taken from another machine fail to load. A background thread refreshes from the server and
 * publishes FinalStatus once the stored record's verdict differs from the startup one.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Windows.Forms;
using App.Flyout;
using Microsoft.Win32;

namespace App.Settings
{
	internal static class TrialGuard
	{
		/// <summary>
		/// Set only inside EnsureInitialized, after the blocked, activated and remainingDays values
		/// it guards have been written.
		/// </summary>
		private static bool initialized;

		/// <summary>
		/// Set when no stored record exists and no trial could be obtained; the monitor then
		/// refreshes on every pass and sleeps 5 minutes instead of 30.
		/// </summary>
		private static bool offline;

		/// <summary>
		/// The record last applied by ApplyRecord; RepairStoredLicenses rewrites it to all stores,
		/// and it stays null when the license file path or a failure path was taken.
		/// </summary>
		private static TrialGuard.LicenseRecord currentRecord;

		/// <summary>
		/// True only when the license file verified; it short-circuits RefreshFromServer and stops
		/// the background monitor.
		/// </summary>
		private static bool activated;

		/// <summary>
		/// Null until the monitor sees the blocked verdict change, then holds the new status text;
		/// volatile because it is written on the monitor thread and read elsewhere.
		/// </summary>
		public static volatile string FinalStatus;

		/// <summary>
		/// Every public query runs EnsureInitialized first, so the first call to any of them does
		/// the whole license and trial setup, including a possible network request.
		/// </summary>
		public static bool IsBlocked()
		{
			TrialGuard.EnsureInitialized();
			return TrialGuard.blocked;
		}

		public static bool IsOffline()
		{
			TrialGuard.EnsureInitialized();
			return TrialGuard.offline;
		}

		public static bool IsActivated()
		{
			TrialGuard.EnsureInitialized();
			return TrialGuard.activated;
		}

		/// <summary>
		/// Returns -1 when activated, blocked or offline, otherwise the whole days left as computed
		/// by EvaluateLicense.
		/// </summary>
		public static int RemainingDays()
		{
			TrialGuard.EnsureInitialized();
			return TrialGuard.remainingDays;
		}

		private static byte[] GetPublicKeyBytes()
		{
			// Base64 SubjectPublicKeyInfo bytes, imported by VerifyServerSignature.
			return Convert.FromBase64String(Resources.LazyStringTable.OC());
		}

		internal static byte[] GetPublicKey()
		{
			return TrialGuard.GetPublicKeyBytes();
		}

		private static string GetMachineKey()
		{
			// The formatted machine key sent in trial requests and compared against field 1 of
			// every payload.
			return LicenseKey.FormatKey(MachineId.GetMachineId());
		}

		public static void EnsureLicenseChecked()
		{
			TrialGuard.EnsureInitialized();
		}

		public static void StartBackgroundChecks()
		{
			// The ThreadStart delegate is cached in a static field, but every call still starts a
			// new thread; IsBackground keeps it from holding the process open at exit.
			new Thread(TrialGuard.BackgroundMonitor.ThreadEntry ?? (TrialGuard.BackgroundMonitor.ThreadEntry = new ThreadStart(TrialGuard.BackgroundMonitor.Instance.MonitorLoop)))
			{
				IsBackground = true,
				Priority = ThreadPriority.BelowNormal,
				Name = Resources.LazyStringTable.Pi()
			}.Start();
		}

		/// <summary>
		/// Returns null when no valid stored copy exists, otherwise true when the merged record is
		/// no longer valid; it also moves LastCheck forward so later clock rollbacks are caught.
		/// </summary>
		private static bool? CheckStoredLicense()
		{
			bool corrupted;
			TrialGuard.LicenseRecord record = TrialGuard.MergeRecords(TrialGuard.ReadStoredRecords(out corrupted));
			bool? result;
			if (record == null)
			{
				result = null;
			}
			else
			{
				DateTime utcNow = DateTime.UtcNow;
				bool valid = TrialGuard.EvaluateLicense(record, utcNow).Item1;
				if (utcNow > record.LastCheck)
				{
					record.LastCheck = utcNow;
					TrialGuard.StoreRecord(record.Serialize());
				}
				result = new bool?(!valid);
			}
			return result;
		}

		/// <summary>
		/// Self-test of EvaluateLicense and Deserialize against fixed records built around the
		/// current time; each case appends a line to the report, and the return value is the
		/// failure count.
		/// </summary>
		internal static int WriteDiagnostics(string path)
		{
			TrialGuard.DiagnosticLog log = default(TrialGuard.DiagnosticLog);
			log.Text = new StringBuilder();
			log.FailureCount = 0;
			DateTime utcNow = DateTime.UtcNow;
			// Example: first 3 days ago, last check 1 day ago, 10 valid days gives totalDays 3, so
			// valid with ceil(10-3)=7 days left.
			ValueTuple<bool, int, bool> check1 = TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(utcNow.AddDays(-3.0), utcNow.AddDays(-3.0), utcNow.AddDays(-1.0), 10), utcNow);
			TrialGuard.Check(Resources.LazyStringTable.PJ(), check1.Item1 && check1.Item2 == 7, ref log);
			// First 9.2 days ago leaves 0.8 days, which ceiling rounds up to 1.
			ValueTuple<bool, int, bool> check2 = TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(utcNow.AddDays(-9.2), utcNow.AddDays(-9.0), utcNow.AddDays(-1.0), 10), utcNow);
			TrialGuard.Check(Resources.LazyStringTable.Pj(), check2.Item1 && check2.Item2 == 1, ref log);
			TrialGuard.Check(Resources.LazyStringTable.PK(), !TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(utcNow.AddDays(-10.0), utcNow.AddDays(-10.0), utcNow.AddDays(-5.0), 10), utcNow).Item1, ref log);
			TrialGuard.Check(Resources.LazyStringTable.Pk(), !TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(utcNow.AddDays(-11.0), utcNow.AddDays(-11.0), utcNow.AddDays(-5.0), 10), utcNow).Item1, ref log);
			// Last check a day ahead puts now more than 13 hours before it, so it reads as a clock
			// rollback and the record is invalid.
			ValueTuple<bool, int, bool> check3 = TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(utcNow.AddDays(-2.0), utcNow.AddDays(1.0), utcNow.AddDays(1.0), 10), utcNow);
			TrialGuard.Check(Resources.LazyStringTable.PL(), !check3.Item1 && check3.Item3, ref log);
			// A first activation 2 days in the future gives negative totalDays, which is invalid.
			TrialGuard.Check(Resources.LazyStringTable.Pl(), !TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(utcNow.AddDays(2.0), utcNow.AddDays(-1.0), utcNow.AddDays(-1.0), 10), utcNow).Item1, ref log);
			// Times 20 seconds ahead are within the 13-hour tolerance; totalDays counts from the
			// later of now and latest, so it is 0 and all 10 days remain.
			ValueTuple<bool, int, bool> check4 = TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(utcNow.AddSeconds(20.0), utcNow.AddSeconds(20.0), utcNow.AddSeconds(20.0), 10), utcNow);
			TrialGuard.Check(Resources.LazyStringTable.PM(), check4.Item1 && check4.Item2 == 10, ref log);
			ValueTuple<bool, int, bool> check5 = TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(utcNow.AddHours(3.0), utcNow.AddHours(3.0), utcNow.AddHours(3.0), 10), utcNow);
			TrialGuard.Check(Resources.LazyStringTable.Pm(), check5.Item1 && !check5.Item3, ref log);
			// Evaluated at now-6h, which is past latest (now-12h): totalDays is 9.9-0.25=9.65,
			// leaving ceil(0.35)=1 day.
			ValueTuple<bool, int, bool> check6 = TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(utcNow.AddDays(-9.9), utcNow.AddDays(-0.5), utcNow.AddDays(-0.5), 10), utcNow.AddHours(-6.0));
			TrialGuard.Check(Resources.LazyStringTable.PN(), check6.Item1 && check6.Item2 == 1, ref log);
			// Evaluated at now-6h, before latest (now-1.2h) but within 13 hours of it, so
			// totalDays is measured from latest: 10.1-0.05=10.05, which is at least 10 and
			// therefore expired.
			ValueTuple<bool, int, bool> check7 = TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(utcNow.AddDays(-10.1), utcNow.AddDays(-0.05), utcNow.AddDays(-0.05), 10), utcNow.AddHours(-6.0));
			TrialGuard.Check(Resources.LazyStringTable.Pn(), !check7.Item1, ref log);
			TrialGuard.Check(Resources.LazyStringTable.PO(), TrialGuard.LicenseRecord.Deserialize(null) == null, ref log);
			TrialGuard.Check(Resources.LazyStringTable.Po(), TrialGuard.LicenseRecord.Deserialize(Resources.LazyStringTable.PP()) == null, ref log);
			// CreateRecord gives placeholder payload and signature, so the HMAC passes but
			// signature verification must reject the record.
			string unsigned = TrialGuard.LicenseRecord.CreateRecord(utcNow.AddDays(-1.0), utcNow.AddDays(-1.0), utcNow.AddDays(-1.0), 10).Serialize();
			TrialGuard.Check(Resources.LazyStringTable.Pp(), TrialGuard.LicenseRecord.Deserialize(unsigned) == null, ref log);
			// The header is put in front only after all checks have run, because it reports the
			// final failure count.
			log.Text.Insert(0, ((log.FailureCount == 0) ? Resources.LazyStringTable.Pq() : (log.FailureCount + Resources.LazyStringTable.PQ())) + Resources.LazyStringTable.PR() + DateTime.Now.ToString() + Resources.LazyStringTable.mG());
			try
			{
				// A failed write is ignored; the caller still receives the failure count.
				File.WriteAllText(path, log.Text.ToString(), new UTF8Encoding(false));
			}
			catch
			{
			}
			return log.FailureCount;
		}

		private static void EnsureInitialized()
		{
			if (TrialGuard.initialized)
			{
				return;
			}
			// Double-checked locking: the outer test skips the lock once setup is done, and the
			// inner test stops a second thread that waited on the lock from running setup again.
			lock (typeof(TrialGuard))
			{
				if (!TrialGuard.initialized)
				{
					try
					{
						bool corrupted;
						// A license file that verifies against this machine id bypasses the trial
						// entirely; if it throws, the error is logged and the trial path runs.
						if (LicenseManager2.VerifySignature(LicenseManager.ReadLicenseFile(out corrupted), MachineId.GetMachineId()))
						{
							TrialGuard.activated = true;
							TrialGuard.blocked = false;
							TrialGuard.remainingDays = -1;
							TrialGuard.initialized = true;
							Logger.LogInfo(Resources.LazyStringTable.Pr());
							return;
						}
					}
					catch (Exception ex)
					{
						Logger.LogError(Resources.LazyStringTable.PS() + ex.Message);
					}
					try
					{
						// Any exception from the trial path leaves the guard blocked, and
						// initialized is still set so setup is never retried.
						TrialGuard.LoadOrStartTrial();
					}
					catch (Exception ex2)
					{
						Logger.LogError(Resources.LazyStringTable.Ps() + ex2.Message);
						TrialGuard.blocked = true;
					}
					TrialGuard.initialized = true;
				}
			}
		}

		private static void LoadOrStartTrial()
		{
			bool corrupted;
			// Merging picks the earliest first activation across all readable copies, so deleting
			// one or two stores does not restart the trial.
			TrialGuard.LicenseRecord record = TrialGuard.MergeRecords(TrialGuard.ReadStoredRecords(out corrupted));
			if (record == null)
			{
				// Unreadable or tampered copies are only logged; with no valid copy left, the code
				// falls through to asking the server.
				if (corrupted)
				{
					Logger.LogError(Resources.LazyStringTable.PT());
				}
				// The server is contacted only when a network is reported available; otherwise the
				// guard goes straight to the offline blocked state.
				record = (NetworkInterface.GetIsNetworkAvailable() ? TrialGuard.RequestTrial(Resources.LazyStringTable.Pt()) : null);
				if (record == null)
				{
					TrialGuard.offline = true;
					TrialGuard.blocked = true;
					TrialGuard.remainingDays = -1;
					Logger.LogInfo(Resources.LazyStringTable.PU());
					return;
				}
				TrialGuard.StoreRecord(record.Serialize());
				Logger.LogInfo(Resources.LazyStringTable.Pu() + record.FirstActivation.ToString(Resources.LazyStringTable.Jp()));
			}
			else
			{
				// Rewrites the merged record to all three stores, which also restores any copy
				// that was missing or rejected.
				TrialGuard.StoreRecord(record.Serialize());
			}
			TrialGuard.ApplyRecord(record);
		}

		private static void ApplyRecord(TrialGuard.LicenseRecord record)
		{
			// Kept so RepairStoredLicenses can rewrite the stores later.
			TrialGuard.currentRecord = record;
			DateTime utcNow = DateTime.UtcNow;
			ValueTuple<bool, int, bool> evaluation = TrialGuard.EvaluateLicense(record, utcNow);
			bool valid = evaluation.Item1;
			int daysLeft = evaluation.Item2;
			if (evaluation.Item3)
			{
				Logger.LogError(Resources.LazyStringTable.PV());
			}
			TrialGuard.blocked = !valid;
			TrialGuard.remainingDays = daysLeft;
			// LastCheck only moves forward; storing it lets a later EvaluateLicense detect a clock
			// set back before this run.
			if (utcNow > record.LastCheck)
			{
				record.LastCheck = utcNow;
				TrialGuard.StoreRecord(record.Serialize());
			}
			Logger.LogInfo(Resources.LazyStringTable.Pv() + (valid ? (Resources.LazyStringTable.Pw() + TrialGuard.remainingDays.ToString() + Resources.LazyStringTable.PX()) : Resources.LazyStringTable.PW()));
		}

		/// <summary>
		/// Returns (valid, daysLeft, clockRolledBack). Elapsed time is measured from
		/// FirstActivation to the later of now and the latest seen timestamp, so setting the clock
		/// back cannot regain days, and a clock more than 13 hours behind the latest timestamp
		/// invalidates the record outright. daysLeft is -1 when invalid.
		/// </summary>
		internal static ValueTuple<bool, int, bool> EvaluateLicense(TrialGuard.LicenseRecord record, DateTime now)
		{
			DateTime latest = (record.LatestActivation > record.LastCheck) ? record.LatestActivation : record.LastCheck;
			bool clockRolledBack = now < latest.AddHours(-13.0);
			double totalDays = ((now > latest) ? now : latest).Subtract(record.FirstActivation).TotalDays;
			bool valid = !clockRolledBack && totalDays >= 0.0 && totalDays < (double)record.ValidDays;
			// Math.Max(0, …) keeps the result non-negative; for example 9.5 elapsed of 10 gives
			// ceil(0.5)=1.
			int daysLeft = valid ? Math.Max(0, (int)Math.Ceiling((double)record.ValidDays - totalDays)) : -1;
			return new ValueTuple<bool, int, bool>(valid, daysLeft, clockRolledBack);
		}

		private static TrialGuard.LicenseRecord RequestTrial(string url)
		{
			try
			{
				// A fresh random nonce per request; ParseServerResponse requires the reply to echo
				// it, so an earlier recorded reply is rejected.
				string nonce = TrialGuard.CreateNonce();
				string content = Resources.LazyStringTable.OS() + TrialGuard.GetMachineKey() + Resources.LazyStringTable.OT() + nonce + Resources.LazyStringTable.Ot();
				HttpClient httpClient = new HttpClient();
				// Six-second timeout; the call blocks synchronously, which means the first license
				// query can block for that long.
				httpClient.Timeout = TimeSpan.FromSeconds(6.0);
				using (HttpClient client = httpClient)
				{
					using (StringContent stringContent = new StringContent(content, Encoding.UTF8, Resources.LazyStringTable.OU()))
					{
						HttpResponseMessage httpResponseMessage = client.PostAsync(url, stringContent).GetAwaiter().GetResult();
						if (!httpResponseMessage.IsSuccessStatusCode)
						{
							Logger.LogError(Resources.LazyStringTable.Px() + ((int)httpResponseMessage.StatusCode).ToString());
							// Non-success statuses, network errors and malformed replies all
							// return null, which callers treat as no trial.
							return null;
						}
						return TrialGuard.ParseServerResponse(httpResponseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult(), nonce);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(Resources.LazyStringTable.PY() + ex.Message);
				return null;
			}
		}

		private static TrialGuard.LicenseRecord ParseServerResponse(string json, string nonce)
		{
			JsonDocument jsonDocument = JsonDocument.Parse(json, default(JsonDocumentOptions));
			TrialGuard.LicenseRecord result;
			try
			{
				JsonElement rootElement = jsonDocument.RootElement;
				JsonElement okElement;
				// A missing or false status property yields null without logging; a missing
				// required field throws from GetProperty and is caught in RequestTrial.
				if (!rootElement.TryGetProperty(Resources.LazyStringTable.Py(), out okElement) || !okElement.GetBoolean())
				{
					result = null;
				}
				else
				{
					string machineKey = rootElement.GetProperty(Resources.LazyStringTable.OX()).GetString();
					string firstActivation = rootElement.GetProperty(Resources.LazyStringTable.PZ()).GetString();
					string latestActivation = rootElement.GetProperty(Resources.LazyStringTable.Ov()).GetString();
					int validDays = rootElement.GetProperty(Resources.LazyStringTable.Pz()).GetInt32();
					string returnedNonce = rootElement.GetProperty(Resources.LazyStringTable.OW()).GetString();
					string signature = rootElement.GetProperty(Resources.LazyStringTable.Ow()).GetString();
					if (machineKey != TrialGuard.GetMachineKey())
					{
						Logger.LogError(Resources.LazyStringTable.pA());
						result = null;
					}
					else if (returnedNonce != nonce)
					{
						Logger.LogError(Resources.LazyStringTable.pa());
						result = null;
					}
					else
					{
						// The signed payload is rebuilt from the reply fields in a fixed order
						// (machine key, first activation, latest activation, valid days, nonce),
						// so a change to any of them breaks the signature.
						string payload = Resources.LazyStringTable.pB() + machineKey + Resources.LazyStringTable.Of() + firstActivation + Resources.LazyStringTable.Of() + latestActivation + Resources.LazyStringTable.Of() + validDays.ToString() + Resources.LazyStringTable.Of() + returnedNonce;
						if (!TrialGuard.VerifyServerSignature(payload, signature))
						{
							Logger.LogError(Resources.LazyStringTable.pb());
							result = null;
						}
						else
						{
							// LastCheck starts at the local current time; the other dates come
							// from the signed payload fields.
							result = TrialGuard.LicenseRecord.FromSignedText(payload, signature, DateTime.UtcNow);
						}
					}
				}
			}
			finally
			{
				if (jsonDocument != null)
				{
					((IDisposable)jsonDocument).Dispose();
				}
			}
			return result;
		}

		private static bool VerifyServerSignature(string payload, string signature)
		{
			bool result;
			try
			{
				ECDsa ecdsa = ECDsa.Create();
				try
				{
					int bytesRead;
					ecdsa.ImportSubjectPublicKeyInfo(TrialGuard.GetPublicKeyBytes(), out bytesRead);
					// Expects a raw r||s signature (IEEE P1363) over the UTF-8 payload with
					// SHA-256; bad base64 or a bad key throws and yields false.
					result = ecdsa.VerifyData(Encoding.UTF8.GetBytes(payload), Convert.FromBase64String(signature), HashAlgorithmName.SHA256, DSASignatureFormat.IeeeP1363FixedFieldConcatenation);
				}
				finally
				{
					if (ecdsa != null)
					{
						((IDisposable)ecdsa).Dispose();
					}
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Called from the monitor: it asks the server for a renewed record and stores it, keeping
		/// the earlier first activation if the stored one predates the server's.
		/// </summary>
		private static void RefreshFromServer()
		{
			TrialGuard.EnsureInitialized();
			if (TrialGuard.activated)
			{
				return;
			}
			bool corrupted;
			TrialGuard.LicenseRecord stored = TrialGuard.MergeRecords(TrialGuard.ReadStoredRecords(out corrupted));
			// With no stored record this requests a new trial; otherwise it uses a different
			// endpoint string.
			TrialGuard.LicenseRecord fresh = TrialGuard.RequestTrial((stored == null) ? Resources.LazyStringTable.Pt() : Resources.LazyStringTable.pC());
			if (fresh == null)
			{
				return;
			}
			// Keeps the earlier start date in memory; note that Serialize writes the payload
			// rather than this field, so a reload reads FirstActivation from the payload again.
			if (stored != null && fresh.FirstActivation > stored.FirstActivation)
			{
				fresh.FirstActivation = stored.FirstActivation;
			}
			DateTime utcNow = DateTime.UtcNow;
			if (utcNow > fresh.LastCheck)
			{
				fresh.LastCheck = utcNow;
			}
			TrialGuard.StoreRecord(fresh.Serialize());
			Logger.LogInfo(Resources.LazyStringTable.pc() + fresh.FirstActivation.ToString(Resources.LazyStringTable.Jp()) + Resources.LazyStringTable.GetString105());
		}

		/// <summary>
		/// Reads the three stores in a fixed order; an absent store is skipped, and a present store
		/// that fails Deserialize sets corrupted instead of being added.
		/// </summary>
		private static List<TrialGuard.LicenseRecord> ReadStoredRecords(out bool corrupted)
		{
			corrupted = false;
			List<TrialGuard.LicenseRecord> list = new List<TrialGuard.LicenseRecord>();
			foreach (string text in new string[]
			{
				TrialGuard.ReadFileOrNull(TrialGuard.primaryStorePath),
				TrialGuard.ReadFileOrNull(TrialGuard.secondaryStorePath),
				TrialGuard.ReadRegistryValue()
			})
			{
				if (text != null)
				{
					TrialGuard.LicenseRecord record = TrialGuard.LicenseRecord.Deserialize(text);
					if (record == null)
					{
						corrupted = true;
					}
					else
					{
						list.Add(record);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Mutates and returns the first record in the list. Example: copies with first activation
		/// on days 1 and 3 merge to day 1, and the copy with the newer latest activation supplies
		/// the payload and signature. Returns null for an empty list.
		/// </summary>
		private static TrialGuard.LicenseRecord MergeRecords(List<TrialGuard.LicenseRecord> records)
		{
			TrialGuard.LicenseRecord merged = null;
			foreach (TrialGuard.LicenseRecord record in records)
			{
				if (merged == null)
				{
					merged = record;
				}
				else
				{
					if (record.FirstActivation < merged.FirstActivation)
					{
						merged.FirstActivation = record.FirstActivation;
					}
					if (record.LatestActivation > merged.LatestActivation)
					{
						merged.LatestActivation = record.LatestActivation;
						merged.Payload = record.Payload;
						merged.Signature = record.Signature;
					}
					if (record.LastCheck > merged.LastCheck)
					{
						merged.LastCheck = record.LastCheck;
					}
				}
			}
			return merged;
		}

		/// <summary>
		/// All three stores receive the same text, and each write logs and swallows its own
		/// failure, so one failing store does not stop the others.
		/// </summary>
		private static void StoreRecord(string text)
		{
			TrialGuard.WriteHiddenFile(TrialGuard.primaryStorePath, text);
			TrialGuard.WriteHiddenFile(TrialGuard.secondaryStorePath, text);
			TrialGuard.WriteRegistryValue(text);
		}

		public static void RepairStoredLicenses()
		{
			try
			{
				bool corrupted;
				// The non-short-circuit | forces the store count check and the corrupted flag to
				// be evaluated together: fewer than three valid copies or any rejected copy
				// triggers a rewrite.
				if (TrialGuard.initialized && TrialGuard.currentRecord != null && TrialGuard.ReadStoredRecords(out corrupted).Count < 3 | corrupted)
				{
					TrialGuard.StoreRecord(TrialGuard.currentRecord.Serialize());
				}
			}
			catch
			{
			}
		}

		private static string ReadFileOrNull(string path)
		{
			string result;
			try
			{
				result = (File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : null);
			}
			catch
			{
				result = null;
			}
			return result;
		}

		private static void WriteHiddenFile(string path, string text)
		{
			try
			{
				DirectoryInfo directoryInfo = Directory.CreateDirectory(Path.GetDirectoryName(path));
				try
				{
					// Failure to hide the directory is ignored; the file write still goes ahead.
					directoryInfo.Attributes |= FileAttributes.Hidden;
				}
				catch
				{
				}
				if (File.Exists(path))
				{
					try
					{
						// Clears the hidden attribute first, because File.WriteAllText fails when
						// overwriting a hidden file on Windows.
						File.SetAttributes(path, FileAttributes.Normal);
					}
					catch
					{
					}
				}
				File.WriteAllText(path, text, new UTF8Encoding(false));
				try
				{
					File.SetAttributes(path, FileAttributes.Hidden);
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(Resources.LazyStringTable.pD() + ex.Message);
			}
		}

		private static string ReadRegistryValue()
		{
			string result;
			try
			{
				using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(Resources.LazyStringTable.pd()))
				{
					// A missing key or a non-string value both read as null, just like a missing
					// file.
					result = ((registryKey != null) ? (registryKey.GetValue(Resources.LazyStringTable.pE()) as string) : null);
				}
			}
			catch
			{
				result = null;
			}
			return result;
		}

		private static void WriteRegistryValue(string text)
		{
			try
			{
				using (RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(Resources.LazyStringTable.pd()))
				{
					if (registryKey != null)
					{
						registryKey.SetValue(Resources.LazyStringTable.pE(), text, RegistryValueKind.String);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(Resources.LazyStringTable.pe() + ex.Message);
			}
		}

		private static string CreateNonce()
		{
			byte[] array = new byte[16];
			RandomNumberGenerator.Fill(array);
			// Base64 of 16 random bytes with the + and / characters replaced by letters and one
			// more substring replaced.
			return Convert.ToBase64String(array).Replace('+', 'A').Replace('/', 'B').Replace(Resources.LazyStringTable.pF(), Resources.LazyStringTable.GetString0());
		}

		/// <summary>
		/// The HMAC key is SHA-256 over the machine id bytes followed by a fixed UTF-8 string, so a
		/// stored record copied to another machine fails its MAC check.
		/// </summary>
		private static byte[] GetHmacKey()
		{
			byte[] result;
			using (SHA256 sha = SHA256.Create())
			{
				result = sha.ComputeHash(TrialGuard.Concat(MachineId.GetMachineId(), Encoding.UTF8.GetBytes(Resources.LazyStringTable.pf())));
			}
			return result;
		}

		private static byte[] Concat(byte[] first, byte[] second)
		{
			byte[] array = new byte[first.Length + second.Length];
			Buffer.BlockCopy(first, 0, array, 0, first.Length);
			Buffer.BlockCopy(second, 0, array, first.Length, second.Length);
			return array;
		}

		/// <summary>
		/// Starts true, so a path that never clears it leaves the guard blocked.
		/// </summary>
		private static bool blocked = true;

		private static int remainingDays = -1;

		private static readonly string primaryStorePath = Path.Combine(StoragePaths.BaseDirectory, Resources.LazyStringTable.pG(), Resources.LazyStringTable.pg());

		private static readonly string secondaryStorePath = Path.Combine(new string[]
		{
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
			Resources.LazyStringTable.pH(),
			Resources.LazyStringTable.ph(),
			Resources.LazyStringTable.pI(),
			Resources.LazyStringTable.pi()
		});

		/// <summary>
		/// Prefixes each line with a pass or fail marker; the log is passed by ref because
		/// DiagnosticLog is a struct, and a copy would lose the incremented count.
		/// </summary>
		private static void Check(string name, bool passed, ref TrialGuard.DiagnosticLog log)
		{
			log.Text.AppendLine((passed ? Resources.LazyStringTable.pj() : Resources.LazyStringTable.pJ()) + name);
			if (!passed)
			{
				log.FailureCount++;
			}
		}

		internal sealed class LicenseRecord
		{
			/// <summary>
			/// Builds an unsigned record with placeholder payload and signature, used only by the
			/// diagnostics; Deserialize rejects any serialized form of it.
			/// </summary>
			internal static TrialGuard.LicenseRecord CreateRecord(DateTime firstActivation, DateTime latestActivation, DateTime lastCheck, int validDays)
			{
				return new TrialGuard.LicenseRecord
				{
					FirstActivation = firstActivation,
					LatestActivation = latestActivation,
					LastCheck = lastCheck,
					ValidDays = validDays,
					Payload = Resources.LazyStringTable.Xy(),
					Signature = Resources.LazyStringTable.Xy()
				};
			}

			public static TrialGuard.LicenseRecord FromSignedText(string payload, string signature, DateTime lastCheck)
			{
				// Field indexes 2, 3 and 4 hold first activation, latest activation and valid
				// days; an unparsable day count falls back to 10.
				string[] array = payload.Split('|', StringSplitOptions.None);
				int days;
				return new TrialGuard.LicenseRecord
				{
					Payload = payload,
					Signature = signature,
					FirstActivation = TrialGuard.LicenseRecord.ParseUtc(array[2]),
					LatestActivation = TrialGuard.LicenseRecord.ParseUtc(array[3]),
					ValidDays = (int.TryParse(array[4], out days) ? days : 10),
					LastCheck = lastCheck
				};
			}

			/// <summary>
			/// Writes a header line, payload, signature, LastCheck and a trailing line, then
			/// appends an HMAC of that text after a separator. The activation dates and valid days
			/// are not written directly; Deserialize recovers them from the signed payload.
			/// </summary>
			public string Serialize()
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(Resources.LazyStringTable.XZ()).Append('\n');
				stringBuilder.Append(this.Payload).Append('\n');
				stringBuilder.Append(this.Signature).Append('\n');
				stringBuilder.Append(this.LastCheck.ToString(Resources.LazyStringTable.Jp())).Append('\n');
				stringBuilder.Append(Resources.LazyStringTable.Oo());
				string text = stringBuilder.ToString();
				string value = Convert.ToBase64String(new HMACSHA256(TrialGuard.GetHmacKey()).ComputeHash(Encoding.UTF8.GetBytes(text)));
				return text + Resources.LazyStringTable.mG() + value;
			}

			public static TrialGuard.LicenseRecord Deserialize(string text)
			{
				try
				{
					if (string.IsNullOrEmpty(text))
					{
						return null;
					}
					string[] array = text.Split('\n', StringSplitOptions.None);
					// Needs at least six newline-separated parts and a matching header line before
					// any cryptographic work is done.
					if (array.Length < 6 || array[0] != Resources.LazyStringTable.XZ())
					{
						return null;
					}
					// Rebuilds the MACed text by joining the first five parts with the same
					// separator string that Serialize places before the MAC.
					string body = string.Join(Resources.LazyStringTable.mG(), array, 0, 5);
					string storedMac = array[5];
					string computedMac = Convert.ToBase64String(new HMACSHA256(TrialGuard.GetHmacKey()).ComputeHash(Encoding.UTF8.GetBytes(body)));
					if (!TrialGuard.LicenseRecord.ConstantTimeEquals(storedMac, computedMac))
					{
						return null;
					}
					string payload = array[1];
					string signature = array[2];
					// A valid HMAC alone is not enough: the payload must also carry a valid server
					// signature, and its field 1 must equal this machine's key.
					if (!TrialGuard.VerifyServerSignature(payload, signature))
					{
						return null;
					}
					string[] fields = payload.Split('|', StringSplitOptions.None);
					if (fields.Length < 6 || fields[1] != TrialGuard.GetMachineKey())
					{
						return null;
					}
					int days;
					return new TrialGuard.LicenseRecord
					{
						Payload = payload,
						Signature = signature,
						FirstActivation = TrialGuard.LicenseRecord.ParseUtc(fields[2]),
						LatestActivation = TrialGuard.LicenseRecord.ParseUtc(fields[3]),
						ValidDays = (int.TryParse(fields[4], out days) ? days : 10),
						LastCheck = TrialGuard.LicenseRecord.ParseUtc(array[3])
					};
				}
				catch
				{
				}
				return null;
			}

			private static DateTime ParseUtc(string text)
			{
				// Strings without an offset are taken as UTC, and the result is always returned as
				// UTC.
				return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
			}

			/// <summary>
			/// Compares every character even after a mismatch, so the time taken does not depend on
			/// where the strings differ.
			/// </summary>
			private static bool ConstantTimeEquals(string left, string right)
			{
				if (left == null || right == null || left.Length != right.Length)
				{
					return false;
				}
				int difference = 0;
				for (int i = 0; i < left.Length; i++)
				{
					difference |= (int)(left[i] ^ right[i]);
				}
				return difference == 0;
			}

			public DateTime FirstActivation;

			public DateTime LatestActivation;

			public DateTime LastCheck;

			public int ValidDays;

			public string Payload;

			public string Signature;
		}

		[Serializable]
		private sealed class BackgroundMonitor
		{
			/// <summary>
			/// Waits 2.5 seconds, then loops until activated or a status has been published. It
			/// refreshes from the server on passes 0, 12, 24 and so on, or on every pass while
			/// offline, so about every 6 hours at the 30-minute sleep.
			/// </summary>
			internal void MonitorLoop()
			{
				Thread.Sleep(2500);
				int i = 0;
				for (;;)
				{
					try
					{
						if (TrialGuard.activated || TrialGuard.FinalStatus != null)
						{
							break;
						}
						if (i % 12 == 0 || TrialGuard.offline)
						{
							TrialGuard.RefreshFromServer();
						}
						bool? nowBlocked = TrialGuard.CheckStoredLicense();
						// Publishes a status only when the stored record's verdict differs from
						// the blocked value computed at startup, then stops the loop.
						if (nowBlocked != null && nowBlocked.GetValueOrDefault() != TrialGuard.blocked)
						{
							string text = nowBlocked.GetValueOrDefault() ? Resources.LazyStringTable.xA() : Resources.LazyStringTable.Xz();
							TrialGuard.FinalStatus = text;
							Logger.LogInfo(Resources.LazyStringTable.Pv() + TrialGuard.FinalStatus + Resources.LazyStringTable.xa());
							return;
						}
					}
					catch (Exception ex)
					{
						Logger.LogError(Resources.LazyStringTable.xB() + ex.Message);
					}
					Thread.Sleep(TrialGuard.offline ? TimeSpan.FromMinutes(5.0) : TimeSpan.FromMinutes(30.0));
					i++;
				}
			}

			public static ThreadStart ThreadEntry;

			public static readonly TrialGuard.BackgroundMonitor Instance = new TrialGuard.BackgroundMonitor();
		}

		[StructLayout(LayoutKind.Auto)]
		private struct DiagnosticLog
		{
			public StringBuilder Text;

			public int FailureCount;
		}
	}
}
