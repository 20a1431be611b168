using blueControlAPI.WhComm;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
///     Die DTO mit den allgemeinen Standardwerten einer Komponente. Um die Defaults zu besorgen, können verschiedene
///     Varianten verwendet werden, der Anlage-Datensatz ist direkt aufrufbar, aber eine Zuweisung ist als Return-Typ
///     möglich.
/// </summary>
public class DefaultOnlineleserMitDisplayTuerkomponenteDto : DefaultOnlineleserTuerkomponenteDTO
{
    /// <summary>
    /// Only the reader variant changes; every other default comes from
    /// DefaultOnlineleserTuerkomponenteDTO.
    /// </summary>
    public DefaultOnlineleserMitDisplayTuerkomponenteDto() =>
        OnlineleserAusfuehrungCbNr = TuerkomponenteDTO.OnlineleserAusfuehrung.MitDisplay;
}
