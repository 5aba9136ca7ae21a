/*
 * Declares a static event on PreferenceService and a System.Text.Json source-generated context for
 * the service, YouTube videos, and Spotify and SoundCloud tracks and search results;
 * TypeInfoPropertyName keeps the same-named Track and TrackSearchResult types apart.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Cogwheel;
using SpotifyExplode.Search;
using SpotifyExplode.Tracks;
using System.Text.Json.Serialization;
using YoutubeExplode.Videos;

namespace Yosu.Services;
public partial class PreferenceService
{
    /// <summary>
    /// Static, so it is shared by every instance and stays null until a handler attaches; handlers
    /// stay referenced until removed.
    /// </summary>
    public static event Action? LikedExpired;
    [JsonSerializable(typeof(PreferenceService))]
    [JsonSerializable(typeof(Video))]
    [JsonSerializable(typeof(Track), TypeInfoPropertyName = "SpotifyTrack")]
    [JsonSerializable(typeof(TrackSearchResult), TypeInfoPropertyName = "SpotifyTrackSearchResult")]
    [JsonSerializable(typeof(SoundCloudExplode.Tracks.Track), TypeInfoPropertyName = "SoundCloudTrack")]
    [JsonSerializable(typeof(SoundCloudExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SoundCloudTrackSearchResult")]
    partial class SerializerContext : JsonSerializerContext
    {
    }
}
