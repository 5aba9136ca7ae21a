/*
 * Supplies System.Text.Json metadata for four SoundCloudExplode types (Format, Media,
 * PublisherMetadata and Track) as part of the serializer context nested in PreferenceService. Each
 * type has a public accessor that fetches its type info through Options once and caches it. Each
 * also has a Create_ method that builds object metadata unless the options already carry a runtime
 * converter for that type. Format, Media and PublisherMetadata also get a property initializer and
 * a direct-write serialize handler, and the JSON names in the two must match. Media's handler
 * relies on ListTranscodingSerializeHandler and PublisherMetadata's handler on NullableInt64, both
 * members of the same context.
 */
#pragma warning disable
namespace Yosu.Services
{
    public partial class PreferenceService
    {
        private partial class SerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
        {
            /// <summary>
            /// Returns the Format type info. The first read asks Options.GetTypeInfo for it and
            /// stores the result in _Format, so later reads return the cached instance without
            /// another lookup.
            /// </summary>
            public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Format> Format
            {
                // The cast to JsonTypeInfo<Format> holds because the lookup is keyed by
                // typeof(Format). A null result would leave _Format null and repeat the lookup on
                // the next read.
                get => _Format ?? (_Format = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Format>)Options.GetTypeInfo(typeof(global::SoundCloudExplode.Tracks.Format)));
            }

            /// <summary>
            /// Builds the Format type info for the given options. If the helper finds a converter
            /// for Format registered in the options at runtime, that converter's type info is used
            /// and none of the object metadata below is built.
            /// </summary>
            private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Format> Create_Format(global::System.Text.Json.JsonSerializerOptions options)
            {
                if (!TryGetTypeInfoForRuntimeCustomConverter<global::SoundCloudExplode.Tracks.Format>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Format> jsonTypeInfo))
                {
                    // Describes Format as an object built with its parameterless constructor and
                    // filled through property setters. Property metadata is produced only when
                    // first needed, through FormatPropInit. FormatSerializeHandler is supplied as
                    // the fast path for writing.
                    global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::SoundCloudExplode.Tracks.Format> objectInfo = new()
                    {
                        ObjectCreator = static () => new global::SoundCloudExplode.Tracks.Format(),
                        ObjectWithParameterizedConstructorCreator = null,
                        PropertyMetadataInitializer = _ => FormatPropInit(options),
                        ConstructorParameterMetadataInitializer = null,
                        ConstructorAttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.Format).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                        SerializeHandler = FormatSerializeHandler,
                    };

                    // Turns the descriptor into a JsonTypeInfo bound to these options. The options
                    // are also captured by the PropertyMetadataInitializer lambda, so the property
                    // infos are created against the same options.
                    jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::SoundCloudExplode.Tracks.Format>(options, objectInfo);
                    // Leaves number handling unset at the type level, so the options' setting (if
                    // any) decides how numbers in Format are read and written.
                    jsonTypeInfo.NumberHandling = null;
                }

