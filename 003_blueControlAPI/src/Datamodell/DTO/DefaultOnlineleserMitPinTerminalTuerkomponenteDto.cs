using blueControlAPI.WhComm;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
///     Die DTO mit den allgemeinen Standardwerten einer Komponente. Um die Defaults zu besorgen, können verschiedene
///     Varianten verwendet werden, der Anlage-Datensatz ist direkt aufrufbar, aber eine Zuweisung ist als Return-Typ
///     möglich.
/// </summary>
public class DefaultOnlineleserMitPinTerminalTuerkomponenteDto : DefaultOnlineleserTuerkomponenteDTO
{
    /// <summary>
    /// Same defaults as the base online reader, with the variant set to the PIN terminal.
    /// </summary>
    public DefaultOnlineleserMitPinTerminalTuerkomponenteDto() =>
        OnlineleserAusfuehrungCbNr = TuerkomponenteDTO.OnlineleserAusfuehrung.MitPinTerminal;
}
