using System.Runtime.CompilerServices;

namespace App.Tests;

internal static class TestSetup
{
	// The program keeps its files under the user's application data; tests get a folder of their own.
	[ModuleInitializer]
	internal static void UseTemporaryApplicationData()
	{
		string folder = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
	}
}
