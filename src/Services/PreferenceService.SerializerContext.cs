/*
 * Completes the shared System.Text.Json context behind PreferenceService. It has hand-built
 * metadata for the SoundCloud and Spotify track types, string converters for Color and YouTube's
 * id and resolution types, and a reflection resolver with the stored-field modifier for every
 * other type. Lookups go through the options, which cache each type info. The resolver checks the
 * hand-built cases in order and falls back to reflection. Nested values in the hand-written
 * writers are serialized through the same options, so they resolve here again.
 */
#pragma warning disable
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using SoundCloudExplode.Tracks;
using SpotifyExplode.Albums;
using SpotifyExplode.Artists;
using SpotifyExplode.Common;
using Yosu.Models;
using YoutubeExplode.Common;
using YoutubeExplode.Videos;
using SoundCloudTrack = SoundCloudExplode.Tracks.Track;
using SpotifyTrack = SpotifyExplode.Tracks.Track;
using TrackId = SpotifyExplode.Tracks.TrackId;

namespace Yosu.Services;

public partial class PreferenceService
{
    /// <summary>
    /// The options of the shared context, for other JSON the app writes with these types.
    /// </summary>
    public static JsonSerializerOptions SerializerOptions => _serializerContext.Options;

    /// <summary>
    /// The rest of the context whose generated metadata PreferenceService.SoundCloudMetadata.cs and
    /// PreferenceService.SpotifyMetadata.cs hold. The committed metadata serves Format, Media,
    /// PublisherMetadata and both Track types; every other type resolves by reflection, with the
    /// stored fields of [UnconfiguredStoredProperty] added and Color and YoutubeExplode's value types
    /// kept as strings.
    /// </summary>
    private partial class SerializerContext
    {
        /// <summary>
        /// This is the fallback for every type without hand-built metadata. Its modifier adds each
        /// [UnconfiguredStoredProperty] field to the object contracts it creates.
        /// </summary>
        private static readonly DefaultJsonTypeInfoResolver _reflectionResolver = new()
        {
            Modifiers = { UnconfiguredStoredPropertyAttribute.AddStoredFields },
        };

        /// <summary>
        /// Pre-encoded property names for the hand-written writers, so the names are not escaped
        /// again on each write.
        /// </summary>
        private static readonly JsonEncodedText PropName_id = JsonEncodedText.Encode("id");
        private static readonly JsonEncodedText PropName_Url = JsonEncodedText.Encode("Url");
        private static readonly JsonEncodedText PropName_name = JsonEncodedText.Encode("name");
        private static readonly JsonEncodedText PropName_track_number = JsonEncodedText.Encode("track_number");
        private static readonly JsonEncodedText PropName_popularity = JsonEncodedText.Encode("popularity");
        private static readonly JsonEncodedText PropName_available_markets = JsonEncodedText.Encode("available_markets");
        private static readonly JsonEncodedText PropName_disc_number = JsonEncodedText.Encode("disc_number");
        private static readonly JsonEncodedText PropName_duration_ms = JsonEncodedText.Encode("duration_ms");
        private static readonly JsonEncodedText PropName_explicit = JsonEncodedText.Encode("explicit");
        private static readonly JsonEncodedText PropName_is_local = JsonEncodedText.Encode("is_local");
        private static readonly JsonEncodedText PropName_preview_url = JsonEncodedText.Encode("preview_url");
        private static readonly JsonEncodedText PropName_artists = JsonEncodedText.Encode("artists");
        private static readonly JsonEncodedText PropName_album = JsonEncodedText.Encode("album");
        private static readonly JsonEncodedText PropName_external_ids = JsonEncodedText.Encode("external_ids");
        private static readonly JsonEncodedText PropName_protocol = JsonEncodedText.Encode("protocol");
        private static readonly JsonEncodedText PropName_mime_type = JsonEncodedText.Encode("mime_type");
        private static readonly JsonEncodedText PropName_transcodings = JsonEncodedText.Encode("transcodings");
        private static readonly JsonEncodedText PropName_urn = JsonEncodedText.Encode("urn");
        private static readonly JsonEncodedText PropName_artist = JsonEncodedText.Encode("artist");
        private static readonly JsonEncodedText PropName_contains_music = JsonEncodedText.Encode("contains_music");

