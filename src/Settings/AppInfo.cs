using System.Reflection;

namespace App.Settings;

/// <summary>
/// Version and build facts of the running assembly, for the About box and the log.
/// </summary>
internal static class AppInfo
{
    private static readonly Assembly assembly = typeof(AppInfo).Assembly;

    public static string GetVersionText() => assembly.GetName().Version.ToString(3);

    public static DateTime GetBuildDate() => File.GetLastWriteTime(assembly.Location);

    public static string GetLocalizedLabel() => assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
}
