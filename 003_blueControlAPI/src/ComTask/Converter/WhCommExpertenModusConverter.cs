/*
 * Translates between the expert-mode protobuf messages and the API's DTOs in both directions.
 * Reading starts from a parameters response and walks the tree recursively: each node maps its
 * children through the node-or-parameter dispatcher, which calls back into node or parameter
 * mapping. The whole tree is therefore copied into DTOs. Writing goes the other way: each
 * parameter update DTO becomes a protobuf ParameterUpdate according to its concrete subtype, and
 * the same subtypes can also be written as "path: value" text into a caller-supplied
 * StringBuilder. Bytes travel as hex text in DTOs and as ByteString in protobuf, and timestamps
 * are converted with UTC kind.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Text;
using blueControlAPI.Datamodell.DTO.Expert;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.WhComm.Expert;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;

namespace blueControlAPI.ComTask.Converter;

internal static class WhCommExpertenModusConverter
{
    /// <summary>
    /// A null response gives null, and the attribute tells nullable analysis so. A non-null
    /// response yields a DTO whose Nodes list holds each top-level node mapped recursively,
    /// together with both firmware version fields.
    /// </summary>
    [return: NotNullIfNotNull(nameof(parametersResponse))]
    public static ComponentStateDto? MapToComponentStateDto(GetExpertModeParametersResponse? parametersResponse)
    {
        if (parametersResponse is null)
            return null;

        // Create a mapping for Node to NodeDto
        return new ComponentStateDto
        {
            Nodes = parametersResponse.Nodes.Select(MapToNodeDto).ToList(),
            FwVersionComponent = parametersResponse.FwVersionComponent,
            FwVersionDefaultValues = parametersResponse.FwVersionDefaultValues
        };
    }

    /// <summary>
    /// Sets the protobuf oneof field that matches the concrete DTO subtype, and copies the path
    /// segments into the repeated Path field through the collection initializer. Any subtype not
    /// listed throws, reporting the type name.
    /// </summary>
    public static ParameterUpdate MapToParameterUpdate(ParameterUpdateDto parameterUpdateDto)
    {
        ParameterUpdate parameterUpdate;
        switch (parameterUpdateDto)
        {
            case BoolValueUpdateDto boolValueUpdateDto:
                parameterUpdate = new ParameterUpdate { Path = { parameterUpdateDto.Path }, BoolValue = boolValueUpdateDto.Value };
                break;
            case IntValueUpdateDto intValueUpdateDto:
                parameterUpdate = new ParameterUpdate { Path = { parameterUpdateDto.Path }, IntValue = intValueUpdateDto.Value };
                break;
            case UIntValueUpdateDto uIntValueUpdateDto:
                parameterUpdate = new ParameterUpdate { Path = { parameterUpdateDto.Path }, UintValue = uIntValueUpdateDto.Value };
                break;
            case BytesValueUpdateDto bytesValueUpdateDto:
                // The hex text is parsed into bytes, and CopyFrom copies them into an immutable
                // ByteString.
                parameterUpdate = new ParameterUpdate { Path = { parameterUpdateDto.Path }, BytesValue = ByteString.CopyFrom(ByteArray.FromHexString(bytesValueUpdateDto.Value)) };
                break;
            case StringValueUpdateDto stringValueUpdateDto:
                parameterUpdate = new ParameterUpdate { Path = { parameterUpdateDto.Path }, StringValue = stringValueUpdateDto.Value };
                break;
            case UIntEnumValueUpdateDto uIntEnumValueUpdateDto:
                parameterUpdate = new ParameterUpdate { Path = { parameterUpdateDto.Path }, UintEnumValue = uIntEnumValueUpdateDto.Value };
                break;
            case TimestampValueUpdateDto timestampValueUpdateDto:
                // Timestamp.FromDateTime accepts only DateTime values of Utc kind, so the value
                // passes through AssumeUtcKind first.
                parameterUpdate = new ParameterUpdate { Path = { parameterUpdateDto.Path }, TimestampValue = global::Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(timestampValueUpdateDto.Value.AssumeUtcKind()) };
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(parameterUpdateDto), parameterUpdateDto.GetType().Name, "Unsupported value type");
        }

        return parameterUpdate;
    }

    /// <summary>
    /// Appends the path segments joined by dots, then ": ", then the value. For example, path
    /// ["a","b"] with int 5 gives "a.b: 5". No newline is added, and the caller owns the builder.
    /// Unsupported subtypes throw after the path and colon have already been appended.
    /// </summary>
    public static void MapToTuerkomponentenAktionPayload(StringBuilder sb, ParameterUpdateDto parameterUpdateDto)
    {
        sb.AppendJoin('.', parameterUpdateDto.Path);
        sb.Append(": ");
        switch (parameterUpdateDto)
        {
            case BoolValueUpdateDto boolValueUpdateDto:
                sb.Append(boolValueUpdateDto.Value);
                break;
            case IntValueUpdateDto intValueUpdateDto:
                sb.Append(intValueUpdateDto.Value);
                break;
            case UIntValueUpdateDto uIntValueUpdateDto:
                sb.Append(uIntValueUpdateDto.Value);
                break;
            case BytesValueUpdateDto bytesValueUpdateDto:
                var bytes = ByteArray.FromHexString(bytesValueUpdateDto.Value);
                // A null or empty byte result appends nothing, so the text ends at ": ".
                if (bytes is { Length: > 0 })
                {
                    ByteArray.SpacedHexStringFormattable formattableString = new(bytes);
                    // Avoid the temporary string allocation here.
                    sb.EnsureCapacity(sb.Length + formattableString.CharsLength);
                    // With capacity reserved, StringBuilder's interpolated Append formats the
                    // spaced hex straight into the builder instead of building an intermediate
                    // string.
                    sb.Append($"{formattableString}");
                }
                break;
            case StringValueUpdateDto stringValueUpdateDto:
                sb.Append(stringValueUpdateDto.Value);
                break;
            case UIntEnumValueUpdateDto uIntEnumValueUpdateDto:
                sb.Append(uIntEnumValueUpdateDto.Value);
                break;
            case TimestampValueUpdateDto timestampValueUpdateDto:
                // Once the kind is Utc, the round-trip "O" format ends in "Z", so the written time
                // is unambiguous.
                sb.Append($"{timestampValueUpdateDto.Value.AssumeUtcKind():O}");
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(parameterUpdateDto), parameterUpdateDto.GetType().Name, "Unsupported value type");
        }
    }

    /// <summary>
    /// Dispatches on which oneof member holds a non-null message. A message with neither member set
    /// throws and reports its NodeOrParameterCase. This method and MapToNodeDto call each other, so
    /// the call depth grows with the nesting depth of the tree.
    /// </summary>
    internal static NodeOrParameterDto MapToNodeOrParameterDto(NodeOrParameter nodeOrParameter)
    {
        switch (nodeOrParameter)
        {
            case { Node: { } node }:
                return MapToNodeDto(node);
            case { Parameter: { } parameter }:
                return MapToParameterDto(parameter);
            default:
                throw new ArgumentOutOfRangeException(nameof(nodeOrParameter), nodeOrParameter.NodeOrParameterCase, "Should be node or parameter");
        }
    }

    /// <summary>
    /// Children are mapped eagerly into a list, so the whole subtree is converted before this
    /// returns.
    /// </summary>
    internal static NodeDto MapToNodeDto(Node node) => new NodeDto
    {
        Key = node.Key,
        Name = node.Name,
        Comment = node.Comment,
        Children = node.Children.Select(MapToNodeOrParameterDto).ToList(),
    };

    /// <summary>
    /// Builds the DTO shell first, then picks the value subtype from whichever protobuf value case
    /// holds a non-null message; the cases are tested in switch order. An unset or unknown case
    /// throws before Value is assigned, so the null placeholder is never returned.
    /// </summary>
    internal static ParameterDto MapToParameterDto(Parameter parameter)
    {
        var parameterDto = new ParameterDto
        {
            Key = parameter.Key,
            Name = parameter.Name,
            Comment = parameter.Comment,
            Value = null!, // set below, once the value case is known
        };

        ValueDto value;
        switch (parameter)
        {
            case { BoolValue: { } boolValue }:
                value = new BoolValueDto
                {
                    Value = boolValue.Value,
                    DefaultValue = boolValue.DefaultValue
                };
                break;
            case { IntValue: { } intValue }:
                value = new IntValueDto
                {
                    Value = intValue.Value,
                    MinValue = intValue.MinValue,
                    MaxValue = intValue.MaxValue,
                    DefaultValue = intValue.DefaultValue
                };
                break;
            case { UintValue: { } uintValue }:
                value = new UIntValueDto
                {
                    Value = uintValue.Value,
                    MinValue = uintValue.MinValue,
                    MaxValue = uintValue.MaxValue,
                    DefaultValue = uintValue.DefaultValue
                };
                break;
            case { BytesValue: { } bytesValue }:
                value = new BytesValueDto
                {
                    Value = bytesValue.Value.ToHexString(),
                    MinLength = bytesValue.MinLength,
                    MaxLength = bytesValue.MaxLength,
                    DefaultValue = bytesValue.DefaultValue.ToHexString(),
                };
                break;
            case { StringValue: { } stringValue }:
                value = new StringValueDto
                {
                    Value = stringValue.Value,
                    MinLength = stringValue.MinLength,
                    MaxLength = stringValue.MaxLength,
                    DefaultValue = stringValue.DefaultValue,
                };
                break;
            case { UintEnumValue: { } uintEnumValue }:
                value = new UIntEnumValueDto
                {
                    Value = uintEnumValue.Value,
                    DefaultValue = uintEnumValue.DefaultValue,
                    Options = uintEnumValue.Options.Select(MapToUIntEnumOptionDto).ToList(),
                };
                break;
            case { TimestampValue: { } timestampValue }:
                value = new TimestampValueDto
                {
                    Value = timestampValue.Value.ToDateTimeUtc(),
                    MinValue = timestampValue.MinValue.ToDateTimeUtc(),
                    MaxValue = timestampValue.MaxValue.ToDateTimeUtc(),
                    DefaultValue = timestampValue.DefaultValue.ToDateTimeUtc(),
                    Precision = (TimestampValuePrecision)timestampValue.Precision,
                };
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(parameter), parameter.ValueCase, "Unsupported value type");
        }

        // Assigned only after a value case has matched, which replaces the placeholder set above.
        parameterDto.Value = value;

        return parameterDto;
    }

    /// <summary>
    /// Copies the option's value, name and comment one to one.
    /// </summary>
    internal static UIntEnumOptionDto MapToUIntEnumOptionDto(UIntEnumValue.Types.Option option) => new()
    {
        Value = option.Value,
        Name = option.Name,
        Comment = option.Comment
    };
}
