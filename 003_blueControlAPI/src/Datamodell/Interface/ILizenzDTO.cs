/*
 * Settable license DTO contract: a module number enum, an optional integer module value and a key
 * string.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.Interface;

public interface ILizenzDTO: IDto
{
    LizenzDTO.Modulnummern Modulnummer { get; set; }
    int? Modulwert { get; set; }
    string Lizenzkey { get; set; }
}
