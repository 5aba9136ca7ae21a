using CommunityToolkit.Mvvm.ComponentModel;
using Cogwheel;
using System.Text.Json.Serialization;
using System.ComponentModel;
using System.Text.Json.Serialization.Metadata;
using Yosu.Utils;

namespace Yosu.Services;

public partial class PreferenceService
{
    #region Backing fields

    /// <summary>
    /// Defaults to true until the app marks the first run as finished.
    /// </summary>
    [ObservableProperty]
    [property: SettingsDefaultValue<bool>(true)]
    public partial bool IsFirstRun { get; set; }

    /// <summary>
    /// Null means the user has not yet answered the analytics consent question.
    /// </summary>
    [ObservableProperty]
    [property: SettingsDefaultValue<bool?>(null)]
    public partial bool? UseAppCenterAnalytics { get; set; }

    [ObservableProperty]
    [property: SettingsDefaultValue<string>(null)]
    public partial string? CountryCode { get; set; }

    #endregion


    #region Backing fields - Parallel loading

    [ObservableProperty]
    [property: SettingsDefaultValue<bool>(true)]
    public partial bool IsParallelLoadingEnabled { get; set; }

    #endregion


    #region Generic methods

    private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // A property named "Count" in any letter case, a tally and not a setting, turns off
        // persisting for that change. Every other property, settings whose names merely contain
        // "count" (CountryCode, ParallelLyricsRequestCount) included, turns it back on, so the
        // flag only ever reflects the latest change.
        CanPersist = !string.Equals(e.PropertyName, "count", StringComparison.OrdinalIgnoreCase);
        // CanPersist is set before the base call, so the base handler sees the value for this
        // property: this handler is the first one PropertyChanged has.
    }


    #endregion


    #region Source generator

    [JsonSerializable(typeof(PreferenceService))]

    [JsonSerializable(typeof(YoutubeExplode.Videos.Video))]

    [JsonSerializable(typeof(SpotifyExplode.Tracks.Track), TypeInfoPropertyName = nameof(SpotifyTrack))]
    [JsonSerializable(typeof(SpotifyExplode.Search.TrackSearchResult), TypeInfoPropertyName = nameof(SpotifyTrackSearchResult))]

    [JsonSerializable(typeof(SoundCloudExplode.Tracks.Track), TypeInfoPropertyName = nameof(SoundCloudTrack))]
    [JsonSerializable(typeof(SoundCloudExplode.Search.TrackSearchResult), TypeInfoPropertyName = nameof(SoundCloudTrackSearchResult))]

    private partial class SerializerContext : JsonSerializerContext;

    #endregion
}
