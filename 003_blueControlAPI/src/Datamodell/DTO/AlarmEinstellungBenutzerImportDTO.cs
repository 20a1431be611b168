/*
 * Bundles an alarm setting id with its email forwarding days and the per-user entries.
 */
namespace blueControlAPI.Datamodell.DTO;

public class AlarmEinstellungBenutzerImportDTO
{
    public long AlarmeinstellungId { get; set; }
    public AlarmEmailWeiterleitungDTO? AlarmEmailWeiterleitung { get; set; }
    public List<AlarmEinstellungBenutzerDTO> AlarmEinstellungenBenutzer { get; set; } = [];
}
