/*
 * Wraps one history entry as a list item with its download status, progress, error and file path.
 * Create picks the subclass from the entry's entity type, and each subclass reads the title and
 * author from its own source's item. HistoryCollectionViewModel drives a download through Status,
 * Report and CancellationTokenSource, and the three CanShow properties turn the status into the
 * context menu to show.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Gress;
using Yosu.Models;
using YoutubeExplode.Videos;
using SoundCloudTrack = SoundCloudExplode.Tracks.Track;
using SpotifyTrack = SpotifyExplode.Tracks.Track;

namespace Yosu.ViewModels.Components;

/// <summary>
/// A new item starts at None, the enum's default; Download sets Enqueued and then Started right
/// away.
/// </summary>
public enum DownloadStatus
{
    None,
    Enqueued,
    Started,
    Completed,
    Failed,
    Canceled,
}

/// <summary>
/// One history entry as a list item: its entity, download status and progress.
/// </summary>
public abstract partial class DownloadViewModel(HistoryEntry entry) : ObservableObject, IProgress<double?>
{
    public HistoryEntry Entry { get; } = entry;

    public object Entity => Entry.Entity!;

    public string Url => Entry.Url!;

    public abstract string Title { get; }

    public abstract string Author { get; }

    /// <summary>
    /// Each change also notifies the three CanShow properties, since they are computed from the
    /// status; every status falls into exactly one of them.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(CanShowInitialContextMenu))]
    [NotifyPropertyChangedFor(nameof(CanShowDownloadingContextMenu))]
    [NotifyPropertyChangedFor(nameof(CanShowDownloadFailedContextMenu))]
    public partial DownloadStatus Status { get; set; }

    [ObservableProperty]
    public partial Percentage PercentageProgress { get; set; }

    [ObservableProperty]
    public partial bool IsProgressIndeterminate { get; set; }

    [ObservableProperty]
    public partial string? ErrorMessage { get; set; }

    [ObservableProperty]
    public partial string? FilePath { get; set; }

    /// <summary>
    /// Set only while HistoryCollectionViewModel.Download runs and null otherwise, so a cancel with
    /// no download running does nothing.
    /// </summary>
    public CancellationTokenSource? CancellationTokenSource { get; set; }

    public bool CanShowInitialContextMenu => Status is DownloadStatus.None or DownloadStatus.Canceled or DownloadStatus.Completed;

    public bool CanShowDownloadingContextMenu => Status is DownloadStatus.Enqueued or DownloadStatus.Started;

    public bool CanShowDownloadFailedContextMenu => Status is DownloadStatus.Failed;

    /// <summary>
    /// A fraction of the download, or null while its size is unknown.
    /// </summary>
    public void Report(double? fraction)
    {
        // Null gives an indeterminate bar at 0%; 0.25 gives a determinate 25%.
        IsProgressIndeterminate = fraction is null;
        PercentageProgress = Percentage.FromFraction(fraction ?? 0);
    }

    /// <summary>
    /// The discard arm also matches a null entity, so an entry with no item throws here.
    /// </summary>
    public static DownloadViewModel Create(HistoryEntry entry) => entry.Entity switch
    {
        Video => new YoutubeDownloadViewModel(entry),
        SoundCloudTrack => new SoundcloudDownloadViewModel(entry),
        SpotifyTrack => new SpotifyDownloadViewModel(entry),
        _ => throw new ArgumentException("The entry holds no item.", nameof(entry)),
    };
}

public class YoutubeDownloadViewModel(HistoryEntry entry) : DownloadViewModel(entry)
{
    public Video Video => Entry.Video!;

    public override string Title => Video.Title;

    public override string Author => Video.Author.ChannelTitle;
}

public class SoundcloudDownloadViewModel(HistoryEntry entry) : DownloadViewModel(entry)
{
    public SoundCloudTrack Track => Entry.SoundcloudTrack!;

    public override string Title => Track.Title ?? "";

    /// <summary>
    /// The user name comes first, then the publisher's artist, then an empty string.
    /// </summary>
    public override string Author => Track.User?.Username ?? Track.PublisherMetadata?.Artist ?? "";
}

public class SpotifyDownloadViewModel(HistoryEntry entry) : DownloadViewModel(entry)
{
    public SpotifyTrack Track => Entry.SpotifyTrack!;

    public override string Title => Track.Title;

    /// <summary>
    /// Two artists named A and B give "A, B"; a track with no artists gives an empty string.
    /// </summary>
    public override string Author => string.Join(", ", Track.Artists.Select(artist => artist.Name));
}
