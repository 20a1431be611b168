using blueControlAPI.WhComm;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
///     Die DTO mit den allgemeinen Standardwerten einer Relaisbox-Komponente. Um die Defaults zu besorgen, können
///     verschiedene
///     Varianten verwendet werden, der Anlage-Datensatz ist direkt aufrufbar, aber eine Zuweisung ist als Return-Typ
///     möglich.
/// </summary>
public class DefaultRelaisboxOnlineTuerkomponenteDTO : DefaultOnlineTuerkomponenteDTO
{
    /// <summary>
    /// Relay boxes use the Zkz form; all other defaults are inherited unchanged.
    /// </summary>
    public TuerkomponenteDTO.Bauformen Bauform => TuerkomponenteDTO.Bauformen.Zkz;
}
