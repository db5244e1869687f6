using App.Access;
using App.Flyout;
using App.Settings;
using Resources;
using Xunit;

namespace App.Tests;

public class InfrastructureTests
{
	[Fact]
	public void DirectionPicksTextsAndDigits()
	{
		try
		{
			LocalizationHelper.SetRightToLeft(true);
			Assert.Equal("rtl", LocalizationHelper.SelectByDirection("rtl", "ltr"));
			Assert.Equal("-\u0663\u0660\u0665", NumberFormatting.ToLocalizedDigits(-305));
			NumberFormatting.InvariantDigitsOnly = true;
			Assert.Equal("305", NumberFormatting.FormatNumber(305));
			NumberFormatting.InvariantDigitsOnly = false;
			LocalizationHelper.SetRightToLeft(false);
			Assert.Equal("ltr", LocalizationHelper.SelectByDirection("rtl", "ltr"));
			Assert.Equal("305", NumberFormatting.FormatNumber(305));
		}
		finally
		{
			NumberFormatting.InvariantDigitsOnly = false;
			LocalizationHelper.SetRightToLeft(false);
		}
	}

	[Fact]
	public void AtomicWriteReplacesTheFileKeepsTheBackupAndLeavesNoTemporaryFile()
	{
		string folder = Path.Combine(StoragePaths.BaseDirectory, "atomic");
		string path = Path.Combine(folder, "file");
		StoragePaths.WriteFileAtomically(path, "one", false);
		StoragePaths.WriteFileAtomically(path, "two", true);
		Assert.Equal("two", File.ReadAllText(path));
		Assert.Equal("one", File.ReadAllText(path + LazyStringTable.GetString221()));
		Assert.Equal(2, Directory.GetFiles(folder).Length);
	}

	[Fact]
	public void LoggedLinesReachTheLogFile()
	{
		Logger.LogError("first failure");
		Logger.LogException("second failure", new InvalidOperationException("inner cause"));
		string log = File.ReadAllText(StoragePaths.GetFourthFilePath());
		Assert.Contains("first failure", log);
		Assert.Contains("inner cause", log);
	}
}
