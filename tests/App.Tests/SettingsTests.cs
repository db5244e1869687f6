/*
 * Tests that settings round-trip through the settings file, fall back when that file is damaged,
 * and bound out-of-range values, plus a test that the startup registry entry is written and
 * removed. Each settings test starts by rewriting the files on disk through WriteSettingsFile,
 * then calls AppSettings.Load and checks the getters.
 */
using System.Text.Json.Nodes;
using App.Settings;
using Microsoft.Win32;
using Resources;
using Xunit;

namespace App.Tests;

public class SettingsTests
{
	private static readonly string SettingsFile = StoragePaths.GetSettingsFilePath();

	/// <summary>
	/// Deletes the settings file and both of its suffixed siblings before anything else, whichever
	/// of the three paths is written, so no earlier test's files linger. A null text leaves no file
	/// at all.
	/// </summary>
	private static void WriteSettingsFile(string path, string text)
	{
		foreach (string file in new[] { SettingsFile, SettingsFile + LazyStringTable.GetString221(), SettingsFile + LazyStringTable.GetString902() })
			File.Delete(file);
		if (text != null)
		{
			Directory.CreateDirectory(StoragePaths.BaseDirectory);
			File.WriteAllText(path, text);
		}
	}

	[Fact]
	public void ChangedSettingsSurviveANewLoadAndResetRestoresTheDefaults()
	{
		// With no file, Load starts from the defaults, and the following assertion expects no
		// launch warning in that case.
		WriteSettingsFile(SettingsFile, null);
		AppSettings settings = AppSettings.Load();
		Assert.Null(settings.GetLaunchWarning());
		settings.SetLanguage(LazyStringTable.GetString331());
		settings.SetScreenshotFolder("/tmp/shots");
		settings.SetThemeName("ocean");
		settings.SetThemeMode(2);
		settings.SetTextSize(120);
		settings.SetPrimarySoundEnabled(false);
		settings.SetExcludeFromCapture(true);
		settings.GetHotkeys()[LazyStringTable.GetString294()] = "Ctrl+Shift+1";
		// 0xFF112233 is above int.MaxValue, so unchecked wraps it to the negative int -15654349,
		// the same bits that are stored.
		settings.RecentColors().Add(unchecked((int)0xFF112233));
		settings.Save();

		AppSettings loaded = AppSettings.Load();
		Assert.Equal(LazyStringTable.GetString331(), loaded.GetLanguage());
		Assert.Equal("/tmp/shots", loaded.GetScreenshotFolder());
		Assert.Equal("ocean", loaded.GetThemeName());
		Assert.Equal(2, loaded.GetThemeMode());
		Assert.Equal(120, loaded.GetTextSize());
		Assert.False(loaded.GetPrimarySoundEnabled());
		Assert.True(loaded.GetExcludeFromCapture());
		Assert.Equal("Ctrl+Shift+1", loaded.GetHotkeys()[LazyStringTable.GetString294()]);
		Assert.Equal(new[] { unchecked((int)0xFF112233) }, loaded.GetRecentColors());

		// The reset is checked through a fresh Load, so ResetToDefaults must write the file
		// itself.
		loaded.ResetToDefaults();
		AppSettings reset = AppSettings.Load();
		Assert.Equal(AppSettings.DefaultToolSizes[LazyStringTable.GetString8()], reset.GetToolSizes()[LazyStringTable.GetString8()]);
		Assert.Equal(24, reset.GetTextSize());
		Assert.Equal(1, reset.GetThemeMode());
		Assert.True(reset.GetPrimarySoundEnabled());
		Assert.Equal(AppSettings.DefaultHotkeys[LazyStringTable.GetString294()], reset.GetHotkeys()[LazyStringTable.GetString294()]);
		Assert.Empty(reset.GetRecentColors());
		// The screenshot folder is expected to survive the reset unchanged.
		Assert.Equal("/tmp/shots", reset.GetScreenshotFolder());
	}

