/*
 * Drives the history page's one SoundCloud item through its context menus against a local
 * MediaServer, checking status, progress, file name, tags, cancelling, failure with retry and the
 * skip-existing switch, plus two AudioService helpers called directly. Setup builds the page and
 * the item's view, and Menu then runs menu entries the way a tap would. Each test gets a fresh
 * host and download folder, and MediaServer.Requests counts what was fetched. Persistence is
 * checked by starting a second app on the same data directory.
 */
using CommunityToolkit.Mvvm.Input;
using Plugin.ContextMenuContainer;
using Yosu.Controls;
using Yosu.Models;
using Yosu.Services;
using Yosu.ViewModels;
using Yosu.ViewModels.Components;
using YoutubeExplode.Videos.Streams;

namespace App.Tests;

public class DownloadTests
{
    /// <summary>
    /// The history page with one SoundCloud entry whose transcoding is served at <paramref name="url"/>,
    /// and that entry's item view as the list shows it.
    /// </summary>
    private static (Headless.HeadlessHost Host, SoundcloudDownloadViewModel Item, View View) Setup(string url)
    {
        var host = TestHost.Start();
        // A fresh, empty download folder, so the file-count check after a cancel sees only this
        // test's files.
        host.Get<SettingsService>().DownloadDir = TestHost.NewFolder();
        // The entry is dated three days back so that the first test can show a download re-dates
        // it to today.
        host.Get<PreferenceService>().History = [HistoryEntry.Create(Samples.SoundcloudTrack(url: url), DateTime.Now.AddDays(-3))];
        host.Get<HistoryCollectionViewModel>().Load();
        host.Navigation().CurrentPage.GetVisualTreeDescendants().OfType<Button>().Single(b => b.Text == "History").SendClicked();
        var page = host.Navigation().CurrentPage;
        // Entities holds groups of items, so Single().Single() also asserts exactly one group
        // holding exactly one item.
        var item = (SoundcloudDownloadViewModel)((HistoryCollectionViewModel)page.BindingContext).Entities.Single().Single();

        var collectionView = page.GetVisualTreeDescendants().OfType<CollectionView>().Single();
        // The item view is built as the list would build it, from the template the selector picks
        // for this item, then bound to the item and parented to the collection view so it sits in
        // the page's tree.
        var view = (View)((DataTemplateSelector)collectionView.ItemTemplate).SelectTemplate(item, collectionView).CreateContent();
        view.BindingContext = item;
        view.Parent = collectionView;
        return (host, item, view);
    }

    /// <summary>
    /// Runs an item menu's entry the way the menu does: its command with its parameter.
    /// </summary>
    private static Task Menu(View view, string text)
    {
        // Each menu is a Yosu.Controls.ContentView whose Grid holds the ContextMenuContainer as
        // its first child. Only visible menus are searched, so Single fails when the entry is not
        // on the menu of the item's current state.
        var menuItem = view.GetVisualTreeDescendants().OfType<Yosu.Controls.ContentView>().Where(menu => menu.IsVisible)
            .SelectMany(menu => ((ContextMenuContainer)((Grid)menu.Content).Children[0]).MenuItems).Single(item => item.Text == text);
        // Async commands are awaited through ExecuteAsync so the caller waits for the whole
        // download. Other commands run on a worker task.
        return menuItem.Command is IAsyncRelayCommand command
            ? command.ExecuteAsync(menuItem.CommandParameter)
            : Task.Run(() => menuItem.Command.Execute(menuItem.CommandParameter));
    }

    /// <summary>
    /// The visible menu's type names the item's state, for example InitialContextMenu before a
    /// download and again after it.
    /// </summary>
    private static string[] VisibleMenus(View view) => view.GetVisualTreeDescendants().OfType<Yosu.Controls.ContentView>()
        .Where(menu => menu.IsVisible).Select(menu => menu.GetType().Name).ToArray();

    [Fact]
    public async Task ServedTrackDownloadsWithProgressTagsAndHistory()
    {
        using var server = new MediaServer(MediaServer.FreePort());
        var (host, item, view) = Setup(server.Url("ocean.mp3"));
        var progress = new List<double>();
        item.PropertyChanged += (_, e) =>
        {
            if (e.PropertyName == nameof(item.PercentageProgress))
                progress.Add(item.PercentageProgress.Value);
        };
        Assert.Equal(["InitialContextMenu"], VisibleMenus(view));

        await Menu(view, "Download");

        Assert.Equal(DownloadStatus.Completed, item.Status);
        // The name is the sample's artist and title joined by " - ", with the server's .mp3
        // extension.
        var file = Path.Combine(host.Get<SettingsService>().DownloadDir, "Sea Sounds - Ocean Waves.mp3");
        Assert.Equal(file, item.FilePath);
        // A value strictly between 0 and 100 shows that progress was reported during the transfer
        // and not only at its end.
        Assert.Contains(progress, value => value is > 0 and < 100);
        Assert.Equal(100, progress.Last());
        // The item's progress bar shows 1.0, the fraction for 100%.
        Assert.Equal(1.0, view.GetVisualTreeDescendants().OfType<Yosu.Controls.ProgressBar>().Single().Progress);
        Assert.Equal(["InitialContextMenu"], VisibleMenus(view));

        using (var tags = TagLib.File.Create(file))
        {
            Assert.Equal("Ocean Waves", tags.Tag.Title);
            Assert.Equal(["Sea Sounds"], tags.Tag.Performers);
            Assert.Equal("Ocean Waves", tags.Tag.Album);
        }

        await Menu(view, "Open");
        await Menu(view, "Copy url");
        Assert.Equal(item.Url, host.Opened.Single().ToString());
        Assert.Equal(item.Url, host.ClipboardText);

        // A second app on the same data directory reads the saved history, and the entry's date is
        // now today rather than three days back.
        var entry = Assert.Single(TestHost.Start(host.AppDataDirectory).Get<PreferenceService>().History);
        Assert.Equal(DateTime.Today, entry.Date.Date);
    }

