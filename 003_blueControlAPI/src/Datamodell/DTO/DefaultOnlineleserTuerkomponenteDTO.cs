using blueControlAPI.Datamodell.Interface;
using blueControlAPI.WhComm;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
///     Die DTO mit den allgemeinen Standardwerten einer Komponente. Um die Defaults zu besorgen, können verschiedene
///     Varianten verwendet werden, der Anlage-Datensatz ist direkt aufrufbar, aber eine Zuweisung ist als Return-Typ
///     möglich.
/// </summary>
public class DefaultOnlineleserTuerkomponenteDTO : DefaultOnlineTuerkomponenteDTO
{
    /// <summary>
    /// These get-only values are fixed constants and cannot be overridden by a client or a
    /// deserializer.
    /// </summary>
    public TuerkomponenteDTO.Bauformen Bauform => TuerkomponenteDTO.Bauformen.Onlineleser;


    public int Sperrwiederholzeit => 8;


    public bool EreignisseBuchungBerechtigt => true;


    public bool EreignisseBuchungUnberechtigt => true;


    public bool EreignisseSystem => true;


    public bool EreignisseUeberwachung => true;


    public string Produktname => "BE ON TE";


    /// <summary>
    /// Init-only, so the derived constructors may set it and it stays unchanged afterwards.
    /// </summary>
    public TuerkomponenteDTO.OnlineleserAusfuehrung? OnlineleserAusfuehrungCbNr { get; init; } =
        TuerkomponenteDTO.OnlineleserAusfuehrung.Standard;


    public int TuerOffenzeit => 8;


    /// <summary>
    /// Overrides the inherited two-actuator default: an online reader drives only one actuator.
    /// </summary>
    public DefaultOnlineleserTuerkomponenteDTO()
    {
        AnzahlAktoren = 1;
        AnzahlVerwendeteAktoren = 1;
    }
}
