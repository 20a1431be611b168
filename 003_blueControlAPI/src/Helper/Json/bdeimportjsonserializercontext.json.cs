/*
 * Supplies System.Text.Json metadata and direct writers for the BDE import model: BdeImportDaten,
 * BdeDaten, BdeDateiheader and the BasicLicenceVersions enum. Each public JsonTypeInfo property
 * asks Options.GetTypeInfo once and caches the result in a backing field. The Create_ methods
 * build that info, and they prefer a converter registered at runtime in the options. Otherwise
 * they build object metadata from a parameterless constructor plus a property array from the
 * matching PropInit method. The serialize handlers write JSON straight to a Utf8JsonWriter, with
 * BdeDatenSerializeHandler nesting the header and Schliessplan handlers. Properties flagged
 * IsRequired must be present in incoming JSON or deserialization fails.
 */
namespace blueControlAPI.Helper.Json
{
    public sealed partial class BdeImportJsonSerializerContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the four property descriptors for BdeDateiheader. Array order is the order the
        /// metadata-driven path writes them: auftragsnummer, version, erstellt,
        /// basiclicenceversion. The options are passed through so each descriptor resolves its
        /// converter and naming against the same settings as the owning type info.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] BdeDateiheaderPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The length must match the number of descriptors filled below. A larger array would
            // leave null slots, and a smaller one would throw IndexOutOfRangeException at the last
            // assignment.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[4];

