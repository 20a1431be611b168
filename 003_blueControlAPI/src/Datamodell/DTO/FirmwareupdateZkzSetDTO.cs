/*
 * Links a firmware update to a Zkz by id, with an optional GeplanterZeitpunkt that is null when
 * not set.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DTO;

public class FirmwareupdateZkzSetDTO : BaseDataFieldsDTO
{

    public long FirmwareupdateId { get; set; }
    public long ZkzId { get; set; }
    public DateTime? GeplanterZeitpunkt { get; set; }
    
}
