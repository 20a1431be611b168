/*
 * One selectable option of an unsigned enumeration: its numeric value, display name and comment.
 */
namespace blueControlAPI.Datamodell.DTO.Expert;

public sealed class UIntEnumOptionDto
{
    public required uint Value { get; set; }

    public required string Name { get; set; }

    public required string Comment { get; set; }
}
