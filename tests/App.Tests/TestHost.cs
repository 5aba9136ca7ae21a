using Headless;
using Microsoft.Extensions.DependencyInjection;

// The stand-ins are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests;

/// <summary>
/// Starts the app headless over a new app data folder, as the host program does.
/// </summary>
public static class TestHost
{
    public static HeadlessHost Start(string? appDataDirectory = null)
    {
        var host = HeadlessHost.Install(appDataDirectory ?? NewFolder());
        host.Start();
        return host;
    }

    public static string NewFolder() => Directory.CreateTempSubdirectory("app-tests-").FullName;

    public static T Get<T>(this HeadlessHost host) where T : notnull => host.MauiApp!.Services.GetRequiredService<T>();

    public static NavigationPage Navigation(this HeadlessHost host) => (NavigationPage)host.Window!.Page!;
}
