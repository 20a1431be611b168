/*
 * Abstract base for parameter value read models. System.Text.Json writes a discriminator naming
 * the concrete subtype and reads it back to pick that subtype. Subtypes that have constants reuse
 * them, so both sides share one string.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO.Expert;

[JsonPolymorphic]
[JsonDerivedType(typeof(BoolValueDto), "boolValue")]
[JsonDerivedType(typeof(IntValueDto), "intValue")]
[JsonDerivedType(typeof(UIntValueDto), UIntValueDto.TypeDiscriminator)]
[JsonDerivedType(typeof(BytesValueDto), "bytesValue")]
[JsonDerivedType(typeof(StringValueDto), "stringValue")]
[JsonDerivedType(typeof(UIntEnumValueDto), UIntEnumValueDto.TypeDiscriminator)]
[JsonDerivedType(typeof(TimestampValueDto), "timestampValue")]
public abstract class ValueDto
{
}
