using System.Text.Json.Serialization;
using CommunityToolkit.Mvvm.ComponentModel;
using Cogwheel;
using Microsoft.Maui.ApplicationModel;
using Yosu.ViewModels.Components;
using Video = YoutubeExplode.Videos.Video;

namespace Yosu.Services;

public partial class PreferenceService
{
    [JsonSerializable(typeof(PreferenceService))]
    [JsonSerializable(typeof(Video))]
    [JsonSerializable(typeof(SpotifyExplode.Tracks.Track), TypeInfoPropertyName = "SpotifyTrack")]
    [JsonSerializable(typeof(SpotifyExplode.Search.TrackSearchResult),
        TypeInfoPropertyName = "SpotifyTrackSearchResult")]
    [JsonSerializable(typeof(SoundCloudExplode.Tracks.Track), TypeInfoPropertyName = "SoundCloudTrack")]
    [JsonSerializable(typeof(SoundCloudExplode.Search.TrackSearchResult),
        TypeInfoPropertyName = "SoundCloudTrackSearchResult")]
    private partial class SerializerContext : JsonSerializerContext;

    /// <summary>
    /// Kept as a plain field with a hand-written property instead of a generated one, so the public
    /// property carries the settings value that gets stored.
    /// No initializer, so the theme starts as the enum's zero value.
    /// </summary>
    private AppTheme _appTheme;

    /// <summary>
    /// Youtube is the default search source until a saved value overrides it.
    /// </summary>
    private SourceType _searchSourceType = SourceType.Youtube;

    /// <summary>
    /// Get or set application theme (light, dark).
    /// </summary>
    public AppTheme AppTheme
    {
        get => _appTheme;
        // SetProperty writes the field and raises PropertyChanged only when the new value differs,
        // so bindings refresh on a real theme change and assigning the same theme raises nothing.
        set => SetProperty(ref _appTheme, value);
    }

    /// <summary>
    /// Get or set search source type
    /// </summary>
    public SourceType SearchSourceType
    {
        get => _searchSourceType;
        // Same rule as the theme: listeners are notified only when the source actually changes.
        set => SetProperty(ref _searchSourceType, value);
    }
}
