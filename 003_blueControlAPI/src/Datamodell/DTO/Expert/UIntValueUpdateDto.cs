/*
 * Update request carrying a new unsigned integer value, tagged by its TypeDiscriminator constant.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO.Expert;

[JsonDerivedType(typeof(UIntValueUpdateDto), TypeDiscriminator)]
public class UIntValueUpdateDto : ParameterUpdateDto
{
    public required uint Value { get; set; }

    public const string TypeDiscriminator = "uIntValueUpdate";
}
