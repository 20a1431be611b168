/*
 * Carries a person's id, Personalnummer, Anrede and names as an immutable IDto record.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DTO;

public record PersonDisplayDataDTO(long Id, string? Personalnummer, string? Anrede, string? Vorname, string? Nachname) : IDto;
