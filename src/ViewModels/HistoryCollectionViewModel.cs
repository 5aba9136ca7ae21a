/*
 * Turns the stored history into grouped list items and runs the history page's commands. Load
 * filters and sorts the entries into _matches, and LoadMore then moves them a page at a time into
 * per-source groups in Entities, so the list holds only the pages loaded so far. Each entry keeps
 * one item in _items across loads, so a running download keeps its status and progress through
 * searches and refreshes. Commands that change the history save it through PreferenceService and
 * then call Load, which resets the groups and the selection.
 */
using System.Collections.ObjectModel;
using System.Text.Json;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Storage;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Notifications.ViewModels;
using Notifications.Views;
using Yosu.Models;
using Yosu.Services;
using Yosu.ViewModels.Components;
using Yosu.ViewModels.Framework;

namespace Yosu.ViewModels;

/// <summary>
/// The download history: entries grouped by source, newest first, shown a page at a time, with
/// search, selection, clearing, export and import, and each entry's menu and download.
/// </summary>
public partial class HistoryCollectionViewModel : BaseViewModel
{
    /// <summary>
    /// With 45 matches, Load shows 20, one LoadMore adds 20 more, and the next adds the last 5.
    /// </summary>
    public const int PageSize = 20;

    private readonly PreferenceService preference;
    private readonly AudioService audioService;
    private readonly IDialogService dialogs;

    private readonly Dictionary<HistoryEntry, DownloadViewModel> _items = [];
    /// <summary>
    /// LoadMore pages through this list by counting the items already shown, so it must stay in
    /// step with Entities; Load replaces both together.
    /// </summary>
    private List<DownloadViewModel> _matches = [];
    /// <summary>
    /// Set while SelectionChanged updates the checkbox, so SelectOrUnselectAll ignores that change.
    /// </summary>
    private bool _isSyncingSelectAll;

    [ObservableProperty]
    public partial string Title { get; set; } = "History";

    [ObservableProperty]
    public partial ObservableCollection<ListGroup<DownloadViewModel>> Entities { get; set; } = [];

    [ObservableProperty]
    public partial string? Query { get; set; }

    [ObservableProperty]
    public partial bool IsSelectAllChecked { get; set; }

    [ObservableProperty]
    public partial bool IsBusy { get; set; }

    [ObservableProperty]
    public partial bool IsLoading { get; set; }

    [ObservableProperty]
    public partial bool IsRefreshing { get; set; }

    [ObservableProperty]
    public partial object? SelectedEntity { get; set; }

    [ObservableProperty]
    public partial IList<object> SelectedEntities { get; set; } = new ObservableCollection<object>();

    [ObservableProperty]
    public partial SelectionMode SelectionMode { get; set; } = SelectionMode.Single;

    public HistoryCollectionViewModel(PreferenceService preference, AudioService audioService, IDialogService dialogs)
    {
        this.preference = preference;
        this.audioService = audioService;
        this.dialogs = dialogs;
        Load();
    }

    /// <summary>
    /// The items paged in so far, group by group; their count is where the next page starts in
    /// _matches.
    /// </summary>
    private IEnumerable<DownloadViewModel> Shown => Entities.SelectMany(group => group);

    /// <summary>
    /// Reads the history from the store and shows the first page of the entries that match the query.
    /// </summary>
    public void Load()
    {
        // An empty or whitespace query matches every entry; otherwise the trimmed query must
        // appear in the title or the author, ignoring case, so " beat" finds "Heartbeat".
        _matches = preference.History
            .Select(entry => _items.TryGetValue(entry, out var item) ? item : _items[entry] = DownloadViewModel.Create(entry))
            .Where(item => string.IsNullOrWhiteSpace(Query)
                || item.Title.Contains(Query.Trim(), StringComparison.OrdinalIgnoreCase)
                || item.Author.Contains(Query.Trim(), StringComparison.OrdinalIgnoreCase))
            .OrderByDescending(item => item.Entry.Date)
            .ToList();

        // Both are replaced, so the groups start empty and no item stays selected that the new
        // list may not show.
        Entities = [];
        SelectedEntities = new ObservableCollection<object>();
        LoadMore();
    }

    [RelayCommand]
    private void QueryChanged() => Load();

    [RelayCommand]
    private void Refresh()
    {
        IsRefreshing = true;
        // Rereads the stored history before rebuilding, so saved changes the list hasn't seen yet
        // show up.
        preference.Load();
        Load();
        IsRefreshing = false;
    }

