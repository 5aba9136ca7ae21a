/*
 * Backs the Settings page: theme, download folder, file name templates and outside links. Every
 * change to a SettingsService value is saved at once by the PropertyChanged handler, while the
 * theme lives in PreferenceService, which ThemeSelected saves itself.
 */
using CommunityToolkit.Maui.Storage;
using CommunityToolkit.Mvvm.Input;
using Yosu.Services;
using Yosu.ViewModels.Framework;

namespace Yosu.ViewModels.Settings;

public partial class SettingsViewModel : BaseViewModel
{
    public const string GithubUrl = "https://github.com/";
    public const string DiscordUrl = "https://discord.com/";

    private readonly IDialogService _dialogs;

    public SettingsViewModel(PreferenceService preference, SettingsService settings, IDialogService dialogs)
    {
        Preference = preference;
        Settings = settings;
        _dialogs = dialogs;

        // The switches write straight into the settings, so every change is saved at once.
        Settings.PropertyChanged += (_, _) => Settings.Save();
    }

    public PreferenceService Preference { get; }

    public SettingsService Settings { get; }

    /// <summary>
    /// Picker index 0, 1, 2: the system's theme, light, dark.
    /// </summary>
    [RelayCommand]
    private void ThemeSelected(int index)
    {
        // A picker with nothing selected reports -1, which is ignored.
        if (index < 0)
            return;

        // The cast relies on AppTheme's values 0, 1 and 2 being Unspecified, Light and Dark, which
        // is the picker's order.
        Preference.AppTheme = (AppTheme)index;
        // The theme is applied to the running app first and then saved with the other preferences.
        Application.Current!.UserAppTheme = Preference.AppTheme;
        Preference.Save();
    }

    [RelayCommand]
    private async Task PickDownloadLocation()
    {
        var result = await FolderPicker.Default.PickAsync();
        // A cancelled pick keeps the current folder; a new one is saved by the PropertyChanged
        // handler.
        if (result.IsSuccessful)
            Settings.DownloadDir = result.Folder!.Path;
    }

    [RelayCommand]
    private async Task YoutubeFileNameTemplateTapped() =>
        Settings.YoutubeFileNameTemplate = await PromptTemplateAsync("Youtube", Settings.YoutubeFileNameTemplate);

    [RelayCommand]
    private async Task SoundcloudFileNameTemplateTapped() =>
        Settings.SoundCloudFileNameTemplate = await PromptTemplateAsync("Soundcloud", Settings.SoundCloudFileNameTemplate);

    [RelayCommand]
    private async Task SpotifyFileNameTemplateTapped() =>
        Settings.SpotifyFileNameTemplate = await PromptTemplateAsync("Spotify", Settings.SpotifyFileNameTemplate);

    /// <summary>
    /// The template entered; an empty or cancelled answer keeps the current one.
    /// </summary>
    private async Task<string> PromptTemplateAsync(string source, string current)
    {
        var answer = await _dialogs.PromptAsync($"{source} file name template",
            "$title, $author and $artist stand for the item's title and its author or artist.", current);
        // Trimmed, so " $title " becomes "$title"; setting the template it already holds raises no
        // change and so triggers no save.
        return string.IsNullOrWhiteSpace(answer) ? current : answer.Trim();
    }

    [RelayCommand]
    private Task Github() => Launcher.Default.OpenAsync(GithubUrl);

    [RelayCommand]
    private Task Discord() => Launcher.Default.OpenAsync(DiscordUrl);

    [RelayCommand]
    private Task GoBack() => Navigation.PopAsync();
}
