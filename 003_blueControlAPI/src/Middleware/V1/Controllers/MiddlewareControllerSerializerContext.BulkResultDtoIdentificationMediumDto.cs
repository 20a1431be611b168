/*
 * Supplies System.Text.Json metadata for two closed generic types inside a partial serializer
 * context: BulkResultDto<IdentificationMediumDto> and CollectionOf<ActuatorDto>. Each Create_
 * method first defers to a converter registered on the options at runtime. Otherwise it builds
 * object metadata from a creator delegate, a property initializer, a constructor-parameter list
 * and a direct serialize handler. Property and parameter metadata are handed to
 * JsonMetadataServices as delegates rather than built up front. The serialize handler writes the
 * bulk result straight to a Utf8JsonWriter and passes the nested medium and the error list to
 * other handlers in the same context.
 */
#nullable disable annotations

namespace blueControlAPI.Middleware.V1.Controllers;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Middleware.V1.DTOs;

internal sealed partial class MiddlewareControllerSerializerContext : JsonSerializerContext, IJsonTypeInfoResolver
{
	/// <summary>
	/// Builds the type info for the bulk result over identification media, using the options it is
	/// given, and ties the result to this context.
	/// </summary>
	private JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>> Create_BulkResultDtoIdentificationMediumDto(JsonSerializerOptions options)
	{
		// When the options carry a runtime converter for this exact type, that converter's type
		// info is used as is, and none of the metadata below is built.
		if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>>(options, out JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>> jsonTypeInfo))
		{
			JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>> objectInfo = new JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>>
			{
				// With no parameterless creator, deserialization goes through the parameterized
				// creator. It fills Context from args[0], the slot declared at position 0 in
				// BulkResultDtoIdentificationMediumDtoCtorParamInit, so the two must stay in step.
				ObjectCreator = null,
				ObjectWithParameterizedConstructorCreator = static args => new global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto> { Context = (global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto)args[0] },
				PropertyMetadataInitializer = _ => BulkResultDtoIdentificationMediumDtoPropInit(options),
				ConstructorParameterMetadataInitializer = BulkResultDtoIdentificationMediumDtoCtorParamInit,
				ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
				SerializeHandler = BulkResultDtoIdentificationMediumDtoSerializeHandler
			};

			// NumberHandling set to null leaves number handling to whatever the options specify,
			// rather than fixing it for this type.
			jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>>(options, objectInfo);
				jsonTypeInfo.NumberHandling = null;
		}

