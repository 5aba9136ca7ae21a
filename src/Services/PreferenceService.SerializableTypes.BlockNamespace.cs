using Cogwheel;
using CommunityToolkit.Mvvm.ComponentModel;
using Plugin.ContextMenuContainer;
using SpotifyExplode.Common;
using System.ComponentModel;
using YoutubeExplode.Videos;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Security.Cryptography;
using System.Text.Json;
using System.Transactions;

namespace Yosu.Services
{
    public partial class PreferenceService
    {

        [JsonSerializable(typeof(PreferenceService))]
        [JsonSerializable(typeof(Video))]
        [JsonSerializable(typeof(SpotifyExplode.Tracks.Track), TypeInfoPropertyName = "SpotifyTrack")]
        [JsonSerializable(typeof(SpotifyExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SpotifyTrackSearchResult")]
        [JsonSerializable(typeof(SoundCloudExplode.Tracks.Track), TypeInfoPropertyName = "SoundCloudTrack")]
        [JsonSerializable(typeof(SoundCloudExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SoundCloudTrackSearchResult")]
        private partial class SerializerContext : JsonSerializerContext;
    }
}
