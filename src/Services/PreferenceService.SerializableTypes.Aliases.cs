// ReSharper disable InconsistentNaming
namespace Yosu.Services;

using System.Text.Json.Serialization;
using Cogwheel;
using CommunityToolkit.Mvvm.ComponentModel;
using SpotifyExplode.Search;
using YoutubeExplode.Videos;
using SpotifyTrack = SpotifyExplode.Tracks.Track;
using SoundCloudTrack = SoundCloudExplode.Tracks.Track;
using SoundCloudTrackSearchResult = SoundCloudExplode.Search.TrackSearchResult;

public partial class PreferenceService
{
    [JsonSerializable(typeof(PreferenceService))]
    [JsonSerializable(typeof(Video))]
    [JsonSerializable(
        typeof(SpotifyTrack), TypeInfoPropertyName = "SpotifyTrack")]
    [JsonSerializable(
        typeof(TrackSearchResult), TypeInfoPropertyName = "SpotifyTrackSearchResult")]
    [JsonSerializable(
        typeof(SoundCloudTrack), TypeInfoPropertyName = "SoundCloudTrack")]
    [JsonSerializable(
        typeof(SoundCloudTrackSearchResult), TypeInfoPropertyName = "SoundCloudTrackSearchResult")]
    private partial class SerializerContext : JsonSerializerContext;
}