		// Set on both paths, including the runtime-converter one, so every type info returned here
		// reports this context as its resolver.
		jsonTypeInfo.OriginatingResolver = this;
		return jsonTypeInfo;
	}
	/// <summary>
	/// Returns the seven property descriptors in a fixed order. Index 0 is Context, declared on the
	/// generic type. Indexes 1 to 6 are declared on the non-generic BulkResultDto, and their
	/// getters and setters cast the object to it.
	/// </summary>
	private static JsonPropertyInfo[] BulkResultDtoIdentificationMediumDtoPropInit(JsonSerializerOptions options)
	{
		JsonPropertyInfo[] properties = new JsonPropertyInfo[7];

		JsonPropertyInfoValues<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto> info0 = new JsonPropertyInfoValues<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>
		{
			// PropertyName holds the CLR name. Because JsonPropertyName is null, the name written
			// to JSON comes from the options' naming policy when one is set.
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>),
			Converter = null,
			Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>)obj).Context,
			Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>)obj).Context = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Context",
			JsonPropertyName = null,
			AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>).GetProperty("Context", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto), global::System.Array.Empty<global::System.Type>(), null)
		};

		properties[0] = JsonMetadataServices.CreatePropertyInfo<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto>(options, info0);
			// Marking Context required makes deserialization throw a JsonException when the JSON
			// object lacks that property, even though a null value for it is still accepted.
			properties[0].IsRequired = true;

		// The five counters are plain longs with no custom converter or number handling, so they
		// read and write as JSON numbers under the options' defaults.
		JsonPropertyInfoValues<long> info1 = new JsonPropertyInfoValues<long>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto),
			Converter = null,
			Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).TotalEntries,
			Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).TotalEntries = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "TotalEntries",
			JsonPropertyName = null,
			AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto).GetProperty("TotalEntries", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)
		};

		properties[1] = JsonMetadataServices.CreatePropertyInfo<long>(options, info1);

		JsonPropertyInfoValues<long> info2 = new JsonPropertyInfoValues<long>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto),
			Converter = null,
			Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).AddedEntries,
			Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).AddedEntries = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "AddedEntries",
			JsonPropertyName = null,
			AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto).GetProperty("AddedEntries", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)
		};

		properties[2] = JsonMetadataServices.CreatePropertyInfo<long>(options, info2);

		JsonPropertyInfoValues<long> info3 = new JsonPropertyInfoValues<long>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto),
			Converter = null,
			Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).UpdatedEntries,
			Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).UpdatedEntries = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "UpdatedEntries",
			JsonPropertyName = null,
			AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto).GetProperty("UpdatedEntries", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)
		};

		properties[3] = JsonMetadataServices.CreatePropertyInfo<long>(options, info3);

		JsonPropertyInfoValues<long> info4 = new JsonPropertyInfoValues<long>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto),
			Converter = null,
			Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).DeletedEntries,
			Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).DeletedEntries = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "DeletedEntries",
			JsonPropertyName = null,
			AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto).GetProperty("DeletedEntries", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)
		};

		properties[4] = JsonMetadataServices.CreatePropertyInfo<long>(options, info4);

		JsonPropertyInfoValues<long> info5 = new JsonPropertyInfoValues<long>
		{
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto),
			Converter = null,
			Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).ErroneousEntries,
			Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).ErroneousEntries = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "ErroneousEntries",
			JsonPropertyName = null,
			AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto).GetProperty("ErroneousEntries", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)
		};

		properties[5] = JsonMetadataServices.CreatePropertyInfo<long>(options, info5);

		JsonPropertyInfoValues<global::System.Collections.Generic.List<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto.Error>> info6 = new JsonPropertyInfoValues<global::System.Collections.Generic.List<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto.Error>>
		{
			// Errors is a List of BulkResultDto.Error. It has no converter of its own, so its
			// element handling comes from whatever type info the options resolve for that list
			// type.
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto),
			Converter = null,
			Getter = static obj => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).Errors,
			Setter = static (obj, value) => ((global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto)obj).Errors = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Errors",
			JsonPropertyName = null,
			AttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto).GetProperty("Errors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Collections.Generic.List<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto.Error>), global::System.Array.Empty<global::System.Type>(), null)
		};

		properties[6] = JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto.Error>>(options, info6);
			// When the options enable respecting nullable annotations, these two flags make a null
			// Errors list fail in both directions. A null getter result is rejected on write, and
			// a JSON null is rejected on read. Without that option they change nothing.
			properties[6].IsGetNullable = false;
			properties[6].IsSetNullable = false;

		return properties;
	}

	/// <summary>
	/// Writes the bulk result without going through per-property converters. The output keeps a
	/// fixed field order: context, the five counters, then errors. Names come from the PropName_
	/// fields, not from the naming policy at run time.
	/// </summary>
	private void BulkResultDtoIdentificationMediumDtoSerializeHandler(Utf8JsonWriter writer, global::blueControlAPI.Middleware.V1.DTOs.BulkResultDto<global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto> value)
	{
		// A null result is written as the JSON literal null in place of an object, so callers can
		// pass a null value without a check.
		if (value is null)
		{
			writer.WriteNullValue();
			return;
		}

		writer.WriteStartObject();

		// The property name is written first and the nested handler then writes only the value.
		// The handler must therefore emit exactly one JSON value, or the object becomes malformed.
		writer.WritePropertyName(PropName_context);
		IdentificationMediumDtoSerializeHandler(writer, value.Context);
		// Counters are written as raw numbers. For example, TotalEntries 10 and AddedEntries 3
		// become 10 and 3, with no quoting, whatever number handling the options request.
		writer.WriteNumber(PropName_totalEntries, value.TotalEntries);
		writer.WriteNumber(PropName_addedEntries, value.AddedEntries);
		writer.WriteNumber(PropName_updatedEntries, value.UpdatedEntries);
		writer.WriteNumber(PropName_deletedEntries, value.DeletedEntries);
		writer.WriteNumber(PropName_erroneousEntries, value.ErroneousEntries);
		writer.WritePropertyName(PropName_errors);
		ListErrorSerializeHandler(writer, value.Errors);
		writer.WriteEndObject();
	}


	/// <summary>
	/// Describes the one creation argument, Context at position 0, matching args[0] in the creator
	/// above.
	/// </summary>
	private static JsonParameterInfoValues[] BulkResultDtoIdentificationMediumDtoCtorParamInit() => new JsonParameterInfoValues[]
	{
		new JsonParameterInfoValues
		{
			// IsMemberInitializer marks Context as set through an object initializer, not a real
			// constructor parameter. IsNullable allows a JSON null to reach it.
			Name = "Context",
			ParameterType = typeof(global::blueControlAPI.Middleware.V1.DTOs.IdentificationMediumDto),
			Position = 0,
			IsNullable = true,
			IsMemberInitializer = true
		}
	};

	/// <summary>
	/// Caches the collection's type info on first access by asking the context's options, which
	/// route back to this context's resolution. Two threads racing on first access can each call
	/// GetTypeInfo and each store its result in the field.
	/// </summary>
	public JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>> CollectionOfActuatorDto => _CollectionOfActuatorDto ?? (_CollectionOfActuatorDto = (JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>>)Options.GetTypeInfo(typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>)));

	/// <summary>
	/// Follows the same steps as the bulk result method: it checks for a runtime converter first,
	/// otherwise builds object metadata, and always marks this context as the originating resolver.
	/// </summary>
	private JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>> Create_CollectionOfActuatorDto(JsonSerializerOptions options)
	{
		if (!TryGetTypeInfoForRuntimeCustomConverter<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>>(options, out JsonTypeInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>> jsonTypeInfo))
		{
			JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>> objectInfo = new JsonObjectInfoValues<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>>
			{
				// Instances are created only through the two-argument constructor. args[0] is cast
				// to a nullable long and args[1] to an ICollection of ActuatorDto, so the
				// positions in CollectionOfActuatorDtoCtorParamInit must match these casts.
				ObjectCreator = null,
				ObjectWithParameterizedConstructorCreator = static args => new global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>((long?)args[0], (global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>)args[1]),
				PropertyMetadataInitializer = _ => CollectionOfActuatorDtoPropInit(options),
				ConstructorParameterMetadataInitializer = CollectionOfActuatorDtoCtorParamInit,
				ConstructorAttributeProviderFactory = static () => typeof(global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, new global::System.Type[]{typeof(global::System.Nullable<long>), typeof(global::System.Collections.Generic.ICollection<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>)}, null),
				SerializeHandler = CollectionOfActuatorDtoSerializeHandler
			};

			jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::blueControlAPI.Middleware.V1.DTOs.CollectionOf<global::blueControlAPI.Middleware.V1.DTOs.ActuatorDto>>(options, objectInfo);
				// Leaves number handling for the collection to the options, as with the bulk
				// result.
				jsonTypeInfo.NumberHandling = null;
		}

		jsonTypeInfo.OriginatingResolver = this;
		return jsonTypeInfo;
	}
}
