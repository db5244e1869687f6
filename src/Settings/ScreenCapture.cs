/*
 * Captures a screen rectangle into a 24-bit bitmap, draws an optional overlay on it, and saves it
 * as a PNG file named from the date, time and a sequence number. CaptureAndSave runs CaptureBitmap
 * and then SaveBitmap, whose SaveToNewFile call reserves a file through EnsureFolder,
 * BuildFileName and NextSequenceNumber. The image is then written on a background task recorded in
 * the static PendingTasks list so that WaitForTasks can wait for it. Folder and write failures are
 * logged and sent as text to listeners, and the image can also go to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Flyout;
using Resources;

namespace App.Settings;

internal sealed class ScreenCapture : IDisposable
{
	/// <summary>
	/// Group 1 of a match must hold the number that NextSequenceNumber parses from an existing file
	/// name.
	/// </summary>
	private static readonly Regex SequencePattern = new(LazyStringTable.GetString601(), RegexOptions.CultureInvariant);

	private readonly AppSettings settings;
	/// <summary>
	/// Filled by one directory scan per folder per instance; keys lose trailing backslashes and
	/// ignore case, so "C:\Shots\" and "c:\shots" share an entry.
	/// </summary>
	private readonly Dictionary<string, long> highestSequenceByFolder = new(StringComparer.OrdinalIgnoreCase);
	private string savedPath;
	private Action<string> savedListeners;
	/// <summary>
	/// Only the latest failing folder is remembered, so repeats of one folder are reported once,
	/// but failures alternating between two folders are reported each time.
	/// </summary>
	private string lastFailedFolder;
	private Action<Graphics, Rectangle> overlay;

	private static readonly List<Task> PendingTasks = new();

	public ScreenCapture(AppSettings settings)
	{
		this.settings = settings;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddSavedListener(Action<string> listener)
	{
		savedListeners = (Action<string>)Delegate.Combine(savedListeners, listener);
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveSavedListener(Action<string> listener)
	{
		savedListeners = (Action<string>)Delegate.Remove(savedListeners, listener);
	}

	private static string GetDefaultFolder()
	{
		return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), LazyStringTable.GetString585());
	}

	public string GetSavedPath()
	{
		return savedPath;
	}

	private void SetSavedPath(string path)
	{
		savedPath = path;
	}

	/// <summary>
	/// Falls back to the default folder when the setting is blank or cannot be created;
	/// CreateDirectory does nothing for an existing folder, and a failure on the default folder
	/// propagates.
	/// </summary>
	public string EnsureFolder()
	{
		var folder = string.IsNullOrWhiteSpace(settings.GetScreenshotFolder()) ? null : settings.GetScreenshotFolder();
		if (folder != null)
		{
			try
			{
				Directory.CreateDirectory(folder);
				return folder;
			}
			catch (Exception ex)
			{
				ReportFolderError(folder, ex);
			}
		}

		Directory.CreateDirectory(GetDefaultFolder());
		return GetDefaultFolder();
	}

	private void ReportFolderError(string folder, Exception error)
	{
		if (string.Equals(lastFailedFolder, folder, StringComparison.OrdinalIgnoreCase)) return;

		lastFailedFolder = folder;
		Logger.LogError(LazyStringTable.GetString586() + error.Message);
		RaiseMessage(LocalizationHelper.SelectByDirection(LazyStringTable.GetString587() + folder + LazyStringTable.GetString588(), LazyStringTable.GetString589() + folder + LazyStringTable.GetString590()), null);
	}

	/// <summary>
	/// With a context the listeners run later on that context; without one they run at once on the
	/// calling thread.
	/// </summary>
	private void RaiseMessage(string message, SynchronizationContext context = null)
	{
		if (context != null)
		{
			context.Post(delegate { savedListeners?.Invoke(message); }, null);
		}
		else
		{
			savedListeners?.Invoke(message);
		}
	}

	public static Rectangle CursorScreenBounds()
	{
		return Screen.FromPoint(Cursor.Position).Bounds;
	}

	public Action<Graphics, Rectangle> GetOverlay()
	{
		return overlay;
	}

	public void SetOverlay(Action<Graphics, Rectangle> value)
	{
		overlay = value;
	}

	public Bitmap CaptureBitmap(Rectangle area)
	{
		NativeWindowMethods.DwmFlush();

		// A zero width or height makes the Bitmap constructor throw. The caller owns the result;
		// if copying fails, the bitmap is disposed here and the exception is rethrown.
		var bitmap = new Bitmap(area.Width, area.Height, PixelFormat.Format24bppRgb);
		try
		{
			using Graphics graphics = Graphics.FromImage(bitmap);
			NativeWindowMethods.CopyScreenRegionIncludingLayered(graphics, area);
			try
			{
				// Overlay errors are logged and swallowed so a faulty overlay still leaves a
				// usable capture.
				GetOverlay()?.Invoke(graphics, area);
			}
			catch (Exception ex)
			{
				Logger.LogError(LazyStringTable.GetString591() + ex.Message);
			}
		}
		catch
		{
			bitmap.Dispose();
			throw;
		}

		return bitmap;
	}

	public Bitmap CaptureAndSave(Rectangle area, out string path)
	{
		var bitmap = CaptureBitmap(area);
		try
		{
			path = SaveBitmap(bitmap);
			return bitmap;
		}
		catch
		{
			bitmap.Dispose();
			throw;
		}
	}

	public string SaveBitmap(Bitmap bitmap)
	{
		SoundPlayback.PlayPrimary();

		// The path is chosen and opened before the PNG data is written, so the file may still be
		// incomplete when this returns.
		var path = SaveToNewFile(bitmap);
		if (IsCopyToClipboardEnabled())
		{
			// Copies a clone so the caller can dispose the original while the clipboard step is
			// still deferred.
			var copy = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), bitmap.PixelFormat);
			if (SynchronizationContext.Current != null)
			{
				UiThreadWatchdog.RunWhenIdle(delegate
				{
					CopyToClipboard(copy, false);
					copy.Dispose();
				});
			}
			else
			{
				CopyToClipboard(copy, false);
				copy.Dispose();
			}
		}

		SetSavedPath(path);
		Logger.LogInfo(LazyStringTable.GetString592() + bitmap.Width + LazyStringTable.GetString113() + bitmap.Height + LazyStringTable.GetString105());

		return path;
	}

	public bool IsCopyToClipboardEnabled()
	{
		return settings.GetScreenshotToClipboard();
	}

	public static void CopyToClipboard(Image image, bool withPng = false)
	{
		try
		{
			if (!withPng)
			{
				using var plain = new Bitmap(image);
				// Retries five times 60 ms apart, and true keeps the data on the clipboard after
				// the process exits.
				Clipboard.SetDataObject(plain, true, 5, 60);
				return;
			}

			// The white-backed flattened copy gives an opaque image to readers of the plain bitmap
			// format, while the PNG stream keeps the original pixels.
			using var flattened = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
			using (var graphics = Graphics.FromImage(flattened))
			{
				graphics.Clear(Color.White);
				graphics.DrawImage(image, 0, 0, image.Width, image.Height);
			}

			using var pngStream = new MemoryStream();
			image.Save(pngStream, ImageFormat.Png);

			var data = new DataObject();
			data.SetData(DataFormats.Bitmap, true, flattened);
			data.SetData(LazyStringTable.GetString593(), false, pngStream);

			Clipboard.SetDataObject(data, true, 5, 60);
		}
		catch (Exception ex)
		{
			Logger.LogError(LazyStringTable.GetString594() + ex.Message);
		}
	}

	public static void TrackTask(Task task)
	{
		lock (PendingTasks)
		{
			PendingTasks.RemoveAll(pending => pending.IsCompleted);
			if (!task.IsCompleted)
			{
				PendingTasks.Add(task);
			}
		}
	}

	public static void WaitForTasks()
	{
		Task[] tasks;
		lock (PendingTasks)
		{
			tasks = PendingTasks.ToArray();
		}

		try
		{
			// Returns after at most 5000 ms even if writes are still running, and ignores faults
			// from the tasks.
			Task.WaitAll(tasks, 5000);
		}
		catch
		{
		}
	}

	public string SaveToNewFile(Bitmap bitmap)
	{
		LicenseManager.CheckLicenseAtStartup();
		IntegrityScheduler.RunCountdownTick();

		var folder = EnsureFolder();

		const int maxAttempts = 5;
		// A name collision moves on because every attempt draws a fresh sequence number; after
		// five failed attempts an IOException is thrown.
		for (var attempt = 0; attempt < maxAttempts; attempt++)
		{
			var filePath = Path.Combine(folder, BuildFileName(folder) + LazyStringTable.GetString206());

			FileStream stream;
			try
			{
				// CreateNew fails on an existing file, so the name is reserved on disk before the
				// background write starts.
				stream = new FileStream(filePath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
			}
			catch (IOException) when (File.Exists(filePath))
			{
				continue;
			}
			catch (Exception ex) when ((ex is IOException || ex is UnauthorizedAccessException) && !string.Equals(folder, GetDefaultFolder(), StringComparison.OrdinalIgnoreCase))
			{
				// IO or access errors outside the default folder move the remaining attempts to
				// the default folder; the same errors there propagate.
				ReportFolderError(folder, ex);
				folder = GetDefaultFolder();
				Directory.CreateDirectory(folder);
				continue;
			}

			var syncContext = SynchronizationContext.Current;
			Bitmap copy;
			try
			{
				// The task saves its own clone, so the caller may dispose the bitmap as soon as
				// this returns.
				copy = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), bitmap.PixelFormat);
			}
			catch
			{
				stream.Dispose();
				try { File.Delete(filePath); } catch { }
				throw;
			}

			Task task = null;
			task = Task.Run(delegate
			{
				try
				{
					using (stream)
					using (copy)
					{
						copy.Save(stream, ImageFormat.Png);
						stream.Flush(true);
					}
				}
				catch (Exception ex)
				{
					Logger.LogException(LazyStringTable.GetString2336(), ex);
					// A failed write deletes the partial file and sends the base error to
					// listeners on the context that was current when the save began.
					try { File.Delete(filePath); } catch { }
					RaiseMessage(LocalizationHelper.SelectByDirection(LazyStringTable.GetString2337() + ex.GetBaseException().Message + LazyStringTable.GetString2338(), LazyStringTable.GetString2339() + ex.GetBaseException().Message + LazyStringTable.GetString2340()), syncContext);
				}
				finally
				{
					lock (PendingTasks)
					{
						PendingTasks.Remove(task);
					}
				}
			});

			lock (PendingTasks)
			{
				if (!task.IsCompleted)
				{
					PendingTasks.Add(task);
				}
			}

			return filePath;
		}

		throw new IOException(LocalizationHelper.SelectByDirection(LazyStringTable.GetString595(), LazyStringTable.GetString596()));
	}

	private string BuildFileName(string folder)
	{
		var now = DateTime.Now;
		var datePart = now.ToString(LazyStringTable.GetString597(), System.Globalization.CultureInfo.InvariantCulture);
		var timePart = now.ToString(LazyStringTable.GetString598(), System.Globalization.CultureInfo.InvariantCulture);
		return datePart + LazyStringTable.GetString599() + timePart + LazyStringTable.GetString599() + NextSequenceNumber(folder).ToString(LazyStringTable.GetString600(), System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Returns one more than the larger of the stored counter and the folder's highest file number,
	/// then stores it: stored 41 and highest 57 give 58. A missing or unparsable counter file
	/// counts as 0, and the counter path takes no folder argument.
	/// </summary>
	private long NextSequenceNumber(string folder)
	{
		long stored = 0;

		if (File.Exists(StoragePaths.GetSequenceFilePath()))
		{
			long.TryParse(File.ReadAllText(StoragePaths.GetSequenceFilePath()).Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out stored);
		}

		var key = folder.TrimEnd('\\');
		if (!highestSequenceByFolder.TryGetValue(key, out var highest))
		{
			// Runs only when the folder has no cached value, so later files from elsewhere are
			// missed, though the stored counter keeps numbers rising.
			foreach (var file in Directory.EnumerateFiles(folder, LazyStringTable.GetString399()))
			{
				var match = SequencePattern.Match(Path.GetFileNameWithoutExtension(file));
				if (match.Success && long.TryParse(match.Groups[1].Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var number) && number > highest)
				{
					highest = number;
				}
			}

			highestSequenceByFolder[key] = highest;
		}

		var next = Math.Max(stored, highest) + 1;
		StoragePaths.WriteFileAtomically(StoragePaths.GetSequenceFilePath(), next.ToString(System.Globalization.CultureInfo.InvariantCulture), false);
		return next;
	}

	public void Dispose()
	{
	}
}
