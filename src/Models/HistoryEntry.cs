using System.Text.Json.Serialization;
using Yosu.ViewModels.Components;
using YoutubeExplode.Videos;
using SoundCloudTrack = SoundCloudExplode.Tracks.Track;
using SpotifyTrack = SpotifyExplode.Tracks.Track;

namespace Yosu.Models;

/// <summary>
/// One downloaded item of the history: its source, when it was downloaded, and the item itself,
/// kept under the property of its source's type.
/// </summary>
public class HistoryEntry
{
    public SourceType Source { get; set; }

    public DateTime Date { get; set; }

    public Video? Video { get; set; }

    public SoundCloudTrack? SoundcloudTrack { get; set; }

    public SpotifyTrack? SpotifyTrack { get; set; }

    [JsonIgnore]
    public object? Entity => Source switch
    {
        SourceType.Youtube => Video,
        SourceType.Soundcloud => SoundcloudTrack,
        SourceType.Spotify => SpotifyTrack,
        _ => null,
    };

    /// <summary>
    /// The address that tells two entries of one source apart.
    /// </summary>
    [JsonIgnore]
    public string? Url => Entity switch
    {
        Video video => video.Url,
        SoundCloudTrack track => track.PermalinkUrl,
        SpotifyTrack track => track.Url,
        _ => null,
    };

    public static HistoryEntry Create(object entity, DateTime date) => entity switch
    {
        Video video => new() { Source = SourceType.Youtube, Date = date, Video = video },
        SoundCloudTrack track => new() { Source = SourceType.Soundcloud, Date = date, SoundcloudTrack = track },
        SpotifyTrack track => new() { Source = SourceType.Spotify, Date = date, SpotifyTrack = track },
        _ => throw new ArgumentException($"{entity.GetType().Name} has no history source.", nameof(entity)),
    };
}
