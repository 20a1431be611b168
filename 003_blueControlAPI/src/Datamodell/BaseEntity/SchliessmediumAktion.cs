/*
 * Field ids for SchliessmediumAktion, numbered 0 to 3 in declaration order.
 */
namespace blueControlAPI.Datamodell.BaseEntity;

public partial class SchliessmediumAktion
{
    public enum FeldId : ushort
    {
        SchliessmediumId,
        UhrzeitErstellt,
        AktionType,
        ProgrammiergeraeteId
    }
}
