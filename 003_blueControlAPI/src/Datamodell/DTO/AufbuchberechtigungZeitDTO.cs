/*
 * Pairs an optional Zeitprofil with a start and an optional end date.
 */
namespace blueControlAPI.Datamodell.DTO;

public class AufbuchberechtigungZeitDTO : BaseDataFieldsDTO
{
    public ZeitprofilHeaderDTO? Zeitprofil { get; set; }
    public DateTime GueltigVon { get; set; }
    public DateTime? GueltigBis { get; set; }
}
