/*
 * Declares the persisted preferences as attributed private fields with their starting values, some
 * marked with the Delayed update type, and a source-generated System.Text.Json context. That
 * context covers the service itself plus video, track and search-result types from the YouTube,
 * Spotify and SoundCloud libraries.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Cogwheel;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices.Sensors;
using Yosu.Enums;
using Yosu.Models;
using Yosu.ViewModels.Components;

namespace Yosu.Services;

public partial class PreferenceService
{
    #region Variables
    [UnconfiguredStoredProperty(SettingsUpdateType.Delayed)]
    PageName startupPage = PageName.Explore;

    [UnconfiguredStoredProperty(SettingsUpdateType.Delayed)]
    AppTheme theme = AppTheme.Unspecified;

    [UnconfiguredStoredProperty]
    bool playInBackground;

    /// <summary>
    /// An attribute on a multi-field declaration applies to every declared field, so each format is
    /// stored separately with its own default.
    /// </summary>
    [UnconfiguredStoredProperty]
    string musicFormat = "mp3", videoFormat = "mp4";

    [UnconfiguredStoredProperty]
    bool checkUpdate = true, ignorePrereleases = true;

    [UnconfiguredStoredProperty(SettingsUpdateType.Delayed)]
    bool useDynamicColors = true;

    [UnconfiguredStoredProperty]
    SourceType segmentedNavigationBarSource = SourceType.Youtube,
               dontAskSignInSource = SourceType.None;

    [UnconfiguredStoredProperty(SettingsUpdateType.Delayed)]
    ListingLayout listingLayout = ListingLayout.Large;

    [UnconfiguredStoredProperty(SettingsUpdateType.Delayed)]
    int maximumBackstackCount = 2;

    /// <summary>
    /// With no initializers, both fields start as false.
    /// </summary>
    [UnconfiguredStoredProperty]
    bool loopSong, noReleaseFoundInGithub;
    #endregion

    #region Methods
    [JsonSerializable(typeof(PreferenceService))]
    [JsonSerializable(typeof(YoutubeExplode.Videos.Video))]
    [JsonSerializable(typeof(SpotifyExplode.Tracks.Track), TypeInfoPropertyName = "SpotifyTrack")]
    [JsonSerializable(typeof(SpotifyExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SpotifyTrackSearchResult")]
    [JsonSerializable(typeof(SoundCloudExplode.Tracks.Track), TypeInfoPropertyName = "SoundCloudTrack")]
    [JsonSerializable(typeof(SoundCloudExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SoundCloudTrackSearchResult")]
    private partial class SerializerContext : JsonSerializerContext;
    #endregion
}
