/*
 * Pairs a firmware update id with a touch terminal id and an optional GeplanterZeitpunkt.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DTO;

public class FirmwareupdateTouchTerminalSetDTO : BaseDataFieldsDTO
{

    public long FirmwareupdateId { get; set; }
    public long TouchTerminalId { get; set; }
    public DateTime? GeplanterZeitpunkt { get; set; }
    
}
