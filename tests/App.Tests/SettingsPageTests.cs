/*
 * Drives the settings page through its real controls: the theme picker, tap gestures bound to
 * view-model commands, switches, link image buttons and the back behavior. Each test reopens a
 * host over the same app data folder to check what was stored. The tests call no `Save`, so
 * anything that comes back after a restart must have been persisted by the page's own actions.
 */
using System.Windows.Input;
using Berry.Maui.Behaviors;
using Yosu.Services;
using Yosu.Views.Settings;

namespace App.Tests;

public class SettingsPageTests
{
    /// <summary>
    /// Clicks the button labelled "Settings" on the current page and expects the navigation stack
    /// to show a `SettingsPage`.
    /// </summary>
    private static SettingsPage Open(Headless.HeadlessHost host)
    {
        var navigation = host.Navigation();
        navigation.CurrentPage.GetVisualTreeDescendants().OfType<Button>().Single(b => b.Text == "Settings").SendClicked();
        return Assert.IsType<SettingsPage>(navigation.CurrentPage);
    }

    /// <summary>
    /// Finds the one tap recognizer whose command is the same object as the view-model property
    /// named `bindingPath`. `Single` throws if there are none or more than one.
    /// </summary>
    private static ICommand TapCommand(SettingsPage page, string bindingPath) =>
        page.GetVisualTreeDescendants().OfType<View>()
            .SelectMany(view => view.GestureRecognizers.OfType<TapGestureRecognizer>())
            .Single(tap => tap.Command is not null && tap.GetValue(TapGestureRecognizer.CommandProperty) == GetCommand(page, bindingPath))
            .Command;

    /// <summary>
    /// Reads the named property by reflection. A wrong name makes `GetProperty` return null, so the
    /// chained call throws.
    /// </summary>
    private static ICommand GetCommand(SettingsPage page, string name) =>
        (ICommand)page.BindingContext.GetType().GetProperty(name)!.GetValue(page.BindingContext)!;

    [Fact]
    public void PickedThemeIsAppliedAndKept()
    {
        var host = TestHost.Start();
        var page = Open(host);

        // Index 2 of the picker corresponds to `AppTheme.Dark`, as the assertions that follow
        // require.
        page.GetVisualTreeDescendants().OfType<Picker>().Single().SelectedIndex = 2;

        Assert.Equal(AppTheme.Dark, host.App!.UserAppTheme);
        var restarted = TestHost.Start(host.AppDataDirectory);
        Assert.Equal(AppTheme.Dark, restarted.Get<PreferenceService>().AppTheme);
        Assert.Equal(AppTheme.Dark, restarted.App!.UserAppTheme);
        // The reopened page must show the stored theme, not just the app applying it.
        Assert.Equal(2, Open(restarted).GetVisualTreeDescendants().OfType<Picker>().Single().SelectedIndex);
    }

    [Fact]
    public void FolderTemplatesAndSwitchesAreSavedAndCancelKeepsTheOldValue()
    {
        var host = TestHost.Start();
        var page = Open(host);
        var settings = host.Get<SettingsService>();
        var folder = TestHost.NewFolder();

        // The first pick returns the folder and the second returns null, as a cancel would. The
        // download dir must stay the folder after both.
        host.PickedFolders.Enqueue(folder);
        host.PickedFolders.Enqueue(null);
        TapCommand(page, "PickDownloadLocationCommand").Execute(null);
        TapCommand(page, "PickDownloadLocationCommand").Execute(null);
        Assert.Equal(folder, settings.DownloadDir);

        // The answers are consumed in tap order: "$title" for YouTube, an empty string for
        // SoundCloud and null for Spotify.
        host.PromptAnswers.Enqueue("$title");
        host.PromptAnswers.Enqueue("");
        host.PromptAnswers.Enqueue(null);
        TapCommand(page, "YoutubeFileNameTemplateTappedCommand").Execute(null);
        TapCommand(page, "SoundcloudFileNameTemplateTappedCommand").Execute(null);
        TapCommand(page, "SpotifyFileNameTemplateTappedCommand").Execute(null);
        // The SoundCloud template is captured after its tap, so the restart check compares against
        // whatever the empty answer left.
        var oldSoundcloudTemplate = settings.SoundCloudFileNameTemplate;
        Assert.Equal("$title", settings.YoutubeFileNameTemplate);

        // Turns off every switch on the page; the four flags checked below must all read false
        // after the restart.
        foreach (var toggle in page.GetVisualTreeDescendants().OfType<Switch>())
            toggle.IsToggled = false;

        var restarted = TestHost.Start(host.AppDataDirectory).Get<SettingsService>();
        Assert.Equal(folder, restarted.DownloadDir);
        Assert.Equal("$title", restarted.YoutubeFileNameTemplate);
        Assert.Equal(oldSoundcloudTemplate, restarted.SoundCloudFileNameTemplate);
        // After the null answer, the Spotify template must still read "$artist - $title".
        Assert.Equal("$artist - $title", restarted.SpotifyFileNameTemplate);
        Assert.False(restarted.AlwaysCheckForUpdates || restarted.ShouldInjectSubtitles || restarted.ShouldInjectTags || restarted.ShouldSkipExistingFiles);
    }

    [Fact]
    public void LinksOpenAndBackPops()
    {
        var host = TestHost.Start();
        var page = Open(host);

        // Only image buttons with a command count. `host.Opened` records the opened URIs in the
        // order they were executed.
        foreach (var button in page.GetVisualTreeDescendants().OfType<ImageButton>().Where(b => b.Command is not null))
            button.Command.Execute(null);
        Assert.Equal(["https://github.com/", "https://discord.com/"], host.Opened.Select(uri => uri.ToString()));

        // The first touch behavior with a command acts as the back control; running it must pop
        // the settings page.
        var back = page.GetVisualTreeDescendants().OfType<View>().SelectMany(v => v.Behaviors).OfType<TouchBehavior>().First(t => t.Command is not null);
        back.Command!.Execute(null);
        Assert.IsNotType<SettingsPage>(host.Navigation().CurrentPage);
    }
}
