// Stand-in for the SoundCloudExplode library: the track model this app stores and shows, with the
// JSON names its serializer metadata gives, written from this app's calls.
using System.Text.Json.Serialization;
using SoundCloudExplode.Users;

namespace SoundCloudExplode.Tracks
{
    public class Track
    {
        public long? Id { get; set; }

        public string? Title { get; set; }

        /// <summary>Length in milliseconds.</summary>
        public long? Duration { get; set; }

        public long? PlaybackCount { get; set; }

        public DateTime? DisplayDate { get; set; }

        public string? ArtworkUrl { get; set; }

        public string? PermalinkUrl { get; set; }

        public User? User { get; set; }

        public Media? Media { get; set; }

        public PublisherMetadata? PublisherMetadata { get; set; }
    }

    public class Media
    {
        public List<Transcoding> Transcodings { get; set; } = [];
    }

    public class Transcoding
    {
        [JsonPropertyName("url")]
        public string? Url { get; set; }

        [JsonPropertyName("format")]
        public Format? Format { get; set; }
    }

    public class Format
    {
        /// <summary>"progressive" for a plain file, "hls" for a playlist of segments.</summary>
        public string? Protocol { get; set; }

        public string? MimeType { get; set; }
    }

    public class PublisherMetadata
    {
        public long? Id { get; set; }

        public string? Urn { get; set; }

        public string? Artist { get; set; }

        public bool ContainsMusic { get; set; }
    }
}

namespace SoundCloudExplode.Search
{
    public class TrackSearchResult : Tracks.Track;
}

namespace SoundCloudExplode.Users
{
    public class User
    {
        [JsonPropertyName("id")]
        public long? Id { get; set; }

        [JsonPropertyName("username")]
        public string? Username { get; set; }
    }
}

namespace SoundCloudExplode
{
    using SoundCloudExplode.Tracks;

    public class SoundCloudClient
    {
        public TrackClient Tracks { get; } = new();
    }

    public class TrackClient
    {
        /// <summary>
        /// The address of the track's progressive (plain file) transcoding, or null when it has none.
        /// </summary>
        public ValueTask<string?> GetDownloadUrlAsync(Track track, CancellationToken cancellationToken = default) =>
            ValueTask.FromResult(track.Media?.Transcodings
                .FirstOrDefault(t => string.Equals(t.Format?.Protocol, "progressive", StringComparison.OrdinalIgnoreCase))
                ?.Url);
    }
}
