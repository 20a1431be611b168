/*
 * Supplies JSON metadata and a direct writer for the door DTO, plus type info for the event
 * category enum and the event DTO, inside a serializer context. DoorDtoSerializeHandler writes a
 * DoorDto straight to a Utf8JsonWriter, and DoorDtoCtorParamInit describes the two members set
 * during object creation on read. The EventCategory and EventDto properties cache whatever
 * Options.GetTypeInfo returns. Each Create_ method prefers a runtime custom converter from the
 * options, otherwise builds enum or object metadata, and then records this context as the
 * originating resolver.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.Middleware.V1.Controllers
{
    internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private void DoorDtoSerializeHandler(Utf8JsonWriter writer, global::blueControlAPI.Middleware.V1.DTOs.DoorDto? value)
        {
            // A null DTO becomes a JSON null literal instead of an empty object.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WritePropertyName(PropName_number);
            // Nullable numeric and date members go through JsonSerializer.Serialize with their
            // nullable type info, so an empty value is written as null; strings use WriteString,
            // which also writes null for a null string.
            JsonSerializer.Serialize(writer, value.Number, NullableInt32);
            writer.WriteString(PropName_name, value.Name);
            writer.WriteString(PropName_abbreviation, value.Abbreviation);
            writer.WritePropertyName(PropName_doorGroupId);
            JsonSerializer.Serialize(writer, value.DoorGroupId, NullableInt64);
            writer.WritePropertyName(PropName_doorTypeId);
            JsonSerializer.Serialize(writer, value.DoorTypeId, NullableInt64);
            // LocationId and Id use WriteNumber directly because they are plain non-nullable
            // numbers, so they always appear with a numeric value.
            writer.WriteNumber(PropName_locationId, value.LocationId);
            writer.WriteString(PropName_comments, value.Comments);
            writer.WritePropertyName(PropName_valueCollection1Id);
            JsonSerializer.Serialize(writer, value.ValueCollection1Id, NullableInt64);
            writer.WritePropertyName(PropName_valueCollection2Id);
            JsonSerializer.Serialize(writer, value.ValueCollection2Id, NullableInt64);
            writer.WritePropertyName(PropName_valueCollection3Id);
            JsonSerializer.Serialize(writer, value.ValueCollection3Id, NullableInt64);
            writer.WritePropertyName(PropName_valueCollection4Id);
            JsonSerializer.Serialize(writer, value.ValueCollection4Id, NullableInt64);
            writer.WritePropertyName(PropName_valueCollection5Id);
            JsonSerializer.Serialize(writer, value.ValueCollection5Id, NullableInt64);
            writer.WriteString(PropName_customString1, value.CustomString1);
            writer.WriteString(PropName_customString2, value.CustomString2);
            writer.WriteString(PropName_customString3, value.CustomString3);
            writer.WriteString(PropName_customString4, value.CustomString4);
            writer.WriteString(PropName_customString5, value.CustomString5);
            // The output property order is fixed by the order of these calls, so Id and ChangedAt
            // always come after the custom strings.
            writer.WriteNumber(PropName_id, value.Id);
            writer.WritePropertyName(PropName_changedAt);
            JsonSerializer.Serialize(writer, value.ChangedAt, NullableDateTime);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Name (slot 0, string) and LocationId (slot 1, long) are flagged as member initializers
        /// rather than ordinary constructor arguments; Position gives each one's index in the
        /// argument array, and both are marked non-nullable.
        /// </summary>
        private static JsonParameterInfoValues[] DoorDtoCtorParamInit() => new JsonParameterInfoValues[]
        {
            new JsonParameterInfoValues
            {
                Name = "Name",
                ParameterType = typeof(string),
                Position = 0,
                IsNullable = false,
                IsMemberInitializer = true
            },
            new JsonParameterInfoValues
            {
                Name = "LocationId",
                ParameterType = typeof(long),
                Position = 1,
                IsNullable = false,
                IsMemberInitializer = true
            }
        };

        public JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.EventCategory> EventCategory
        {
            // The first access fetches the info through Options and stores it in _EventCategory;
            // later accesses reuse the cached instance.
            get => _EventCategory ??= (JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.EventCategory>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.EventCategory));
        }

        private JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.EventCategory> Create_EventCategory(JsonSerializerOptions options)
        {
            // A converter for this type registered in the options at runtime takes precedence over
            // the built-in metadata.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.EventCategory>(options, out JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.EventCategory> jsonTypeInfo))
            {
                // Without such a converter, the enum is handled as a simple value using the enum
                // converter obtained from the options.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::blueControlAPI.Middleware.V1.DTOs.EventCategory>(options, JsonMetadataServices.GetEnumConverter<global::blueControlAPI.Middleware.V1.DTOs.EventCategory>(options));
            }

            // The type info is stamped with this context as its resolver whichever branch produced
            // it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        public JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.EventDto> EventDto
        {
            get => _EventDto ??= (JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.EventDto>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.EventDto));
        }

        private JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.EventDto> Create_EventDto(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.EventDto>(options, out JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.EventDto> jsonTypeInfo))
            {
                // EventDto is created through its parameterless constructor, and its properties
                // are filled from EventDtoPropInit, so no constructor parameters are involved.
                var objectInfo = new JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.EventDto>
                {
                    ObjectCreator = () => new global::blueControlAPI.Middleware.V1.DTOs.EventDto(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => EventDtoPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::blueControlAPI.Middleware.V1.DTOs.EventDto).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = EventDtoSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::blueControlAPI.Middleware.V1.DTOs.EventDto>(options, objectInfo);
                // A null NumberHandling sets no type-level override, so the setting from the
                // options applies.
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
