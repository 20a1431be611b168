/*
 * Read model of an unsigned integer parameter with its current, minimum, maximum and default
 * values. Because the fields are uint, negative JSON numbers fail deserialization.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO.Expert;

[JsonDerivedType(typeof(UIntValueDto), TypeDiscriminator)]
public class UIntValueDto : ValueDto
{
    public required uint Value { get; set; }

    public required uint MinValue { get; set; }

    public required uint MaxValue { get; set; }

    public required uint DefaultValue { get; set; }

    public const string TypeDiscriminator = "uIntValue";
}
