using blueControlAPI.Datamodell.Interface;
using blueControlAPI.WhComm;
using System.ComponentModel.DataAnnotations;


namespace blueControlAPI.Datamodell.DTO;


/// <summary>
///     Die DTO mit den allgemeinen Standardwerten einer Online-Komponente. Um die Defaults zu besorgen, können verschiedene
///     Varianten verwendet werden, der Anlage-Datensatz ist direkt aufrufbar, aber eine Zuweisung ist als Return-Typ
///     möglich.
/// </summary>
public class DefaultOnlineTuerkomponenteDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// WARNING - also in blueControl DEFAULT_ONLINE_KOMPONENTEN.KOMPONENTEN_ID
    /// </summary>
    public const int DummyKomponentenId = 2000000;

    /// <summary>
    /// Platzhalterwert für die WHU der Komponente bis diese eingelernt wurde.
    /// </summary>
    public long LanbeNex { get; set; }


    /// <summary>
    /// Platzhalterwert für die ID der Komponente bis diese eingelernt wurde.
    /// </summary>
    public int KomponentenId { get; set; } = DummyKomponentenId;


    /// <summary>
    /// Wireless networking is the only communication flag off by default; the others start on.
    /// </summary>
    public bool MitFunkvernetzung { get; set; }


    public bool MitAkustischerSignalisierung { get; set; } = true;


    public bool MitAnbindungSteuereinheit { get; set; } = true;


    public bool MitDauerfreigabe { get; set; } = true;


    public bool MitOptischerSignalisierung { get; set; } = true;


    /// <summary>
    /// Virtual so that a derived default can fix presence permission to a constant value.
    /// </summary>
    public virtual bool MitPraesenzberechtigung { get; set; } = true;


    public TuerkomponenteDTO.DauerfreigabeModi ArtDauerfreigabeCbNr { get; set; }


    public long? TuerId { get; set; }


    public long? KommunikationsgeraetId { get; set; }


    /// <summary>
    /// Two actuators with one in use; the online reader defaults lower this to one and one.
    /// </summary>
    public int AnzahlAktoren { get; set; } = 2;


    public int AnzahlVerwendeteAktoren { get; set; } = 1;


    public bool OnlineKomponente { get; set; } = true;


    public bool EmaKomponente { get; set; }


    public bool ExKomponente { get; set; }


    public bool VdsKomponente { get; set; }


    /// <summary>
    /// New components start in the depot until they are assigned.
    /// </summary>
    public bool Depot { get; set; } = true;


    public TuerkomponenteDTO.InitialsynchronisierungsStatus InitialsynchronisierungStatus { get; set; }


    /// <summary>
    /// Default of 30 lies inside the allowed 0 to 31 range; null is not checked by Range.
    /// </summary>
    [Range(0, 31)]
    public int? MaxOfflineTage { get; set; } = 30;


    /// <summary>
    /// Version strings start at 0.0.0 until the component reports its real version.
    /// </summary>
    public string Hardwareversion { get; set; } = "0.0.0";


    public string Firmwareversion { get; set; } = "0.0.0";


    public bool MitFreierSchrankwahl { get; set; }


    public bool MitBatteriemanagement { get; set; }
}