                // Runs on both branches, so type info backed by a runtime converter is also tagged
                // as coming from this context.
                jsonTypeInfo.OriginatingResolver = this;
                return jsonTypeInfo;
            }

            /// <summary>
            /// Builds the two property descriptors for Format. The array size must equal the number
            /// of entries filled in below, or the unused slot stays null.
            /// </summary>
            private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] FormatPropInit(global::System.Text.Json.JsonSerializerOptions options)
            {
                var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

                // Maps the CLR property Protocol to the JSON name "protocol". The static getter
                // and setter cast the boxed object to Format, so they must only be called with
                // Format instances. The attribute provider runs reflection only if attributes are
                // actually requested.
                var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::SoundCloudExplode.Tracks.Format),
                    Converter = null,
                    Getter = static obj => ((global::SoundCloudExplode.Tracks.Format)obj).Protocol,
                    Setter = static (obj, value) => ((global::SoundCloudExplode.Tracks.Format)obj).Protocol = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Protocol",
                    JsonPropertyName = "protocol",
                    AttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.Format).GetProperty("Protocol", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
                };
                // The order of entries in this array is the order of the properties in the
                // metadata.
                properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);

                // Maps MimeType to the JSON name "mime_type". This snake-case name must match
                // PropName_mime_type in FormatSerializeHandler, or metadata-based reads and
                // fast-path writes would use different keys.
                var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::SoundCloudExplode.Tracks.Format),
                    Converter = null,
                    Getter = static obj => ((global::SoundCloudExplode.Tracks.Format)obj).MimeType,
                    Setter = static (obj, value) => ((global::SoundCloudExplode.Tracks.Format)obj).MimeType = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "MimeType",
                    JsonPropertyName = "mime_type",
                    AttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.Format).GetProperty("MimeType", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
                };
                // With both slots filled, the array goes back to the type info, which calls this
                // method only through its PropertyMetadataInitializer.
                properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
                return properties;
            }

            /// <summary>
            /// Writes a Format straight to the writer without walking the property metadata. For
            /// example, Protocol "hls" and MimeType "audio/mpeg" produce
            /// {"protocol":"hls","mime_type":"audio/mpeg"}.
            /// </summary>
            private void FormatSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::SoundCloudExplode.Tracks.Format value)
            {
                // A null Format becomes the JSON literal null instead of an empty object.
                if (value is null)
                {
                    writer.WriteNullValue();
                    return;
                }

                // Properties are written in a fixed order, protocol then mime_type.
                // Utf8JsonWriter.WriteString writes JSON null for a null string value, so a
                // missing Protocol still yields the key.
                writer.WriteStartObject();
                writer.WriteString(PropName_protocol, value.Protocol);
                writer.WriteString(PropName_mime_type, value.MimeType);
                writer.WriteEndObject();
            }

            /// <summary>
            /// Cached accessor for the Media type info, following the same lazy pattern as Format
            /// with _Media as the cache.
            /// </summary>
            public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Media> Media
            {
                get => _Media ?? (_Media = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Media>)Options.GetTypeInfo(typeof(global::SoundCloudExplode.Tracks.Media)));
            }

            /// <summary>
            /// Builds Media metadata as Create_Format does: a runtime converter takes precedence,
            /// otherwise a parameterless-constructor object description with MediaPropInit and
            /// MediaSerializeHandler.
            /// </summary>
            private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Media> Create_Media(global::System.Text.Json.JsonSerializerOptions options)
            {
                if (!TryGetTypeInfoForRuntimeCustomConverter<global::SoundCloudExplode.Tracks.Media>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Media> jsonTypeInfo))
                {
                    global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::SoundCloudExplode.Tracks.Media> objectInfo = new()
                    {
                        ObjectCreator = static () => new global::SoundCloudExplode.Tracks.Media(),
                        ObjectWithParameterizedConstructorCreator = null,
                        PropertyMetadataInitializer = _ => MediaPropInit(options),
                        ConstructorParameterMetadataInitializer = null,
                        ConstructorAttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.Media).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                        SerializeHandler = MediaSerializeHandler,
                    };

                    // Binds the Media descriptor to the options. Its only property, Transcodings,
                    // is produced later by MediaPropInit.
                    jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::SoundCloudExplode.Tracks.Media>(options, objectInfo);
                    jsonTypeInfo.NumberHandling = null;
                }

                // Tags the result, converter-backed or not, as originating from this context.
                jsonTypeInfo.OriginatingResolver = this;
                return jsonTypeInfo;
            }

            /// <summary>
            /// Builds the single property descriptor for Media. The array length of one matches the
            /// one entry filled below.
            /// </summary>
            private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] MediaPropInit(global::System.Text.Json.JsonSerializerOptions options)
            {
                var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[1];

                // Maps Transcodings, a List of Transcoding, to the JSON name "transcodings". The
                // element metadata is resolved through the options when the list is processed.
                var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::SoundCloudExplode.Tracks.Transcoding>>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::SoundCloudExplode.Tracks.Media),
                    Converter = null,
                    Getter = static obj => ((global::SoundCloudExplode.Tracks.Media)obj).Transcodings,
                    Setter = static (obj, value) => ((global::SoundCloudExplode.Tracks.Media)obj).Transcodings = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Transcodings",
                    JsonPropertyName = "transcodings",
                    AttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.Media).GetProperty("Transcodings", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(global::System.Collections.Generic.List<global::SoundCloudExplode.Tracks.Transcoding>), global::System.Array.Empty<global::System.Type>(), modifiers: null),
                };
                // Creates the property info, which is then marked non-nullable below.
                properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::SoundCloudExplode.Tracks.Transcoding>>(options, info0);
                // Marks the getter and setter as non-nullable. When the options enforce nullable
                // annotations, a null Transcodings is rejected when writing and a JSON null is
                // rejected when reading, instead of passing through.
                properties[0].IsGetNullable = false;
                properties[0].IsSetNullable = false;
                return properties;
            }

            /// <summary>
            /// Writes a Media directly. The list is not handled here; it goes to the shared list
            /// handler, so the nested array's format is decided there.
            /// </summary>
            private void MediaSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::SoundCloudExplode.Tracks.Media value)
            {
                if (value is null)
                {
                    writer.WriteNullValue();
                    return;
                }

                writer.WriteStartObject();
                // The property name must be written before the handler call, because
                // ListTranscodingSerializeHandler writes only the value. For example, two
                // transcodings produce {"transcodings":[...,...]}.
                writer.WritePropertyName(PropName_transcodings);
                // Delegates to the list handler defined on this context; any null-list handling
                // happens inside that handler.
                ListTranscodingSerializeHandler(writer, value.Transcodings);
                writer.WriteEndObject();
            }

            /// <summary>
            /// Cached accessor for the PublisherMetadata type info, stored in _PublisherMetadata
            /// after the first Options lookup.
            /// </summary>
            public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.PublisherMetadata> PublisherMetadata
            {
                get => _PublisherMetadata ?? (_PublisherMetadata = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.PublisherMetadata>)Options.GetTypeInfo(typeof(global::SoundCloudExplode.Tracks.PublisherMetadata)));
            }

            /// <summary>
            /// Builds PublisherMetadata metadata with the same converter-first logic as the other
            /// Create_ methods, using PublisherMetadataPropInit and
            /// PublisherMetadataSerializeHandler.
            /// </summary>
            private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.PublisherMetadata> Create_PublisherMetadata(global::System.Text.Json.JsonSerializerOptions options)
            {
                if (!TryGetTypeInfoForRuntimeCustomConverter<global::SoundCloudExplode.Tracks.PublisherMetadata>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.PublisherMetadata> jsonTypeInfo))
                {
                    global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::SoundCloudExplode.Tracks.PublisherMetadata> objectInfo = new()
                    {
                        ObjectCreator = static () => new global::SoundCloudExplode.Tracks.PublisherMetadata(),
                        ObjectWithParameterizedConstructorCreator = null,
                        PropertyMetadataInitializer = _ => PublisherMetadataPropInit(options),
                        ConstructorParameterMetadataInitializer = null,
                        ConstructorAttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.PublisherMetadata).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                        SerializeHandler = PublisherMetadataSerializeHandler,
                    };

                    // Binds the descriptor to the options. The type-level number handling stays
                    // unset on the next line.
                    jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::SoundCloudExplode.Tracks.PublisherMetadata>(options, objectInfo);
                    jsonTypeInfo.NumberHandling = null;
                }

                jsonTypeInfo.OriginatingResolver = this;
                return jsonTypeInfo;
            }

            /// <summary>
            /// Builds the four property descriptors (Id, Urn, Artist, ContainsMusic) in that order.
            /// The array length of four must match the count of entries filled below.
            /// </summary>
            private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] PublisherMetadataPropInit(global::System.Text.Json.JsonSerializerOptions options)
            {
                var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

                // Id is a nullable long mapped to "id". Because the type is long?, a JSON null
                // reads back as a null Id instead of failing.
                var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<long?>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::SoundCloudExplode.Tracks.PublisherMetadata),
                    Converter = null,
                    Getter = static obj => ((global::SoundCloudExplode.Tracks.PublisherMetadata)obj).Id,
                    Setter = static (obj, value) => ((global::SoundCloudExplode.Tracks.PublisherMetadata)obj).Id = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Id",
                    JsonPropertyName = "id",
                    AttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.PublisherMetadata).GetProperty("Id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(long?), global::System.Array.Empty<global::System.Type>(), modifiers: null),
                };
                // Slot 0 holds Id; the remaining slots follow the declaration order below.
                properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<long?>(options, info0);

                // Urn is a string mapped to "urn", read and written as plain JSON strings.
                var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::SoundCloudExplode.Tracks.PublisherMetadata),
                    Converter = null,
                    Getter = static obj => ((global::SoundCloudExplode.Tracks.PublisherMetadata)obj).Urn,
                    Setter = static (obj, value) => ((global::SoundCloudExplode.Tracks.PublisherMetadata)obj).Urn = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Urn",
                    JsonPropertyName = "urn",
                    AttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.PublisherMetadata).GetProperty("Urn", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
                };
                properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);

                // Artist maps to "artist", another string property with no custom converter.
                var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::SoundCloudExplode.Tracks.PublisherMetadata),
                    Converter = null,
                    Getter = static obj => ((global::SoundCloudExplode.Tracks.PublisherMetadata)obj).Artist,
                    Setter = static (obj, value) => ((global::SoundCloudExplode.Tracks.PublisherMetadata)obj).Artist = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Artist",
                    JsonPropertyName = "artist",
                    AttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.PublisherMetadata).GetProperty("Artist", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
                };
                properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info2);

                // ContainsMusic is a non-nullable bool mapped to "contains_music". A JSON null
                // cannot be stored in a bool, so only true or false can be read into it.
                var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::SoundCloudExplode.Tracks.PublisherMetadata),
                    Converter = null,
                    Getter = static obj => ((global::SoundCloudExplode.Tracks.PublisherMetadata)obj).ContainsMusic,
                    Setter = static (obj, value) => ((global::SoundCloudExplode.Tracks.PublisherMetadata)obj).ContainsMusic = value!,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "ContainsMusic",
                    JsonPropertyName = "contains_music",
                    AttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.PublisherMetadata).GetProperty("ContainsMusic", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null),
                };
                // Fills the last slot; all four entries are now set before the array is returned.
                properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info3);
                return properties;
            }

            /// <summary>
            /// Writes a PublisherMetadata directly. Unlike the string fields, Id cannot use a
            /// simple WriteString call, so it is serialized through type info.
            /// </summary>
            private void PublisherMetadataSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::SoundCloudExplode.Tracks.PublisherMetadata value)
            {
                if (value is null)
                {
                    writer.WriteNullValue();
                    return;
                }

                writer.WriteStartObject();
                // Writes only the key; the value comes from the Serialize call below.
                writer.WritePropertyName(PropName_id);
                // Serializes through the NullableInt64 type info, so an Id of 42 writes "id":42
                // and a null Id writes "id":null.
                global::System.Text.Json.JsonSerializer.Serialize(writer, value.Id, NullableInt64);
                writer.WriteString(PropName_urn, value.Urn);
                writer.WriteString(PropName_artist, value.Artist);
                // Always emits true or false; a default instance writes "contains_music":false.
                writer.WriteBoolean(PropName_contains_music, value.ContainsMusic);
                writer.WriteEndObject();
            }

            /// <summary>
            /// Cached accessor for the SoundCloudExplode Track type info, exposed under the name
            /// SoundCloudTrack and stored in _SoundCloudTrack.
            /// </summary>
            public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Track> SoundCloudTrack
            {
                get => _SoundCloudTrack ?? (_SoundCloudTrack = (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Track>)Options.GetTypeInfo(typeof(global::SoundCloudExplode.Tracks.Track)));
            }

            /// <summary>
            /// Builds Track metadata with the converter-first logic used above. The property list
            /// comes from SoundCloudTrackPropInit.
            /// </summary>
            private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Track> Create_SoundCloudTrack(global::System.Text.Json.JsonSerializerOptions options)
            {
                if (!TryGetTypeInfoForRuntimeCustomConverter<global::SoundCloudExplode.Tracks.Track>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::SoundCloudExplode.Tracks.Track> jsonTypeInfo))
                {
                    // This descriptor sets SerializeHandler to null, so Track has no direct-write
                    // fast path. It is written through the metadata-driven converter using the
                    // property infos from SoundCloudTrackPropInit.
                    global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::SoundCloudExplode.Tracks.Track> objectInfo = new()
                    {
                        ObjectCreator = static () => new global::SoundCloudExplode.Tracks.Track(),
                        ObjectWithParameterizedConstructorCreator = null,
                        PropertyMetadataInitializer = _ => SoundCloudTrackPropInit(options),
                        ConstructorParameterMetadataInitializer = null,
                        ConstructorAttributeProviderFactory = static () => typeof(global::SoundCloudExplode.Tracks.Track).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                        SerializeHandler = null,
                    };

                    jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::SoundCloudExplode.Tracks.Track>(options, objectInfo);
                    jsonTypeInfo.NumberHandling = null;
                }

                // As with the other types, the type info is tagged with this context before it is
                // returned to the lookup that asked for it.
                jsonTypeInfo.OriginatingResolver = this;
                return jsonTypeInfo;
            }
        }
    }
}
#pragma warning restore
