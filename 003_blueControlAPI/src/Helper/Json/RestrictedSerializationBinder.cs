/*
 * Restricts Newtonsoft.Json type-name handling to a fixed set of DTO types, each mapped to a short
 * alias. When serializing, BindToName writes the alias with no assembly name. When reading,
 * BindToType accepts only such assembly-less aliases, so a $type value can resolve only to one of
 * the listed types. The two mappings must be kept in step: an alias added to one side but not the
 * other breaks round-tripping for that type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Expert;

namespace blueControlAPI.Helper.Json;

public class RestrictedSerializationBinder : DefaultSerializationBinder
{
    /// <summary>
    /// Called when a type name is read. A plain value such as gs arrives as type name gs with no
    /// assembly, which leads into the alias lookup below.
    /// </summary>
    public override Type? BindToType(string? assemblyName, string typeName)
    {
        if (string.IsNullOrEmpty(assemblyName))
        {
            // Matching is exact and case-sensitive: gs resolves to GruppenschliessungDTO, while GS
            // or any unlisted name throws JsonSerializationException instead of being resolved by
            // reflection.
            var type = typeName switch
            {
                "azbgb" => typeof(AktorZuBerechtigungsgruppenbausteinDTO),
                "azbg" => typeof(AktorZuBerechtigungsgruppeDTO),
                "bgbzbg" => typeof(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO),
                "gs" => typeof(GruppenschliessungDTO),
                "es" => typeof(EinzelschliessungDTO),

                "node" => typeof(NodeDto),
                "parameter" => typeof(ParameterDto),
                "boolValue" => typeof(BoolValueDto),
                "intValue" => typeof(IntValueDto),
                "uIntValue" => typeof(UIntValueDto),
                "bytesValue" => typeof(BytesValueDto),
                "stringValue" => typeof(StringValueDto),
                "uIntEnumValue" => typeof(UIntEnumValueDto),
                "timestampValue" => typeof(TimestampValueDto),
                "boolValueUpdate" => typeof(BoolValueUpdateDto),
                "intValueUpdate" => typeof(IntValueUpdateDto),
                "uIntValueUpdate" => typeof(UIntValueUpdateDto),
                "bytesValueUpdate" => typeof(BytesValueUpdateDto),
                "stringValueUpdate" => typeof(StringValueUpdateDto),
                "uIntEnumValueUpdate" => typeof(UIntEnumValueUpdateDto),
                "timestampValueUpdate" => typeof(TimestampValueUpdateDto),
                _ => throw new JsonSerializationException("Unsupported type " + typeName)
            };

            return type;
        }

        // Any name that carries an assembly, such as a full .NET type name with its assembly, is
        // rejected here, so no type outside the table can be loaded.
        throw new JsonSerializationException("Unsupported type " + typeName + ", " + assemblyName);
    }

    /// <summary>
    /// Called when a type name is written. Each listed DTO type gets the same alias that BindToType
    /// accepts. Types are compared for exact equality, so a subclass of a listed DTO does not match
    /// and falls through to the default branch.
    /// </summary>
    public override void BindToName(Type serializedType,
        [System.Diagnostics.CodeAnalysis.UnscopedRef] out string assemblyName,
        [System.Diagnostics.CodeAnalysis.UnscopedRef] out string typeName)
    {
        if (serializedType == typeof(AktorZuBerechtigungsgruppenbausteinDTO))
        {
            // A null assembly name makes the written value just the alias, which is what lets
            // BindToType take its assembly-less path when the value is read back.
            assemblyName = null;
            typeName = "azbgb";
        }
        else if (serializedType == typeof(AktorZuBerechtigungsgruppeDTO))
        {
            assemblyName = null;
            typeName = "azbg";
        }
        else if (serializedType == typeof(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO))
        {
            assemblyName = null;
            typeName = "bgbzbg";
        }
        else if (serializedType == typeof(GruppenschliessungDTO))
        {
            assemblyName = null;
            typeName = "gs";
        }
        else if (serializedType == typeof(EinzelschliessungDTO))
        {
            assemblyName = null;
            typeName = "es";

        }
        else if (serializedType == typeof(NodeDto))
        {
            assemblyName = null;
            typeName = "node";
        }
        else if (serializedType == typeof(ParameterDto))
        {
            assemblyName = null;
            typeName = "parameter";
        }
        else if (serializedType == typeof(BoolValueDto))
        {
            assemblyName = null;
            typeName = "boolValue";
        }
        else if (serializedType == typeof(IntValueDto))
        {
            assemblyName = null;
            typeName = "intValue";
        }
        else if (serializedType == typeof(UIntValueDto))
        {
            assemblyName = null;
            typeName = "uIntValue";
        }
        else if (serializedType == typeof(BytesValueDto))
        {
            assemblyName = null;
            typeName = "bytesValue";
        }
        else if (serializedType == typeof(StringValueDto))
        {
            assemblyName = null;
            typeName = "stringValue";
        }
        else if (serializedType == typeof(UIntEnumValueDto))
        {
            assemblyName = null;
            typeName = "uIntEnumValue";
        }
        else if (serializedType == typeof(TimestampValueDto))
        {
            assemblyName = null;
            typeName = "timestampValue";
        }
        else if (serializedType == typeof(BoolValueUpdateDto))
        {
            assemblyName = null;
            typeName = "boolValueUpdate";
        }
        else if (serializedType == typeof(IntValueUpdateDto))
        {
            assemblyName = null;
            typeName = "intValueUpdate";
        }
        else if (serializedType == typeof(UIntValueUpdateDto))
        {
            assemblyName = null;
            typeName = "uIntValueUpdate";
        }
        else if (serializedType == typeof(BytesValueUpdateDto))
        {
            assemblyName = null;
            typeName = "bytesValueUpdate";
        }
        else if (serializedType == typeof(StringValueUpdateDto))
        {
            assemblyName = null;
            typeName = "stringValueUpdate";
        }
        else if (serializedType == typeof(UIntEnumValueUpdateDto))
        {
            assemblyName = null;
            typeName = "uIntEnumValueUpdate";
        }
        else if (serializedType == typeof(TimestampValueUpdateDto))
        {
            assemblyName = null;
            typeName = "timestampValueUpdate";
        }
        else
        {
            // Unlisted types get the default full type and assembly names. Because BindToType
            // rejects any name with an assembly, such types can be written but not read back
            // through this binder.
            base.BindToName(serializedType, out assemblyName, out typeName);
        }
    }
}