        /// <summary>
        /// Lazily filled typed handles. A null field means that type's info has not been asked for
        /// yet.
        /// </summary>
        private JsonTypeInfo<Format>? _Format;
        private JsonTypeInfo<Media>? _Media;
        private JsonTypeInfo<PublisherMetadata>? _PublisherMetadata;
        private JsonTypeInfo<SoundCloudTrack>? _SoundCloudTrack;
        private JsonTypeInfo<SpotifyTrack>? _SpotifyTrack;
        private JsonTypeInfo<long?>? _NullableInt64;
        private JsonTypeInfo<SpotifyExplode.Search.TrackSearchResult>? _SpotifyTrackSearchResult;
        private JsonTypeInfo<SoundCloudExplode.Search.TrackSearchResult>? _SoundCloudTrackSearchResult;

        /// <summary>
        /// The one shared context: the same instance as PreferenceService._serializerContext.
        /// </summary>
        public static SerializerContext Default => (SerializerContext)_serializerContext;

        /// <summary>
        /// Hands the options to the base context, which binds them to this instance. Default casts
        /// the shared instance back to this type.
        /// </summary>
        public SerializerContext(JsonSerializerOptions options) : base(options)
        {
        }

        /// <summary>
        /// Returning the context's own options declares that the SerializeHandler fast paths match
        /// those options, so the serializer may use them.
        /// </summary>
        protected override JsonSerializerOptions? GeneratedSerializerOptions => Options;

        /// <summary>
        /// ??= stores the info on first use, and later reads return the same instance. The cast
        /// holds because the options return a JsonTypeInfo&lt;long?&gt; for typeof(long?).
        /// </summary>
        public JsonTypeInfo<long?> NullableInt64 => _NullableInt64 ??= (JsonTypeInfo<long?>)Options.GetTypeInfo(typeof(long?));

        public JsonTypeInfo<SpotifyExplode.Search.TrackSearchResult> SpotifyTrackSearchResult =>
            _SpotifyTrackSearchResult ??= (JsonTypeInfo<SpotifyExplode.Search.TrackSearchResult>)Options.GetTypeInfo(typeof(SpotifyExplode.Search.TrackSearchResult));

        public JsonTypeInfo<SoundCloudExplode.Search.TrackSearchResult> SoundCloudTrackSearchResult =>
            _SoundCloudTrackSearchResult ??= (JsonTypeInfo<SoundCloudExplode.Search.TrackSearchResult>)Options.GetTypeInfo(typeof(SoundCloudExplode.Search.TrackSearchResult));

        /// <summary>
        /// Uses the options' cached lookup instead of building a new info. A type the resolver
        /// returns null for gives null here instead of an exception.
        /// </summary>
        public override JsonTypeInfo? GetTypeInfo(Type type)
        {
            Options.TryGetTypeInfo(type, out var typeInfo);
            return typeInfo;
        }

