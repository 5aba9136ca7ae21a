/*
 * Holds the app's preference settings: fixed tables of selectable colors and audio formats, a
 * source-generated JSON serializer context, and settings exposed as change-notifying properties.
 * Each [ObservableProperty] partial property gets a generated implementation that raises
 * property-change notifications when its value is assigned. For BlockedStores and History, only
 * assigning a new collection raises a notification; adding or removing items in place does not.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Cogwheel;
using CommunityToolkit.Mvvm.ComponentModel;
using Gress;
using Microsoft.Extensions.DependencyInjection;
using SoundCloudExplode.Tracks;
using SpotifyExplode.Tracks;
using YoutubeExplode.Videos;

namespace Yosu.Services;

public partial class PreferenceService
{
    // SourceGen presets
    [JsonSerializable(typeof(PreferenceService))]
    [JsonSerializable(typeof(Video))]
    [JsonSerializable(typeof(SpotifyExplode.Tracks.Track), TypeInfoPropertyName = "SpotifyTrack")]
    [JsonSerializable(typeof(SpotifyExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SpotifyTrackSearchResult")]
    [JsonSerializable(typeof(SoundCloudExplode.Tracks.Track), TypeInfoPropertyName = "SoundCloudTrack")]
    [JsonSerializable(typeof(SoundCloudExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SoundCloudTrackSearchResult")]
    private partial class SerializerContext : JsonSerializerContext;

    /// <summary>
    /// Hard-coded colors supported.
    /// </summary>
    public static readonly IReadOnlyList<(string ColorName, Color Color)> Colors =
    [
        ("Red", Microsoft.Maui.Graphics.Colors.Red),
        ("Green", Microsoft.Maui.Graphics.Colors.Green),
        ("Blue", Microsoft.Maui.Graphics.Colors.Blue),
        ("Orange", Microsoft.Maui.Graphics.Colors.Orange),
        ("Purple", Microsoft.Maui.Graphics.Colors.Purple),
    ];

    /// <summary>
    /// Offers three bitrates per container, 160, 128 and 64, highest first, with the Mp4 entries
    /// before the WebmOpus ones. Only the 160 entry of each container passes the extra true
    /// argument.
    /// </summary>
    public static readonly IReadOnlyList<PreferredAudioFormat> AudioFormats =
    [
        new(AudioService.MimeTypes.Mp4, 160, true),
        new(AudioService.MimeTypes.Mp4, 128),
        new(AudioService.MimeTypes.Mp4, 64),
        new(AudioService.MimeTypes.WebmOpus, 160, true),
        new(AudioService.MimeTypes.WebmOpus, 128),
        new(AudioService.MimeTypes.WebmOpus, 64),
    ];

    /// <summary>
    /// The options make property-name matching case-insensitive when reading and produce indented
    /// JSON when writing. Because the field is typed as the base context, type metadata must be
    /// fetched with GetTypeInfo, which only knows the types listed in the JsonSerializable
    /// attributes above.
    /// </summary>
    private static readonly JsonSerializerContext _serializerContext = new SerializerContext(new()
    {
        PropertyNameCaseInsensitive = true,
        WriteIndented = true,
    });

    /// <summary>
    /// Blocked music stores.
    /// </summary>
    [ObservableProperty]
    public partial HashSet<MusicStore> BlockedStores { get; set; } = [];

    /// <summary>
    /// Preferred search result limit.
    /// </summary>
    [ObservableProperty]
    public partial int PreferredSearchLimit { get; set; } = 20;

    /// <summary>
    /// The generated setter notifies only when the new value differs from the current one.
    /// </summary>
    [ObservableProperty]
    public partial bool LyricsActive { get; set; } = false;
    /// <summary>
    /// lrclib.net instance
    /// </summary>
    [ObservableProperty]
    public partial string LyricsUrl { get; set; } = "https://lrclib.net/api/search";

    /// <summary>
    /// Number of parallel requests that should be downloaded when querying lyrics. 2-3 is recommended.
    /// </summary>
    [ObservableProperty]
    public partial int ParallelLyricsRequestCount { get; set; } = 3;

    /// <summary>
    /// Defaults to Green, which is also one of the entries in Colors.
    /// </summary>
    [ObservableProperty]
    public partial Color TransitionalColor { get; set; } = Microsoft.Maui.Graphics.Colors.Green;

    /// <summary>
    /// The download history.
    /// </summary>
    [ObservableProperty]
    public partial List<Yosu.Models.HistoryEntry> History { get; set; } = [];
}
