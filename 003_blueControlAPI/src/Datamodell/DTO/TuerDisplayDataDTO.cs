/*
 * Immutable positional record holding a door's display fields, marked IDto.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DTO
{
    public record TuerDisplayDataDTO(
        long Id,
        int? Tuernummer,
        string? Tuername,
        string? Kurzbezeichnung
        ) : IDto;
}