    /// <summary>
    /// Appends the next page of entries to their groups.
    /// </summary>
    [RelayCommand]
    private void LoadMore()
    {
        IsLoading = true;
        // Skips as many matches as are already shown: with 45 matches the second call takes items
        // 20 to 39, and a fourth call takes none.
        foreach (var item in _matches.Skip(Shown.Count()).Take(PageSize))
        {
            // Groups are named by Source.ToString(), which Enum.Parse below reads back.
            var name = item.Entry.Source.ToString();
            var group = Entities.FirstOrDefault(g => g.Name == name);
            if (group is null)
            {
                group = new ListGroup<DownloadViewModel>(name, []);
                // Counts the groups whose source value is smaller: with Youtube and Spotify
                // groups, a new Soundcloud group goes in at index 1, between them. Items in a
                // group stay newest first because _matches is.
                var index = Entities.TakeWhile(g => Enum.Parse<SourceType>(g.Name) < item.Entry.Source).Count();
                Entities.Insert(index, group);
            }

            group.Add(item);
        }

        IsLoading = false;
    }

    [RelayCommand]
    private void SelectionChanged()
    {
        _isSyncingSelectAll = true;
        // True only when something is selected and every shown item is; an empty list leaves the
        // box unchecked.
        IsSelectAllChecked = SelectedEntities.Count > 0 && SelectedEntities.Count == Shown.Count();
        _isSyncingSelectAll = false;
    }

    [RelayCommand]
    private void SelectOrUnselectAll()
    {
        // Skips checkbox changes made by SelectionChanged, so matching the checkbox to the
        // selection never in turn selects or clears every item.
        if (_isSyncingSelectAll)
            return;

        // Select all takes only the shown items, not matches that are not yet paged in; the new
        // collection replaces the old one, so SelectedEntities raises its change notification.
        SelectedEntities = IsSelectAllChecked
            ? new ObservableCollection<object>(Shown)
            : new ObservableCollection<object>();
    }

    /// <summary>
    /// Long press: turns on multiple selection with the pressed item selected.
    /// </summary>
    [RelayCommand]
    private void EnableMultiSelectWithParameter(object item)
    {
        SelectionMode = SelectionMode.Multiple;
        // The item is added by replacing the collection, for the same notification, and is never
        // added twice.
        if (!SelectedEntities.Contains(item))
            SelectedEntities = new ObservableCollection<object>(SelectedEntities.Append(item));
        SelectionChanged();
    }

    [RelayCommand]
    private async Task ClearSelected()
    {
        var selected = SelectedEntities.OfType<DownloadViewModel>().ToList();
        if (selected.Count == 0)
        {
            await dialogs.AlertAsync("Clear selected", "No items are selected.");
            return;
        }

        if (!await dialogs.ConfirmAsync("Clear selected", $"Remove {selected.Count} selected item(s) from the history?"))
            return;

        foreach (var item in selected)
            preference.History.Remove(item.Entry);
        preference.Save();
        // Clearing ends the multiple selection that a long press turned on.
        SelectionMode = SelectionMode.Single;
        Load();
    }

    [RelayCommand]
    private async Task ClearAll()
    {
        if (!await dialogs.ConfirmAsync("Clear all", "Remove every item from the history?"))
            return;

        preference.History.Clear();
        preference.Save();
        Load();
    }

    /// <summary>
    /// Writes the history as JSON into a folder the user picks.
    /// </summary>
    [RelayCommand]
    private async Task Export()
    {
        var result = await FolderPicker.Default.PickAsync();
        if (!result.IsSuccessful)
            return;

        // The name is stamped with the local time to the second, so exports made at different
        // seconds don't overwrite each other.
        var filePath = Path.Combine(result.Folder!.Path, $"History_{DateTime.Now:yyyyMMdd_HHmmss}.json");
        await RunWithLoadingPopupAsync("Exporting...", () =>
            File.WriteAllTextAsync(filePath, JsonSerializer.Serialize(preference.History, PreferenceService.SerializerOptions)));
        await Toast.Make($"History exported to {filePath}").Show();
    }

