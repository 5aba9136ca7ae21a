/*
 * Opens the history page from the History button of a headless app and works it through its own
 * menu, its controls and its view model's commands: grouping by source, item labels, search,
 * paging, multi-select with clearing, and export, clear-all and import. Answers to file and folder
 * picks and to confirmations are queued on the host beforehand. Changes are checked as saved by
 * starting a second app on the same data directory.
 */
using System.Text.Json;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.Input;
using Plugin.ContextMenuContainer;
using Yosu.Models;
using Yosu.Services;
using Yosu.ViewModels;
using Yosu.ViewModels.Components;
using Yosu.Views;

namespace App.Tests;

public class HistoryPageTests
{
    private static (HistoryCollectionView Page, HistoryCollectionViewModel ViewModel) Open(Headless.HeadlessHost host)
    {
        var navigation = host.Navigation();
        // Clicks History as a user would, then asserts that the page now on top is the history
        // page.
        navigation.CurrentPage.GetVisualTreeDescendants().OfType<Button>().Single(b => b.Text == "History").SendClicked();
        var page = Assert.IsType<HistoryCollectionView>(navigation.CurrentPage);
        return (page, (HistoryCollectionViewModel)page.BindingContext);
    }

    /// <summary>
    /// The first ContextMenuContainer found is taken as the page's own menu. Its entry's command is
    /// awaited with a null parameter.
    /// </summary>
    private static Task RunMenu(HistoryCollectionView page, string text) =>
        ((IAsyncRelayCommand)page.GetVisualTreeDescendants().OfType<ContextMenuContainer>().First()
            .MenuItems.Single(item => item.Text == text).Command).ExecuteAsync(null);

    private static string WriteHistoryFile(List<HistoryEntry> entries)
    {
        var path = Path.Combine(TestHost.NewFolder(), "history.json");
        // Written with the app's own serializer options, so the file is in the form that Import
        // reads.
        File.WriteAllText(path, JsonSerializer.Serialize(entries, PreferenceService.SerializerOptions));
        return path;
    }

    private static View Realize(HistoryCollectionView page, object item)
    {
        var collectionView = page.GetVisualTreeDescendants().OfType<CollectionView>().Single();
        var view = (View)((DataTemplateSelector)collectionView.ItemTemplate).SelectTemplate(item, collectionView).CreateContent();
        view.BindingContext = item;
        view.Parent = collectionView;
        return view;
    }

    [Fact]
    public void EntriesAreGroupedBySourceAndSearched()
    {
        var host = TestHost.Start();
        var preference = host.Get<PreferenceService>();
        // The three sample entries plus a YouTube video nine days old. The expected counts show
        // one sample per source.
        preference.History = [.. Samples.History(DateTime.Now), HistoryEntry.Create(Samples.Video("Older song", "aaaaaaaaaaa"), DateTime.Now.AddDays(-9))];
        preference.Save();
        // Saved, then opened in a new app, so the page shows what was persisted.
        var (page, viewModel) = Open(TestHost.Start(host.AppDataDirectory));

        Assert.Equal(["Youtube:2", "Soundcloud:1", "Spotify:1"], viewModel.Entities.Select(g => $"{g.Name}:{g.Count}"));
        // The nine-day-old entry comes after the recent one within its group.
        Assert.Equal(["Never Gonna Give You Up", "Older song"], viewModel.Entities[0].Select(item => item.Title));
        var collectionView = page.GetVisualTreeDescendants().OfType<CollectionView>().Single();
        // The header shows the group's name, and the footer shows "Total records: " followed by
        // its count.
        var (header, footer) = ((Label)collectionView.GroupHeaderTemplate.CreateContent(), (Label)collectionView.GroupFooterTemplate.CreateContent());
        header.BindingContext = footer.BindingContext = viewModel.Entities[0];
        Assert.Equal(("Youtube", "Total records: 2"), (header.Text, footer.Text));

        // Each item's label texts are joined with "|". FormattedText is used where a label has no
        // plain Text.
        var labels = viewModel.Entities.SelectMany(g => g).Select(item => Realize(page, item))
            .Select(view => string.Join("|", view.GetVisualTreeDescendants().OfType<Label>().Select(l => l.Text ?? l.FormattedText?.ToString())))
            .ToList();
        // Index 1 is "Older song", so index 2 is the SoundCloud item and index 3 the Spotify item.
        Assert.StartsWith("3:33|Never Gonna Give You Up|Rick Astley", labels[0]);
        Assert.StartsWith("Ocean Waves|Sea Sounds|1.5K • 2:05", labels[2]);
        Assert.StartsWith("Blinding Lights|The Weeknd|3:20", labels[3]);
        Assert.IsType<YoutubeVideoItemView>(Realize(page, viewModel.Entities[0][0]));

        // Setting only the bar's text filters the list, so the bar alone passes the query on.
        // "WEEKND" matches "The Weeknd" whatever the case.
        page.GetVisualTreeDescendants().OfType<SearchBar>().Single().Text = "WEEKND";
        Assert.Equal(["Spotify:1"], viewModel.Entities.Select(g => $"{g.Name}:{g.Count}"));
        // Changing Query directly filters nothing until QueryChangedCommand runs.
        viewModel.Query = "";
        viewModel.QueryChangedCommand.Execute(null);
        Assert.Equal(4, viewModel.Entities.Sum(g => g.Count));
    }

