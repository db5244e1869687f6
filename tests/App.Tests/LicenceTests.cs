/*
 * Exercises TrialGuard and LicenseManager with times taken from DateTime.UtcNow. It covers
 * evaluating trial records built in the test, rejecting records and keys made without the server's
 * signature, and refusing access on a first start. The tuples are compared against the values that
 * EvaluateLicense returns.
 */
using App.Settings;
using Xunit;

namespace App.Tests;

public class LicenceTests
{
	[Fact]
	public void TrialCountsDaysLeftEndsAfterItsDaysAndEndsWhenTheClockIsSetBack()
	{
		DateTime now = DateTime.UtcNow;
		// With 10 as the last argument, a record whose times start three days back gives 7 days
		// left, and one ten days back gives -1 with no access. Times a day ahead of now set the
		// last flag, the case where the clock was set back.
		Assert.Equal((true, 7, false), TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(now.AddDays(-3), now.AddDays(-3), now.AddDays(-1), 10), now));
		Assert.Equal((false, -1, false), TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(now.AddDays(-10), now.AddDays(-10), now.AddDays(-5), 10), now));
		Assert.Equal((false, -1, true), TrialGuard.EvaluateLicense(TrialGuard.LicenseRecord.CreateRecord(now.AddDays(-2), now.AddDays(1), now.AddDays(1), 10), now));
	}

	[Fact]
	public void RecordsAndLicencesMadeHereWithoutTheServersSignatureAreRejected()
	{
		DateTime now = DateTime.UtcNow;
		// A record serialised here comes back null on Deserialize, because it carries no server
		// signature.
		Assert.Null(TrialGuard.LicenseRecord.Deserialize(TrialGuard.LicenseRecord.CreateRecord(now, now, now, 10).Serialize()));
		LicenseManager.WriteLicenseFile("ABCD-1234-EFGH-5678");
		// The licence file returns the key exactly as written, but IsLicensed still refuses it.
		Assert.Equal("ABCD-1234-EFGH-5678", LicenseManager.ReadLicenseFile(out bool transient));
		Assert.False(transient);
		Assert.False(LicenseManager.IsLicensed());
		Assert.Null(LicenseManager.GetOverrideKey());
	}

	[Fact]
	public void FirstStartWithoutLicenceOrTrialIsRefusedAndASaveRecordsAnExit()
	{
		Assert.False(LicenseManager.HasAccess());
		Assert.True(TrialGuard.IsOffline());
		// CheckLicenseAtStartup does not end the process. It leaves a pending exit request, which
		// here has code 5 and a non-empty message.
		LicenseManager.CheckLicenseAtStartup();
		AntiTamperGuard.ExitRequest exit = AntiTamperGuard.GetPendingExit();
		Assert.Equal(5, exit.GetExitCode());
		Assert.False(string.IsNullOrEmpty(exit.GetMessage()));
	}
}