    /// <summary>
    /// Merges the entries of a picked history file that the history lacks.
    /// </summary>
    [RelayCommand]
    private async Task Import()
    {
        var file = await FilePicker.Default.PickAsync(new PickOptions { PickerTitle = "Pick a history file" });
        if (file is null)
            return;

        List<HistoryEntry>? entries = null;
        await RunWithLoadingPopupAsync("Importing...", async () =>
        {
            try
            {
                // Only JSON errors are caught, so a malformed file ends in the alert below, while
                // a failed read still throws after the popup closes.
                entries = JsonSerializer.Deserialize<List<HistoryEntry>>(await File.ReadAllTextAsync(file.FullPath), PreferenceService.SerializerOptions);
            }
            catch (JsonException)
            {
            }
        });

        // A JSON null, an empty list, or any entry that is null or has no URL rejects the whole
        // file, and nothing is merged.
        if (entries is null || entries.Count == 0 || entries.Any(entry => entry?.Url is null))
        {
            await dialogs.AlertAsync("Import", "The file is not a history file.");
            return;
        }

        // known.Add returns false for a pair it already holds, so entries already in the history
        // and repeats within the file are skipped: with (Youtube, u1) stored and a file of u1, u2,
        // u2, only the first u2 is added.
        var known = preference.History.Select(entry => (entry.Source, entry.Url)).ToHashSet();
        preference.History.AddRange(entries.Where(entry => known.Add((entry.Source, entry.Url))));
        preference.Save();
        Load();
        await Toast.Make($"{entries.Count} history entries imported").Show();
    }

    private async Task RunWithLoadingPopupAsync(string text, Func<Task> run)
    {
        var popup = new LoadingPopup(new LoadingPopupViewModel { LoadingText = text });
        var page = Application.Current!.Windows[0].Page!;
        // The popup and IsBusy go up before the work, and the finally takes them down even when
        // the work throws; the exception still reaches the caller.
        page.ShowPopup(popup);
        IsBusy = true;
        try
        {
            await run();
        }
        finally
        {
            IsBusy = false;
            popup.Close();
        }
    }

    [RelayCommand]
    private Task OpenUrl(DownloadViewModel item) => Launcher.Default.OpenAsync(item.Url);

    [RelayCommand]
    private async Task CopyUrl(DownloadViewModel item)
    {
        await Clipboard.Default.SetTextAsync(item.Url);
        await Toast.Make("Url copied").Show();
    }

    [RelayCommand]
    private Task ViewErrorMessage(DownloadViewModel item) => dialogs.AlertAsync("Error", item.ErrorMessage ?? "");

    /// <summary>
    /// Downloads the item; once finished, it is kept in the history with today's date.
    /// </summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private async Task Download(DownloadViewModel item)
    {
        // The source is disposed when the method returns, after the finally below has cleared the
        // item's reference, so a later cancel finds null and does nothing.
        using var cancellation = new CancellationTokenSource();
        // Concurrent executions are allowed, so each item's run holds its own source.
        item.CancellationTokenSource = cancellation;
        // A restarted item drops the error left by its last failure.
        item.ErrorMessage = null;
        item.Status = DownloadStatus.Enqueued;
        try
        {
            item.Status = DownloadStatus.Started;
            item.FilePath = await audioService.DownloadAsync(item.Entity, item, cancellation.Token);
            // Ends the bar at a determinate 100%, whatever the last report was.
            item.Report(1);
            item.Status = DownloadStatus.Completed;

            // A finished download dates the entry now, adds it back if it was cleared from the
            // history in the meantime, and saves.
            item.Entry.Date = DateTime.Now;
            if (!preference.History.Contains(item.Entry))
                preference.History.Add(item.Entry);
            preference.Save();
        }
        catch (OperationCanceledException)
        {
            // Cancellation ends here, TaskCanceledException included, so the general catch below
            // never marks it as failed.
            item.Status = DownloadStatus.Canceled;
        }
        catch (Exception ex)
        {
            // Any other error is kept for ViewErrorMessage, and the failed status brings up the
            // menu that offers it.
            item.ErrorMessage = ex.Message;
            item.Status = DownloadStatus.Failed;
        }
        finally
        {
            item.CancellationTokenSource = null;
        }
    }

    [RelayCommand]
    private void CancelDownload(DownloadViewModel item) => item.CancellationTokenSource?.Cancel();

    /// <summary>
    /// The same run as Download, and it may also run alongside other downloads.
    /// </summary>
    [RelayCommand(AllowConcurrentExecutions = true)]
    private Task RestartDownload(DownloadViewModel item) => Download(item);
}
