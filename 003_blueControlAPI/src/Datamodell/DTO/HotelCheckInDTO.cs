/*
 * Check-in input: a person, a validity window, the door ids, optional extra areas and an optional
 * reader component.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public record HotelCheckInDTO(
    [Required] long PersonId,
    [Required] DateTime ValidFrom,
    [Required] DateTime ValidUntil,
    [MinLength(1)] List<long> TuerIds,
    List<long>? HotelZusatzbereichIds,
    long? AufbuchleserTuerkomponenteId);
