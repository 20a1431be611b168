/*
 * Validation requires Userdata of at most 1000 chars and DatenbankId from 1 to 999, so an omitted
 * id (0) fails.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class GetHotlineCodeDTO
{
    [Required,MaxLength(1000)]
    public string Userdata { get; set; }
    
    [Range(1,999)]
    public int DatenbankId { get; set; } 
    public string? WebSerialConnectionToken { get; set; }
}
