/*
 * Update request carrying a new timestamp; the attribute registers the class with System.Text.Json
 * under its TypeDiscriminator constant.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO.Expert;

[JsonDerivedType(typeof(TimestampValueUpdateDto), TypeDiscriminator)]
public class TimestampValueUpdateDto : ParameterUpdateDto
{
    public required DateTime Value { get; set; }

    public const string TypeDiscriminator = "timestampValueUpdate";
}
