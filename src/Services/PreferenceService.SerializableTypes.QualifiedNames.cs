using CommunityToolkit.Mvvm.ComponentModel;
using Cogwheel;
using System.Text.Json.Serialization;

namespace Yosu.Services
{
    public partial class PreferenceService
    {
        [JsonSerializable(typeof(PreferenceService))]
        [JsonSerializable(typeof(YoutubeExplode.Videos.Video))]
        [JsonSerializable(typeof(SpotifyExplode.Tracks.Track), TypeInfoPropertyName = "SpotifyTrack")]
        [JsonSerializable(typeof(SpotifyExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SpotifyTrackSearchResult")]
        [JsonSerializable(typeof(SoundCloudExplode.Tracks.Track), TypeInfoPropertyName = "SoundCloudTrack")]
        [JsonSerializable(typeof(SoundCloudExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SoundCloudTrackSearchResult")]
        private partial class SerializerContext : JsonSerializerContext;
    }
}