	[Fact]
	public void ADamagedFileIsSetAsideAndTheBackupOrTheDefaultsLoad()
	{
		// Text that is not JSON: Load is expected to move it aside under the second suffix, give
		// the first warning, and leave the defaults in place.
		WriteSettingsFile(SettingsFile, "{ damaged");
		AppSettings settings = AppSettings.Load();
		Assert.Equal(LazyStringTable.GetString900(), settings.GetLaunchWarning());
		Assert.Equal(24, settings.GetTextSize());
		Assert.Equal("{ damaged", File.ReadAllText(SettingsFile + LazyStringTable.GetString902()));
		Assert.False(File.Exists(SettingsFile));

		// The sibling under the first suffix holds a valid object with 60, and the main file holds
		// "[]", which parses but is not an object. Load rejects it and reads 60 from the sibling
		// with the other warning.
		WriteSettingsFile(SettingsFile + LazyStringTable.GetString221(), new JsonObject { [LazyStringTable.GetString926()] = 60 }.ToJsonString());
		File.WriteAllText(SettingsFile, "[]");
		settings = AppSettings.Load();
		Assert.Equal(LazyStringTable.GetString901(), settings.GetLaunchWarning());
		Assert.Equal(60, settings.GetTextSize());
	}

	[Fact]
	public void OutOfRangeValuesAreRefusedOrClampedAsEachSettingSays()
	{
		// Expected results mix both outcomes. 150 becomes 100, the top of its range, while 250, 1,
		// 110 and 7 come back as values unrelated to their input. Inside the nested object only
		// the 5000 entry is replaced (by 24), and 40 stays.
		WriteSettingsFile(SettingsFile, new JsonObject
		{
			[LazyStringTable.GetString918()] = 250,
			[LazyStringTable.GetString924()] = 1,
			[LazyStringTable.GetString908()] = 110,
			[LazyStringTable.GetString945()] = 150,
			[LazyStringTable.GetString965()] = 7,
			[LazyStringTable.GetString922()] = new JsonObject { [LazyStringTable.GetString894()] = 5000, [LazyStringTable.GetString5()] = 40 },
		}.ToJsonString());
		AppSettings settings = AppSettings.Load();
		Assert.Equal(9, settings.GetBrushSize());
		Assert.Equal(5, settings.GetBlurStrength());
		Assert.Equal(0, settings.GetVideoScale());
		Assert.Equal(100, settings.GetPrimarySoundVolume());
		Assert.Equal(3, settings.GetThemeMode());
		Assert.Equal(24, settings.GetToolSizes()[LazyStringTable.GetString894()]);
		Assert.Equal(40, settings.GetToolSizes()[LazyStringTable.GetString5()]);
	}

	[Fact]
	public void RunAtStartupWritesAndRemovesTheRunEntry()
	{
		// Mono keeps the registry under the user's home: keys the test creates are removed again and
		// an entry that was there before is put back.
		string created = null;
		// Walks up the run key one backslash segment at a time while the key is missing. For a
		// missing "A\B\C" under an existing "A", created ends as "A\B", the topmost key SetStartup
		// will create. A path with no backslash trims to "" and ends the loop.
		for (string path = StartupRegistry.RunKey; path.Length > 0 && Registry.CurrentUser.OpenSubKey(path) == null; path = path.Substring(0, Math.Max(0, path.LastIndexOf('\\'))))
			created = path;
		// Registry.GetValue returns null when the key or the value is absent, so null here means
		// there is nothing to restore.
		object before = Registry.GetValue(Registry.CurrentUser.Name + "\\" + StartupRegistry.RunKey, StartupRegistry.EntryName, null);
		try
		{
			StartupRegistry.SetStartup(true, true);
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StartupRegistry.RunKey))
				Assert.Equal("\"" + System.Windows.Forms.Application.ExecutablePath + "\" " + StartupRegistry.SilentArgument, key.GetValue(StartupRegistry.EntryName));
			StartupRegistry.SetStartup(false, false);
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StartupRegistry.RunKey))
				Assert.Null(key.GetValue(StartupRegistry.EntryName));
		}
		finally
		{
			// Runs even when an assertion fails, so the user's registry is left as it was found.
			if (created != null)
				Registry.CurrentUser.DeleteSubKeyTree(created);
			if (before != null)
				Registry.SetValue(Registry.CurrentUser.Name + "\\" + StartupRegistry.RunKey, StartupRegistry.EntryName, before);
		}
	}
}
