/*
 * Links one Tuerkomponente to one Zeitprofil by their ids, with an integer Offset.
 */
namespace blueControlAPI.Datamodell.DTO;

public class TuerkomponentenZeitprofilDTO : BaseDataFieldsDTO
{
    public long TuerkomponenteId { get; set; }

    public long ZeitprofilId { get; set; }

    public int Offset { get; set; }
}