            // Converter is null, so the long converter is taken from the options when the
            // descriptor is created. Getter and Setter cast the untyped object to BdeDateiheader
            // without reflection. The cast throws InvalidCastException if any other type reaches
            // them.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<long>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Datamodell.BDE.BdeDateiheader)obj).auftragsnummer,
                Setter = static (obj, value) => ((global::blueControlAPI.Datamodell.BDE.BdeDateiheader)obj).auftragsnummer = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "auftragsnummer",
                JsonPropertyName = "auftragsnummer",
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader).GetProperty("auftragsnummer", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)
            };
            // auftragsnummer is the only header property not marked required. If it is missing
            // from incoming JSON, the default long value 0 set by the object's construction is
            // kept.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            // The version number is an int. Like the other primitives, its converter comes from
            // the options because Converter is null.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Datamodell.BDE.BdeDateiheader)obj).version,
                Setter = static (obj, value) => ((global::blueControlAPI.Datamodell.BDE.BdeDateiheader)obj).version = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "version",
                JsonPropertyName = "version",
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader).GetProperty("version", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            // Marking version required means reading a header object without a "version" key
            // throws JsonException, even though 0 would be a legal int.
            properties[1].IsRequired = true;

            // erstellt is a DateTime. Reading and writing use the options' DateTime converter,
            // which uses the ISO 8601 form by default.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.DateTime>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Datamodell.BDE.BdeDateiheader)obj).erstellt,
                Setter = static (obj, value) => ((global::blueControlAPI.Datamodell.BDE.BdeDateiheader)obj).erstellt = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "erstellt",
                JsonPropertyName = "erstellt",
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader).GetProperty("erstellt", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.DateTime), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            // erstellt is required, so a header without "erstellt" cannot be deserialized rather
            // than silently getting DateTime.MinValue.
            properties[2].IsRequired = true;

            // The enum-typed property is read and written through the BasicLicenceVersions type
            // info, so any enum converter configured in the options applies here too.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Datamodell.BDE.BdeDateiheader)obj).basicLicenceVersion,
                Setter = static (obj, value) => ((global::blueControlAPI.Datamodell.BDE.BdeDateiheader)obj).basicLicenceVersion = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "basicLicenceVersion",
                JsonPropertyName = "basiclicenceversion",
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader).GetProperty("basicLicenceVersion", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            // With this last flag, three of the four header properties are required: version,
            // erstellt and basiclicenceversion.
            properties[3].IsRequired = true;

            return properties;
        }

        /// <summary>
        /// Writes a BdeDateiheader directly, without going through the property descriptors. The
        /// property order and the encoded names come from the PropName_ fields, so options such as
        /// a naming policy or ignore conditions have no effect on this path.
        /// </summary>
        private void BdeDateiheaderSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::blueControlAPI.Datamodell.BDE.BdeDateiheader? value)
        {
            // A null header becomes JSON null instead of an empty object. That lets a parent
            // handler write its property name first and then call this handler unconditionally.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // auftragsnummer and version are written as plain JSON numbers. For example, version 3
            // produces "version":3, never a quoted string.
            writer.WriteNumber(PropName_auftragsnummer, value.auftragsnummer);
            writer.WriteNumber(PropName_version, value.version);
            // Utf8JsonWriter writes a DateTime in ISO 8601 round-trip form. A value with
            // DateTimeKind.Utc keeps a trailing Z, and an unspecified kind has no offset.
            writer.WriteString(PropName_erstellt, value.erstellt);
            // The name is written separately because the enum value goes through JsonSerializer
            // with its own type info. By default that type info writes the enum as its underlying
            // number unless the options register another converter.
            writer.WritePropertyName(PropName_basiclicenceversion);
            global::System.Text.Json.JsonSerializer.Serialize(writer, value.basicLicenceVersion, BasicLicenceVersions);
            writer.WriteEndObject();
        }
        /// <summary>
        /// Defines the source generated JsonTypeInfo for <see cref="global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions> BasicLicenceVersions
        {
            get => _BasicLicenceVersions ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions>)Options.GetTypeInfo(typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions));
        }

        /// <summary>
        /// Chooses how the enum is converted. A converter for BasicLicenceVersions registered in
        /// the options wins; otherwise the options' default enum converter is used.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions> Create_BasicLicenceVersions(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions> jsonTypeInfo))
            {
                // CreateValueInfo treats the enum as a single JSON value with no properties.
                // Serialization and deserialization are then handled entirely by the converter
                // passed in.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.GetEnumConverter<global::blueControlAPI.Datamodell.BDE.BdeDateiheader.BasicLicenceVersions>(options));
            }

            // Records this context as the resolver that produced the info. The options can use
            // this to tell metadata from this context apart from metadata supplied by another
            // resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Defines the source generated JsonTypeInfo for <see cref="global::blueControlAPI.Datamodell.BDE.BdeDaten"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeDaten> BdeDaten
        {
            // Cached in the same way as the other type info accessors. The first access builds the
            // BdeDaten metadata through Create_BdeDaten via the options.
            get => _BdeDaten ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeDaten>)Options.GetTypeInfo(typeof(global::blueControlAPI.Datamodell.BDE.BdeDaten));
        }

        /// <summary>
        /// Builds object metadata for BdeDaten, unless the options already hold a custom converter
        /// for the type. In that case only the resolver stamp below is applied.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeDaten> Create_BdeDaten(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Datamodell.BDE.BdeDaten>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeDaten> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::blueControlAPI.Datamodell.BDE.BdeDaten>
                {
                    // Deserialization creates BdeDaten with its parameterless constructor and then
                    // fills properties through the setters from BdeDatenPropInit. There is no
                    // constructor-parameter binding, since both constructor-parameter fields are
                    // null.
                    ObjectCreator = static () => new global::blueControlAPI.Datamodell.BDE.BdeDaten(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => BdeDatenPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeDaten).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = BdeDatenSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::blueControlAPI.Datamodell.BDE.BdeDaten>(options, objectInfo);
                // No number-handling override at type level, so numbers are neither read from nor
                // written as quoted strings unless the options say so.
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Describes the three BdeDaten properties. These are the nested header, the Schliessplan
        /// object and its companion string BdeSchliessplanEnc.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] BdeDatenPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::blueControlAPI.Datamodell.BDE.BdeDateiheader>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Datamodell.BDE.BdeDaten),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Datamodell.BDE.BdeDaten)obj).BdeDateiheader,
                Setter = static (obj, value) => ((global::blueControlAPI.Datamodell.BDE.BdeDaten)obj).BdeDateiheader = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "BdeDateiheader",
                JsonPropertyName = "bdeDateiheader",
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeDaten).GetProperty("BdeDateiheader", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::blueControlAPI.Datamodell.BDE.BdeDateiheader), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            // The header object is required. A BdeDaten without "bdeDateiheader" fails to
            // deserialize, while an explicit null still passes this check.
            properties[0].IsRequired = true;

            // BdeSchliessplan is not marked required. If it is absent from the input, the property
            // keeps whatever the BdeDaten constructor left in it.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::blueControlAPI.Datamodell.BDE.BdeSchliessplan>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Datamodell.BDE.BdeDaten),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Datamodell.BDE.BdeDaten)obj).BdeSchliessplan,
                Setter = static (obj, value) => ((global::blueControlAPI.Datamodell.BDE.BdeDaten)obj).BdeSchliessplan = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "BdeSchliessplan",
                JsonPropertyName = "bdeSchliessplan",
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeDaten).GetProperty("BdeSchliessplan", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::blueControlAPI.Datamodell.BDE.BdeSchliessplan), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);

            // BdeSchliessplanEnc is a nullable string. Nothing here marks it required or
            // non-nullable, so it may be missing or null.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Datamodell.BDE.BdeDaten),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Datamodell.BDE.BdeDaten)obj).BdeSchliessplanEnc,
                Setter = static (obj, value) => ((global::blueControlAPI.Datamodell.BDE.BdeDaten)obj).BdeSchliessplanEnc = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "BdeSchliessplanEnc",
                JsonPropertyName = "bdeSchliessplanEnc",
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeDaten).GetProperty("BdeSchliessplanEnc", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            return properties;
        }

        /// <summary>
        /// Writes BdeDaten as one object by calling the nested handlers in place. The output order
        /// is always bdeDateiheader, then bdeSchliessplan, then bdeSchliessplanEnc.
        /// </summary>
        private void BdeDatenSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::blueControlAPI.Datamodell.BDE.BdeDaten? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // The property name is written before calling the nested handler. A null header still
            // yields a valid pair such as "bdeDateiheader":null, because that handler writes null
            // itself.
            writer.WritePropertyName(PropName_bdeDateiheader);
            BdeDateiheaderSerializeHandler(writer, value.BdeDateiheader);
            writer.WritePropertyName(PropName_bdeSchliessplan);
            // The Schliessplan is handed to its own writer in the same way, which is responsible
            // for the null case.
            BdeSchliessplanSerializeHandler(writer, value.BdeSchliessplan);
            // A null BdeSchliessplanEnc is written as JSON null by Utf8JsonWriter.WriteString, not
            // as an empty string.
            writer.WriteString(PropName_bdeSchliessplanEnc, value.BdeSchliessplanEnc);
            writer.WriteEndObject();
        }
        /// <summary>
        /// Defines the source generated JsonTypeInfo for <see cref="global::blueControlAPI.Datamodell.BDE.BdeImportDaten"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeImportDaten> BdeImportDaten
        {
            // Lazily resolves and caches the metadata for BdeImportDaten, the outer import object
            // that wraps the upload data.
            get => _BdeImportDaten ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeImportDaten>)Options.GetTypeInfo(typeof(global::blueControlAPI.Datamodell.BDE.BdeImportDaten));
        }

        /// <summary>
        /// Follows the same pattern as Create_BdeDaten. A runtime custom converter takes
        /// precedence; otherwise object metadata is built with a parameterless constructor and
        /// property setters.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeImportDaten> Create_BdeImportDaten(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Datamodell.BDE.BdeImportDaten>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::blueControlAPI.Datamodell.BDE.BdeImportDaten> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::blueControlAPI.Datamodell.BDE.BdeImportDaten>
                {
                    ObjectCreator = static () => new global::blueControlAPI.Datamodell.BDE.BdeImportDaten(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => BdeImportDatenPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeImportDaten).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = BdeImportDatenSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::blueControlAPI.Datamodell.BDE.BdeImportDaten>(options, objectInfo);
                // Same as for BdeDaten: no type-level number handling is set.
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Describes the three BdeImportDaten properties. None of them is marked required, so any
        /// of them may be absent from the input.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] BdeImportDatenPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[3];

            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::blueControlAPI.Datamodell.BDE.BdeUploadDaten>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Datamodell.BDE.BdeImportDaten),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Datamodell.BDE.BdeImportDaten)obj).UploadDaten,
                Setter = static (obj, value) => ((global::blueControlAPI.Datamodell.BDE.BdeImportDaten)obj).UploadDaten = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UploadDaten",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeImportDaten).GetProperty("UploadDaten", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::blueControlAPI.Datamodell.BDE.BdeUploadDaten), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Datamodell.BDE.BdeImportDaten),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Datamodell.BDE.BdeImportDaten)obj).TrennzeichenTuernamen,
                Setter = static (obj, value) => ((global::blueControlAPI.Datamodell.BDE.BdeImportDaten)obj).TrennzeichenTuernamen = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TrennzeichenTuernamen",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeImportDaten).GetProperty("TrennzeichenTuernamen", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            // These two flags state that TrennzeichenTuernamen is not declared nullable. When
            // RespectNullableAnnotations is enabled in the options, writing a null value or
            // reading a JSON null into it throws. When it is disabled, null passes through.
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            // StandortId is a long. If it is missing from the input it keeps the value from
            // construction, typically 0.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<long>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::blueControlAPI.Datamodell.BDE.BdeImportDaten),
                Converter = null,
                Getter = static obj => ((global::blueControlAPI.Datamodell.BDE.BdeImportDaten)obj).StandortId,
                Setter = static (obj, value) => ((global::blueControlAPI.Datamodell.BDE.BdeImportDaten)obj).StandortId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "StandortId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::blueControlAPI.Datamodell.BDE.BdeImportDaten).GetProperty("StandortId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);

            // The returned array order, UploadDaten, TrennzeichenTuernamen and then StandortId, is
            // the order the metadata-driven path writes these properties.
            return properties;
        }
    }
}
