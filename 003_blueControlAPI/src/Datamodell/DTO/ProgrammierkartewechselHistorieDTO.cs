/*
 * One history entry for a programming card change, holding the card, the end of its assignment, a
 * user name and a depot flag, all nullable.
 */
namespace blueControlAPI.Datamodell.DTO;

public class ProgrammierkartewechselHistorieDTO : BaseDataFieldsDTO
{
    public enum FeldId : ushort
    {
        Erstellt,
        ZuordnungBis,
        ProgrammierkarteId,
        BenutzerName,
        Depot
    }

    public long? ProgrammierkarteId { get; set; }

    public DateTime? ZuordnungBis { get; set; }

    public string? BenutzerName { get; set; }

    public bool? Depot { get; set; }
}
