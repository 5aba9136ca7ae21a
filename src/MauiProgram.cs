/*
 * Builds the dependency container the app runs on. Settings stores are loaded when they are first
 * resolved. Services, view models and the main page are singletons, while the history view and the
 * settings page are made new for each request. The host callback runs after every app registration
 * and before the build.
 */
using Yosu.Services;
using Yosu.ViewModels;
using Yosu.ViewModels.Settings;
using Yosu.Views;
using Yosu.Views.Settings;

namespace Yosu;

public static class MauiProgram
{
    /// <summary>
    /// Builds the app. The platform host may add its own services (such as its dialogs) through
    /// <paramref name="configureHost"/>; they replace the app's.
    /// </summary>
    public static MauiApp CreateMauiApp(Action<MauiAppBuilder>? configureHost = null)
    {
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<App>();

        builder.Services.AddSingleton<IDialogService, DialogService>();
        // The factory loads the stored values before handing the object out, so every consumer
        // gets loaded settings.
        builder.Services.AddSingleton(_ => Loaded(new PreferenceService()));
        builder.Services.AddSingleton(_ => Loaded(new SettingsService()));
        builder.Services.AddSingleton<HttpClient>();
        builder.Services.AddSingleton<AudioService>();

        builder.Services.AddSingleton<HistoryCollectionViewModel>();
        builder.Services.AddSingleton<SettingsViewModel>();

        builder.Services.AddSingleton<MainPage>();
        builder.Services.AddTransient<HistoryCollectionView>();
        builder.Services.AddTransient<SettingsPage>();

        // Runs after the app's registrations, so a service the host registers again wins when a
        // single instance of that service is resolved.
        configureHost?.Invoke(builder);
        return builder.Build();
    }

    /// <summary>
    /// Loads the settings object in place and returns it, so the call fits inside a factory lambda.
    /// </summary>
    private static T Loaded<T>(T settings) where T : Cogwheel.SettingsBase
    {
        settings.Load();
        return settings;
    }
}
