using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Cogwheel;
using CommunityToolkit.Mvvm.ComponentModel;
using SpotifyExplode.Albums;
using SpotifyExplode.Artists;
using SpotifyExplode.Common;
using SpotifyExplode.Search;
using SpotifyExplode.Tracks;
using TrackId = SpotifyExplode.Tracks.TrackId;
using YoutubeExplode.Videos;

namespace Yosu.Services;

public partial class PreferenceService {
	[JsonSerializable(typeof(PreferenceService))]
	[JsonSerializable(typeof(Video))]
	[JsonSerializable(typeof(Track), TypeInfoPropertyName = "SpotifyTrack")]
	[JsonSerializable(typeof(TrackSearchResult), TypeInfoPropertyName = "SpotifyTrackSearchResult")]
	[JsonSerializable(typeof(SoundCloudExplode.Tracks.Track), TypeInfoPropertyName = "SoundCloudTrack")]
	[JsonSerializable(typeof(SoundCloudExplode.Search.TrackSearchResult), TypeInfoPropertyName = "SoundCloudTrackSearchResult")]
	[GeneratedCode("System.Text.Json.SourceGeneration", "9.0.11.2809")]
	private partial class SerializerContext : JsonSerializerContext, IJsonTypeInfoResolver {
		private static JsonPropertyInfo[] SpotifyTrackSearchResultPropInit(JsonSerializerOptions options) {
			JsonPropertyInfo[] array = new JsonPropertyInfo[14];
			JsonPropertyInfoValues<TrackId> values = new JsonPropertyInfoValues<TrackId> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).Id,
				Setter = delegate(object obj, TrackId value) {
					((Track)obj).Id = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "Id",
				JsonPropertyName = "id",
				AttributeProviderFactory = () => typeof(Track).GetProperty("Id", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(TrackId), Type.EmptyTypes, null)
			};
			array[0] = JsonMetadataServices.CreatePropertyInfo(options, values);
			JsonPropertyInfoValues<string> values2 = new JsonPropertyInfoValues<string> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).Url,
				Setter = null,
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "Url",
				JsonPropertyName = null,
				AttributeProviderFactory = () => typeof(Track).GetProperty("Url", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(string), Type.EmptyTypes, null)
			};
			array[1] = JsonMetadataServices.CreatePropertyInfo(options, values2);
			array[1].IsGetNullable = false;
			JsonPropertyInfoValues<string> values3 = new JsonPropertyInfoValues<string> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).Title,
				Setter = delegate(object obj, string value) {
					((Track)obj).Title = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "Title",
				JsonPropertyName = "name",
				AttributeProviderFactory = () => typeof(Track).GetProperty("Title", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(string), Type.EmptyTypes, null)
			};
			array[2] = JsonMetadataServices.CreatePropertyInfo(options, values3);
			array[2].IsGetNullable = false;
			array[2].IsSetNullable = false;
			JsonPropertyInfoValues<int> values4 = new JsonPropertyInfoValues<int> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).TrackNumber,
				Setter = delegate(object obj, int value) {
					((Track)obj).TrackNumber = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "TrackNumber",
				JsonPropertyName = "track_number",
				AttributeProviderFactory = () => typeof(Track).GetProperty("TrackNumber", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Type.EmptyTypes, null)
			};
			array[3] = JsonMetadataServices.CreatePropertyInfo(options, values4);
			JsonPropertyInfoValues<int> values5 = new JsonPropertyInfoValues<int> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).Popularity,
				Setter = delegate(object obj, int value) {
					((Track)obj).Popularity = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "Popularity",
				JsonPropertyName = "popularity",
				AttributeProviderFactory = () => typeof(Track).GetProperty("Popularity", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Type.EmptyTypes, null)
			};
			array[4] = JsonMetadataServices.CreatePropertyInfo(options, values5);
			JsonPropertyInfoValues<List<string>> values6 = new JsonPropertyInfoValues<List<string>> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).AvailableMarkets,
				Setter = delegate(object obj, List<string> value) {
					((Track)obj).AvailableMarkets = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "AvailableMarkets",
				JsonPropertyName = "available_markets",
				AttributeProviderFactory = () => typeof(Track).GetProperty("AvailableMarkets", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(List<string>), Type.EmptyTypes, null)
			};
			array[5] = JsonMetadataServices.CreatePropertyInfo(options, values6);
			array[5].IsGetNullable = false;
			array[5].IsSetNullable = false;
			JsonPropertyInfoValues<int> values7 = new JsonPropertyInfoValues<int> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).DiscNumber,
				Setter = delegate(object obj, int value) {
					((Track)obj).DiscNumber = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "DiscNumber",
				JsonPropertyName = "disc_number",
				AttributeProviderFactory = () => typeof(Track).GetProperty("DiscNumber", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Type.EmptyTypes, null)
			};
			array[6] = JsonMetadataServices.CreatePropertyInfo(options, values7);
			JsonPropertyInfoValues<long> values8 = new JsonPropertyInfoValues<long> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).DurationMs,
				Setter = delegate(object obj, long value) {
					((Track)obj).DurationMs = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "DurationMs",
				JsonPropertyName = "duration_ms",
				AttributeProviderFactory = () => typeof(Track).GetProperty("DurationMs", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(long), Type.EmptyTypes, null)
			};
			array[7] = JsonMetadataServices.CreatePropertyInfo(options, values8);
			JsonPropertyInfoValues<bool> values9 = new JsonPropertyInfoValues<bool> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).Explicit,
				Setter = delegate(object obj, bool value) {
					((Track)obj).Explicit = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "Explicit",
				JsonPropertyName = "explicit",
				AttributeProviderFactory = () => typeof(Track).GetProperty("Explicit", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(bool), Type.EmptyTypes, null)
			};
			array[8] = JsonMetadataServices.CreatePropertyInfo(options, values9);
			JsonPropertyInfoValues<bool> values10 = new JsonPropertyInfoValues<bool> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).IsLocal,
				Setter = delegate(object obj, bool value) {
					((Track)obj).IsLocal = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "IsLocal",
				JsonPropertyName = "is_local",
				AttributeProviderFactory = () => typeof(Track).GetProperty("IsLocal", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(bool), Type.EmptyTypes, null)
			};
			array[9] = JsonMetadataServices.CreatePropertyInfo(options, values10);
			JsonPropertyInfoValues<string> values11 = new JsonPropertyInfoValues<string> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).PreviewUrl,
				Setter = delegate(object obj, string value) {
					((Track)obj).PreviewUrl = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "PreviewUrl",
				JsonPropertyName = "preview_url",
				AttributeProviderFactory = () => typeof(Track).GetProperty("PreviewUrl", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(string), Type.EmptyTypes, null)
			};
			array[10] = JsonMetadataServices.CreatePropertyInfo(options, values11);
			array[10].IsGetNullable = false;
			array[10].IsSetNullable = false;
			JsonPropertyInfoValues<List<Artist>> values12 = new JsonPropertyInfoValues<List<Artist>> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).Artists,
				Setter = delegate(object obj, List<Artist> value) {
					((Track)obj).Artists = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "Artists",
				JsonPropertyName = "artists",
				AttributeProviderFactory = () => typeof(Track).GetProperty("Artists", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(List<Artist>), Type.EmptyTypes, null)
			};
			array[11] = JsonMetadataServices.CreatePropertyInfo(options, values12);
			array[11].IsGetNullable = false;
			array[11].IsSetNullable = false;
			JsonPropertyInfoValues<Album> values13 = new JsonPropertyInfoValues<Album> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).Album,
				Setter = delegate(object obj, Album value) {
					((Track)obj).Album = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "Album",
				JsonPropertyName = "album",
				AttributeProviderFactory = () => typeof(Track).GetProperty("Album", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(Album), Type.EmptyTypes, null)
			};
			array[12] = JsonMetadataServices.CreatePropertyInfo(options, values13);
			array[12].IsGetNullable = false;
			array[12].IsSetNullable = false;
			JsonPropertyInfoValues<ExternalIds> values14 = new JsonPropertyInfoValues<ExternalIds> {
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(Track),
				Converter = null,
				Getter = static (object obj) => ((Track)obj).ExternalIds,
				Setter = delegate(object obj, ExternalIds value) {
					((Track)obj).ExternalIds = value;
				},
				IgnoreCondition = default(JsonIgnoreCondition?),
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = default(JsonNumberHandling?),
				PropertyName = "ExternalIds",
				JsonPropertyName = "external_ids",
				AttributeProviderFactory = () => typeof(Track).GetProperty("ExternalIds", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(ExternalIds), Type.EmptyTypes, null)
			};
			array[13] = JsonMetadataServices.CreatePropertyInfo(options, values14);
			return array;
		}

		private void SpotifyTrackSearchResultSerializeHandler(Utf8JsonWriter writer, Track value) {
			if (value == null) {
				writer.WriteNullValue();
				return;
			}

			writer.WriteStartObject();
			writer.WritePropertyName(PropName_id);
			TrackIdSerializeHandler(writer, value.Id);
			writer.WriteString(PropName_Url, value.Url);
			writer.WriteString(PropName_name, value.Title);
			writer.WriteNumber(PropName_track_number, value.TrackNumber);
			writer.WriteNumber(PropName_popularity, value.Popularity);
			writer.WritePropertyName(PropName_available_markets);
			ListStringSerializeHandler(writer, value.AvailableMarkets);
			writer.WriteNumber(PropName_disc_number, value.DiscNumber);
			writer.WriteNumber(PropName_duration_ms, value.DurationMs);
			writer.WriteBoolean(PropName_explicit, value.Explicit);
			writer.WriteBoolean(PropName_is_local, value.IsLocal);
			writer.WriteString(PropName_preview_url, value.PreviewUrl);
			writer.WritePropertyName(PropName_artists);
			ListArtistSerializeHandler(writer, value.Artists);
			writer.WritePropertyName(PropName_album);
			AlbumSerializeHandler(writer, value.Album);
			writer.WritePropertyName(PropName_external_ids);
			ExternalIdsSerializeHandler(writer, value.ExternalIds);
			writer.WriteEndObject();
		}

		public JsonTypeInfo<Track> SpotifyTrack {
			get => _SpotifyTrack ??= (JsonTypeInfo<Track>)Options.GetTypeInfo(typeof(Track));
		}

		private JsonTypeInfo<Track> Create_SpotifyTrack(JsonSerializerOptions options) {
			if (!TryGetTypeInfoForRuntimeCustomConverter<Track>(options: options, jsonTypeInfo: out JsonTypeInfo<Track> jsonTypeInfo)) {
				JsonObjectInfoValues<Track> values = new JsonObjectInfoValues<Track> {
					ObjectCreator = () => new Track(),
					ObjectWithParameterizedConstructorCreator = null,
					PropertyMetadataInitializer = delegate {
						return SpotifyTrackPropInit(options);
					},
					ConstructorParameterMetadataInitializer = null,
					ConstructorAttributeProviderFactory = () => typeof(Track).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null),
					SerializeHandler = SpotifyTrackSerializeHandler
				};
				jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, values);
				jsonTypeInfo.NumberHandling = default(JsonNumberHandling?);
			}
			jsonTypeInfo.OriginatingResolver = this;
			return jsonTypeInfo;
		}
	}
}
