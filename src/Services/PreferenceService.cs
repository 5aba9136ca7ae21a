/*
 * Stores preferences as JSON in Preferences.json under the app data directory through Cogwheel's
 * SettingsBase, using a source-generated serializer context. That context also covers YouTube,
 * Spotify and SoundCloud media types, and gives the same-named Track and TrackSearchResult types
 * distinct TypeInfo names so they don't clash.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Yosu.Utils;
using Cogwheel;
using YoutubeExplode.Videos;
using System.Text.Json.Serialization.Metadata;
using SpotifyExplode.Tracks;
using SpotifyExplode.Search;
using Microsoft.Maui.Storage;
using Yosu.ViewModels.Components;
using Microsoft.Maui.ApplicationModel;
using System.Text.Json.Serialization;
using SourceType = Yosu.ViewModels.Components.SourceType;

namespace Yosu.Services;

[INotifyPropertyChanged]
public partial class PreferenceService : SettingsBase
{
    /// <summary>
    /// Defaults are applied before OnPropertyChanged is subscribed, so any change notifications
    /// raised while defaults are set never reach that handler.
    /// </summary>
    public PreferenceService() : base(Path.Combine(FileSystem.AppDataDirectory, "Preferences.json"), SerializerContext.Default) { this.ApplySettingsDefaultValues(); PropertyChanged += OnPropertyChanged; }

    [JsonSerializable(typeof(PreferenceService))]
    [JsonSerializable(typeof(Video))]
    [JsonSerializable(typeof(Track), TypeInfoPropertyName = "SpotifyTrack")]
    [JsonSerializable(typeof(TrackSearchResult), TypeInfoPropertyName = "SpotifyTrackSearchResult")]
    [JsonSerializable(typeof(SoundCloudExplode.Tracks.Track), TypeInfoPropertyName = "SoundCloudTrack")]
    [JsonSerializable(typeof(SoundCloudExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SoundCloudTrackSearchResult")]
    private partial class SerializerContext : JsonSerializerContext { }
}
