namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Wertepärchen für die Anzeige von Bezeichnung plus optionalem Symbol
/// </summary>
public record IndexMediaBezeichnungDto(string Icon0, string Text0, string Icon1, string Text1);
