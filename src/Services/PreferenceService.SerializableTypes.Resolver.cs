using CommunityToolkit.Mvvm.ComponentModel;
using Cogwheel;
using SpotifyExplode.Albums;
using SpotifyExplode.Tracks;
using SpotifyExplode.Search;
using System.ComponentModel;
using System.Text.Json.Serialization;
using YoutubeExplode.Videos;
using YoutubeExplode.Common;

namespace Yosu.Services;

public partial class PreferenceService
{
    [JsonSerializable(typeof(PreferenceService))]

    // Core explode serialization
    [JsonSerializable(typeof(Video))]
    [JsonSerializable(typeof(Track), TypeInfoPropertyName = "SpotifyTrack")]
    [JsonSerializable(typeof(TrackSearchResult), TypeInfoPropertyName = "SpotifyTrackSearchResult")]
    [JsonSerializable(typeof(SoundCloudExplode.Tracks.Track), TypeInfoPropertyName = "SoundCloudTrack")]
    [JsonSerializable(typeof(SoundCloudExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SoundCloudTrackSearchResult")]
    private partial class SerializerContext : JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
    }
}