        /// <summary>
        /// Types are compared by exact equality, in order, so a subclass of a listed type skips its
        /// case and goes to reflection. For example, typeof(Color) gets a string converter, while
        /// HistoryEntry, which isn't listed, is built by reflection.
        /// </summary>
        JsonTypeInfo? IJsonTypeInfoResolver.GetTypeInfo(Type type, JsonSerializerOptions options)
        {
            if (type == typeof(Format))
                return Create_Format(options);
            if (type == typeof(Media))
                return Create_Media(options);
            if (type == typeof(PublisherMetadata))
                return Create_PublisherMetadata(options);
            if (type == typeof(SoundCloudTrack))
                return Create_SoundCloudTrack(options);
            if (type == typeof(SpotifyTrack))
                return Create_SpotifyTrack(options);
            if (type == typeof(SpotifyExplode.Search.TrackSearchResult))
                return Create_SpotifyTrackSearchResult(options);
            // Color is stored as hex ARGB text. ToArgbHex(true) includes the alpha, and FromArgb
            // parses that text back.
            if (type == typeof(Color))
                return StringValue<Color>(options, Color.FromArgb, color => color.ToArgbHex(true));
            if (type == typeof(VideoId))
                return StringValue<VideoId>(options, VideoId.Parse, id => id.Value);
            if (type == typeof(YoutubeExplode.Channels.ChannelId))
                return StringValue<YoutubeExplode.Channels.ChannelId>(options, YoutubeExplode.Channels.ChannelId.Parse, id => id.Value);
            // A resolution is stored as "WIDTHxHEIGHT", such as 1280x720. Reading splits on 'x'
            // and parses both halves as integers.
            if (type == typeof(Resolution))
                return StringValue<Resolution>(options,
                    text => new Resolution(int.Parse(text.Split('x')[0]), int.Parse(text.Split('x')[1])),
                    resolution => $"{resolution.Width}x{resolution.Height}");

            // Every remaining type, including the nested lists, albums and ids the writers below
            // pass on, is built here by reflection.
            return _reflectionResolver.GetTypeInfo(type, options);
        }

        /// <summary>
        /// A converter registered on the options wins over hand-built object metadata. A factory is
        /// asked to create the concrete converter, and the type then becomes a plain value handled
        /// by that converter.
        /// </summary>
        private static bool TryGetTypeInfoForRuntimeCustomConverter<TJsonMetadataType>(JsonSerializerOptions options, out JsonTypeInfo<TJsonMetadataType> jsonTypeInfo)
        {
            var converter = options.Converters.FirstOrDefault(c => c.CanConvert(typeof(TJsonMetadataType)));
            if (converter is JsonConverterFactory factory)
                converter = factory.CreateConverter(typeof(TJsonMetadataType), options);

            jsonTypeInfo = converter is null ? null : JsonMetadataServices.CreateValueInfo<TJsonMetadataType>(options, converter);
            return jsonTypeInfo is not null;
        }

        /// <summary>
        /// Wraps the parse and format delegates as a value converter, so the type reads and writes
        /// as a single JSON string.
        /// </summary>
        private static JsonTypeInfo<T> StringValue<T>(JsonSerializerOptions options, Func<string, T> parse, Func<T, string> format) =>
            JsonMetadataServices.CreateValueInfo<T>(options, new StringValueConverter<T>(parse, format));

        /// <summary>
        /// Hand-built object metadata is used only when the options register no converter for the
        /// search result type.
        /// </summary>
        private JsonTypeInfo<SpotifyExplode.Search.TrackSearchResult> Create_SpotifyTrackSearchResult(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<SpotifyExplode.Search.TrackSearchResult>(options, out var jsonTypeInfo))
            {
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, new JsonObjectInfoValues<SpotifyExplode.Search.TrackSearchResult>
                {
                    ObjectCreator = () => new SpotifyExplode.Search.TrackSearchResult(),
                    PropertyMetadataInitializer = _ => SpotifyTrackSearchResultPropInit(options),
                    SerializeHandler = SpotifyTrackSearchResultSerializeHandler,
                });
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        private static JsonPropertyInfo[] SpotifyTrackPropInit(JsonSerializerOptions options) =>
            // The search result's metadata declares every property on Track itself.
            SpotifyTrackSearchResultPropInit(options);

        private void SpotifyTrackSerializeHandler(Utf8JsonWriter writer, SpotifyTrack value) =>
            // The search result's writer takes any Track.
            SpotifyTrackSearchResultSerializeHandler(writer, value);

        /// <summary>
        /// Each of these handlers hands a nested value to the full options. The value's type
        /// therefore resolves through GetTypeInfo above; for example, a List&lt;Artist&gt; is built
        /// by reflection.
        /// </summary>
        private void TrackIdSerializeHandler(Utf8JsonWriter writer, TrackId value) => JsonSerializer.Serialize(writer, value, Options);

