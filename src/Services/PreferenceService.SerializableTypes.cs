using Cogwheel;

using CommunityToolkit.Mvvm.ComponentModel;

using YoutubeExplode.Common;
using YoutubeExplode.Videos;

using SpotifyExplode.Albums;
using SpotifyExplode.Artists;
using SpotifyExplode.Common;
using SpotifyExplode.Tracks;
using SpotifyExplode.Search;

using SoundCloudExplode.Search;
using SoundCloudExplode.Tracks;
using SoundCloudExplode.Users;
using Gress;
using Yosu.Services;
using System.Text.Json.Serialization;
using System.Text.Json;
using YoutubeExplode.Playlists;
using Yosu.Enums;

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
        private partial class SerializerContext : JsonSerializerContext
        {

        }
    }
}
