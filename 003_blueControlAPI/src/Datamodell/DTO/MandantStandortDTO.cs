/*
 * Links one Mandant to one Standort by their ids.
 */
namespace blueControlAPI.Datamodell.DTO;

public class MandantStandortDTO : BaseDataFieldsDTO
{
    public long MandantId { get; set; }
    public long StandortId { get; set; }
}