        private void ListStringSerializeHandler(Utf8JsonWriter writer, List<string> value) => JsonSerializer.Serialize(writer, value, Options);

        private void ListArtistSerializeHandler(Utf8JsonWriter writer, List<Artist> value) => JsonSerializer.Serialize(writer, value, Options);

        private void AlbumSerializeHandler(Utf8JsonWriter writer, Album value) => JsonSerializer.Serialize(writer, value, Options);

        private void ExternalIdsSerializeHandler(Utf8JsonWriter writer, ExternalIds value) => JsonSerializer.Serialize(writer, value, Options);

        private void ListTranscodingSerializeHandler(Utf8JsonWriter writer, List<Transcoding> value) => JsonSerializer.Serialize(writer, value, Options);

        /// <summary>
        /// Maps each of the ten stored SoundCloud track properties to a snake_case JSON name, such
        /// as PlaybackCount to playback_count. A property not listed here is neither written nor
        /// read.
        /// </summary>
        private static JsonPropertyInfo[] SoundCloudTrackPropInit(JsonSerializerOptions options) =>
        [
            SoundCloudTrackProperty(options, "Id", "id", t => t.Id, (t, v) => t.Id = v),
            SoundCloudTrackProperty(options, "Title", "title", t => t.Title, (t, v) => t.Title = v),
            SoundCloudTrackProperty(options, "Duration", "duration", t => t.Duration, (t, v) => t.Duration = v),
            SoundCloudTrackProperty(options, "PlaybackCount", "playback_count", t => t.PlaybackCount, (t, v) => t.PlaybackCount = v),
            SoundCloudTrackProperty(options, "DisplayDate", "display_date", t => t.DisplayDate, (t, v) => t.DisplayDate = v),
            SoundCloudTrackProperty(options, "ArtworkUrl", "artwork_url", t => t.ArtworkUrl, (t, v) => t.ArtworkUrl = v),
            SoundCloudTrackProperty(options, "PermalinkUrl", "permalink_url", t => t.PermalinkUrl, (t, v) => t.PermalinkUrl = v),
            SoundCloudTrackProperty(options, "User", "user", t => t.User, (t, v) => t.User = v),
            SoundCloudTrackProperty(options, "Media", "media", t => t.Media, (t, v) => t.Media = v),
            SoundCloudTrackProperty(options, "PublisherMetadata", "publisher_metadata", t => t.PublisherMetadata, (t, v) => t.PublisherMetadata = v),
        ];

        /// <summary>
        /// Builds one property's metadata from typed delegates. The casts adapt the object-typed
        /// getter and setter that the metadata needs to the track's own properties.
        /// AttributeProviderFactory points at the real property, so anything reading the property's
        /// attributes finds them.
        /// </summary>
        private static JsonPropertyInfo SoundCloudTrackProperty<TValue>(JsonSerializerOptions options, string name, string jsonName,
            Func<SoundCloudTrack, TValue> getter, Action<SoundCloudTrack, TValue> setter) =>
            JsonMetadataServices.CreatePropertyInfo<TValue>(options, new JsonPropertyInfoValues<TValue>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(SoundCloudTrack),
                Getter = obj => getter((SoundCloudTrack)obj),
                Setter = (obj, value) => setter((SoundCloudTrack)obj, value),
                PropertyName = name,
                JsonPropertyName = jsonName,
                AttributeProviderFactory = () => typeof(SoundCloudTrack).GetProperty(name),
            });

        /// <summary>
        /// Read takes the current token's string and parses it. Write formats the value and writes
        /// it as one JSON string.
        /// </summary>
        private sealed class StringValueConverter<T>(Func<string, T> parse, Func<T, string> format) : JsonConverter<T>
        {
            public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
                parse(reader.GetString()!);

            public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) =>
                writer.WriteStringValue(format(value));
        }
    }
}
