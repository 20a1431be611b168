using blueControlAPI.WhComm;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
///     Die DTO mit den allgemeinen Standardwerten einer Komponente. Um die Defaults zu besorgen, können verschiedene
///     Varianten verwendet werden, der Anlage-Datensatz ist direkt aufrufbar, aber eine Zuweisung ist als Return-Typ
///     möglich.
/// </summary>
public class DefaultTapOnlineTuerkomponenteDTO : DefaultOnlineTuerkomponenteDTO
{
    public TuerkomponenteDTO.Bauformen Bauform { get; set; } = TuerkomponenteDTO.Bauformen.Aufbuchleser;


    /// <summary>
    /// Settable, unlike in the online reader, so a caller may replace form and product name.
    /// </summary>
    public string Produktname { get; set; } = "BE ON TA";


    public bool MitTuerzustandserkennung { get; set; }


    /// <summary>
    /// Read-only override: the setter does nothing here and presence permission always reads false.
    /// </summary>
    public override bool MitPraesenzberechtigung => false;
}
