/*
 * Positional record carrying protocol kind, identification medium, person, optional change history
 * and language.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Datamodell.DTO;

public record GetOrCreateIdentmediumProtokollDTO(ProtokollArt ProtokollArt, long IdentmediumId, long PersonId, long? WechselHistorieId, Sprache Sprache);
