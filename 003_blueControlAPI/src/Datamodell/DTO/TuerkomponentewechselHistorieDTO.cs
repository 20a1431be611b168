/*
 * Describes one entry of a door component's assignment history with nullable fields.
 */
namespace blueControlAPI.Datamodell.DTO;

public class TuerkomponentewechselHistorieDTO : BaseDataFieldsDTO
{
    public enum FeldId : ushort
    {
        Erstellt, 
        ZuordnungBis, 
        /// <summary>
        /// The explicit 3 skips value 2, so Erstellt is 0, ZuordnungBis is 1 and Depot is 4.
        /// </summary>
        Tuername = 3, 
        Depot 
    }

    public long? TuerkomponenteId { get; set; }
    public DateTime? ZuordnungBis { get; set; }
    public string? Tuername { get; set; }
    public bool? Depot { get; set; }
    
}