    [Fact]
    public async Task CancelStopsTheDownloadAndRemovesThePartialFile()
    {
        // The 40 ms argument slows the serving so the download is still running when it is
        // cancelled.
        using var server = new MediaServer(MediaServer.FreePort(), TimeSpan.FromMilliseconds(40));
        var (host, item, view) = Setup(server.Url("slow.mp3"));

        // The download is not awaited here, so the test can cancel it while it runs.
        var download = Menu(view, "Download");
        // Polls until the first progress is reported, so the cancel lands mid-transfer.
        while (item.PercentageProgress.Value == 0)
            await Task.Delay(10);
        Assert.Equal(["DownloadingContextMenu"], VisibleMenus(view));
        await Menu(view, "Cancel");
        // Awaiting the download lets it finish its cleanup before the folder is checked.
        await download;

        Assert.Equal(DownloadStatus.Canceled, item.Status);
        Assert.Empty(Directory.GetFiles(host.Get<SettingsService>().DownloadDir));
    }

    [Fact]
    public async Task FailureShowsItsErrorAndRetrySucceeds()
    {
        // Nothing listens on this port yet, so the first download's connection is refused.
        var port = MediaServer.FreePort();
        var (host, item, view) = Setup($"http://127.0.0.1:{port}/later.mp3");

        await Menu(view, "Download");
        Assert.Equal(DownloadStatus.Failed, item.Status);
        Assert.Equal(["DownloadFailedContextMenu"], VisibleMenus(view));
        await Menu(view, "See Error");
        Assert.Equal($"Error: {item.ErrorMessage}", host.Dialogs.Single());
        Assert.Contains("refused", item.ErrorMessage, StringComparison.OrdinalIgnoreCase);

        // The server now listens on the same port, so the retry reaches the same address and
        // succeeds.
        using var server = new MediaServer(port);
        await Menu(view, "Retry Download");
        Assert.Equal(DownloadStatus.Completed, item.Status);
        Assert.True(File.Exists(item.FilePath));
    }

    [Fact]
    public async Task ExistingFileIsSkippedOnlyWhenThatSwitchIsOn()
    {
        using var server = new MediaServer(MediaServer.FreePort());
        var (host, item, view) = Setup(server.Url("ocean.mp3"));
        var settings = host.Get<SettingsService>();
        // With tags off, the downloaded file can be compared byte for byte with MediaServer.Mp3.
        settings.ShouldInjectTags = false;
        var file = Path.Combine(settings.DownloadDir, "Sea Sounds - Ocean Waves.mp3");
        File.WriteAllText(file, "already here");

        await Menu(view, "Download");
        // No request was made: the existing file was skipped without contacting the server, and
        // its content was left as it was.
        Assert.Equal(0, server.Requests);
        Assert.Equal("already here", File.ReadAllText(file));

        settings.ShouldSkipExistingFiles = false;
        // With the switch off, the same download fetches once and overwrites the file.
        await Menu(view, "Download");
        Assert.Equal(1, server.Requests);
        Assert.Equal(MediaServer.Mp3, File.ReadAllBytes(file));
    }

    [Fact]
    public void FileNameFollowsTheTemplateWithUnsafeCharactersReplaced()
    {
        var host = TestHost.Start();
        var settings = host.Get<SettingsService>();

        // The third argument fills both $artist and $author. Each of "/", ":", "?" and "*" becomes
        // "_", so "AC/DC: Live?" gives "AC_DC_ Live_" and "Band*" gives "Band_".
        var path = host.Get<AudioService>().GetFilePath("$artist - $title ($author)", "AC/DC: Live?", "Band*", "mp3");

        Assert.Equal(Path.Combine(settings.DownloadDir, "Band_ - AC_DC_ Live_ (Band_).mp3"), path);
    }

    [Fact]
    public void AudioStreamIsTheFirstThatFitsThePreferredFormats()
    {
        // Bitrate is kbps times 1024, and each URL differs by its bitrate.
        static AudioOnlyStreamInfo Stream(string container, string codec, long kbps) =>
            new("https://example.invalid/" + kbps, new Container(container), new FileSize(1000), new Bitrate(kbps * 1024), codec, null, null);

        var mp4Low = Stream("mp4", "mp4a.40.5", 48);
        var mp4 = Stream("mp4", "mp4a.40.2", 130);
        var opus = Stream("webm", "opus", 160);
        // The answer does not follow list order. mp4 wins over both others wherever it appears.
        // Without it opus wins over mp4Low, and mp4Low is picked over the vorbis stream.
        Assert.Same(mp4, AudioService.ChooseAudioStream([opus, mp4Low, mp4]));
        Assert.Same(opus, AudioService.ChooseAudioStream([opus, mp4Low]));
        Assert.Same(mp4Low, AudioService.ChooseAudioStream([Stream("webm", "vorbis", 30), mp4Low]));
    }
}
