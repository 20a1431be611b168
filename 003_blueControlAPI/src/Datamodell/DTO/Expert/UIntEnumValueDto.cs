/*
 * Read model of an unsigned enum parameter with its current value, default and allowed options,
 * registered under its discriminator constant.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO.Expert;

[JsonDerivedType(typeof(UIntEnumValueDto), TypeDiscriminator)]
public class UIntEnumValueDto : ValueDto
{
    public required uint Value { get; set; }

    public required uint DefaultValue { get; set; }

    public required List<UIntEnumOptionDto> Options { get; set; }

    public const string TypeDiscriminator = "uIntEnumValue";
}
