namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Antwort auf eine Update-Prüfanfrage: Beschreibt das verfügbare Update.
/// </summary>
public sealed record AvailableUpdateSummaryDTO(
    string Channel,
    string Version,
    Uri DownloadUrl,
    Uri ReleaseNotesUrl,
    Uri SmaSignUrl,
    UpdateKindDTO Kind = UpdateKindDTO.None);