    [Fact]
    public void LoadMoreAppendsTheNextPage()
    {
        var host = TestHost.Start();
        var preference = host.Get<PreferenceService>();
        // 25 entries a minute apart, so "Track 0" is the newest and "Track 24" the oldest.
        preference.History = Enumerable.Range(0, 25).Select(i => HistoryEntry.Create(Samples.SoundcloudTrack($"Track {i}"), DateTime.Now.AddMinutes(-i))).ToList();
        preference.Save();
        var viewModel = host.Get<HistoryCollectionViewModel>();
        viewModel.RefreshCommand.Execute(null);
        // The first load shows one page of PageSize items.
        Assert.Equal(HistoryCollectionViewModel.PageSize, viewModel.Entities.Single().Count);
        viewModel.LoadMoreCommand.Execute(null);
        // LoadMore appends the rest, ending with the oldest entry.
        Assert.Equal(25, viewModel.Entities.Single().Count);
        Assert.Equal("Track 24", viewModel.Entities.Single().Last().Title);
    }

    [Fact]
    public async Task LongPressSelectAllAndClearSelected()
    {
        var host = TestHost.Start();
        host.PickedFiles.Enqueue(WriteHistoryFile(Samples.History(DateTime.Now)));
        var (page, viewModel) = Open(host);
        await RunMenu(page, "Import");

        // With nothing selected, Clear Selected only shows a dialog.
        await RunMenu(page, "Clear Selected");
        Assert.Equal("Clear selected: No items are selected.", host.Dialogs.Last());

        var first = viewModel.Entities[0][0];
        // The long-press command turns on multiple selection with the pressed item selected and
        // select-all left unchecked.
        viewModel.EnableMultiSelectWithParameterCommand.Execute(first);
        Assert.Equal(SelectionMode.Multiple, viewModel.SelectionMode);
        Assert.Equal([first], viewModel.SelectedEntities);
        Assert.False(viewModel.IsSelectAllChecked);

        // Checking the page's single CheckBox selects all three items.
        page.GetVisualTreeDescendants().OfType<CheckBox>().Single().IsChecked = true;
        Assert.Equal(3, viewModel.SelectedEntities.Count);

        // Dropping one item and running SelectionChangedCommand clears the select-all check.
        viewModel.SelectedEntities = new List<object>(viewModel.SelectedEntities.Skip(1));
        viewModel.SelectionChangedCommand.Execute(null);
        Assert.False(viewModel.IsSelectAllChecked);
        Assert.Equal(2, viewModel.SelectedEntities.Count);

        // The queued "no" makes the first clear change nothing. The second clear has no answer
        // queued, which the host takes as yes, so the two selected items go and only YouTube
        // remains.
        host.Confirmations.Enqueue(false);
        await RunMenu(page, "Clear Selected");
        Assert.Equal(3, host.Get<PreferenceService>().History.Count);
        await RunMenu(page, "Clear Selected");
        Assert.Equal(["Youtube"], viewModel.Entities.Select(g => g.Name));

        var restarted = TestHost.Start(host.AppDataDirectory).Get<PreferenceService>();
        Assert.Equal(SourceType.Youtube, Assert.Single(restarted.History).Source);
    }

    [Fact]
    public async Task ExportClearAllAndImportBack()
    {
        var host = TestHost.Start();
        var folder = TestHost.NewFolder();
        var bad = Path.Combine(folder, "bad.json");
        // Valid JSON that is not a list of history entries.
        File.WriteAllText(bad, "{\"not\": \"a history\"}");
        host.PickedFiles.Enqueue(WriteHistoryFile(Samples.History(DateTime.Now)));
        host.PickedFolders.Enqueue(folder);
        var (page, viewModel) = Open(host);
        var preference = host.Get<PreferenceService>();
        await RunMenu(page, "Import");

        string? shownWhileExporting = null;
        // Keeps the label text of the first popup added to the navigation while exporting.
        host.Navigation().ChildAdded += (_, e) => shownWhileExporting ??= (e.Element as Popup)?.GetVisualTreeDescendants().OfType<Label>().Single().Text;
        var spinnerSeen = false;
        foreach (var indicator in page.GetVisualTreeDescendants().OfType<ActivityIndicator>())
            indicator.PropertyChanged += (_, _) => spinnerSeen |= indicator.IsRunning && indicator.IsVisible;
        await RunMenu(page, "Export");
        Assert.Equal("Exporting...", shownWhileExporting);
        Assert.True(spinnerSeen);
        // Exactly one file named History_*.json is written to the picked folder.
        var exported = Assert.Single(Directory.GetFiles(folder, "History_*.json"));

        // No confirmation is queued, which counts as yes, so history and list are both emptied.
        await RunMenu(page, "Clear All");
        Assert.Empty(preference.History);
        Assert.Empty(viewModel.Entities);

        host.PickedFiles.Enqueue(bad);
        await RunMenu(page, "Import");
        // The bad file is rejected with a dialog and history stays empty.
        Assert.Equal("Import: The file is not a history file.", host.Dialogs.Last());
        Assert.Empty(preference.History);

        host.PickedFiles.Enqueue(exported);
        host.PickedFiles.Enqueue(exported);
        await RunMenu(page, "Import");
        await RunMenu(page, "Import");
        // Importing the same export twice still leaves one entry per source, so the second import
        // added no duplicates, and the saved count agrees.
        Assert.Equal(["Youtube:1", "Soundcloud:1", "Spotify:1"], viewModel.Entities.Select(g => $"{g.Name}:{g.Count}"));
        Assert.Equal(3, TestHost.Start(host.AppDataDirectory).Get<PreferenceService>().History.Count);
    }
}
