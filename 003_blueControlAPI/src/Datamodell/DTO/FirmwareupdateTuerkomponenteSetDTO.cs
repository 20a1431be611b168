/*
 * Links an update and a Tuerkomponente by id, with an optional Programmiergeraet id and
 * GeplanterZeitpunkt.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DTO;

public class FirmwareupdateTuerkomponenteSetDTO : BaseDataFieldsDTO
{

    public long FirmwareupdateId { get; set; }
    public long TuerkomponenteId { get; set; }
    /// <summary>
    /// Null when no Programmiergeraet is assigned.
    /// </summary>
    public long? ProgrammiergeraetId { get; set; }
    public DateTime? GeplanterZeitpunkt { get; set; }
    
}
