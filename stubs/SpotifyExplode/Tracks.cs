// Stand-in for the SpotifyExplode library: the track model this app stores and shows, with the
// JSON names its serializer metadata gives, written from this app's calls.
using System.Text.Json;
using System.Text.Json.Serialization;
using SpotifyExplode.Albums;
using SpotifyExplode.Artists;
using SpotifyExplode.Common;

namespace SpotifyExplode.Tracks
{
    public class Track
    {
        public TrackId Id { get; set; }

        public string Url => $"https://open.spotify.com/track/{Id}";

        public string Title { get; set; } = "";

        public int TrackNumber { get; set; }

        public int Popularity { get; set; }

        public List<string> AvailableMarkets { get; set; } = [];

        public int DiscNumber { get; set; }

        public long DurationMs { get; set; }

        public bool Explicit { get; set; }

        public bool IsLocal { get; set; }

        public string PreviewUrl { get; set; } = "";

        public List<Artist> Artists { get; set; } = [];

        public Album Album { get; set; } = new();

        public ExternalIds ExternalIds { get; set; } = new();
    }

    [JsonConverter(typeof(TrackIdJsonConverter))]
    public readonly record struct TrackId(string Value)
    {
        public override string ToString() => Value;
    }

    internal class TrackIdJsonConverter : JsonConverter<TrackId>
    {
        public override TrackId Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
            new(reader.GetString() ?? "");

        public override void Write(Utf8JsonWriter writer, TrackId value, JsonSerializerOptions options) =>
            writer.WriteStringValue(value.Value);
    }
}

namespace SpotifyExplode.Search
{
    public class TrackSearchResult : Tracks.Track;
}

namespace SpotifyExplode.Albums
{
    public class Album
    {
        [JsonPropertyName("id")]
        public string Id { get; set; } = "";

        [JsonPropertyName("name")]
        public string Name { get; set; } = "";

        [JsonPropertyName("images")]
        public List<Image> Images { get; set; } = [];
    }
}

namespace SpotifyExplode.Artists
{
    public class Artist
    {
        [JsonPropertyName("id")]
        public string Id { get; set; } = "";

        [JsonPropertyName("name")]
        public string Name { get; set; } = "";
    }
}

namespace SpotifyExplode.Common
{
    public class Image
    {
        [JsonPropertyName("url")]
        public string Url { get; set; } = "";

        [JsonPropertyName("width")]
        public int? Width { get; set; }

        [JsonPropertyName("height")]
        public int? Height { get; set; }
    }

    public class ExternalIds
    {
        [JsonPropertyName("isrc")]
        public string? Isrc { get; set; }
    }
}
