/*
 * Update request that sets an unsigned enum parameter to a single numeric option value.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO.Expert;

[JsonDerivedType(typeof(UIntEnumValueUpdateDto), TypeDiscriminator)]
public class UIntEnumValueUpdateDto : ParameterUpdateDto
{
    public required uint Value { get; set; }

    public const string TypeDiscriminator = "uIntEnumValueUpdate";
}
