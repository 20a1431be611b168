/*
 * Field ids for SchliessmediumAkkuHistorie: SchliessmediumId is 0 and EventErzeugt is 1, by
 * implicit numbering.
 */
namespace blueControlAPI.Datamodell.BaseEntity;

partial class SchliessmediumAkkuHistorie
{
    public enum FeldId : ushort
    {
        SchliessmediumId,
        EventErzeugt
    }
}
