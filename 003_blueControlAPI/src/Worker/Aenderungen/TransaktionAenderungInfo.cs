/*
 * Describes one change inside a transaction: its id, type and subtype, display texts, door,
 * actuator and locking medium. The string fields start empty rather than null.
 */
using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker.Aenderungen;

public class TransaktionAenderungInfo
{
    public required long Id { get; set; }

    public AenderungsTyp Typ { get; set; }

    public int SubTyp { get; set; }

    /// <summary>
    /// Number of individual changes this entry stands for.
    /// </summary>
    public int EinzelAenderungen { get; set; }

    public string Info1 { get; set; } = string.Empty;

    public string Info2 { get; set; } = string.Empty;

    public string SubInfo1 { get; set; } = string.Empty;

    public string SubInfo2 { get; set; } = string.Empty;

    public string TuerName { get; set; } = string.Empty;

    public long? TuerId { get; set; }

    public long? AktorId { get; set; }

    /// <summary>
    /// The LanbeNex of the locking medium, null without one.
    /// </summary>
    public long? LanbeNex => Schliessmedium?.LanbeNex;

    public bool Aufbuchung { get; set; }

    /// <summary>
    /// LanbeNex reads through this property, so replacing the medium changes LanbeNex too.
    /// </summary>
    public Schliessmedium? Schliessmedium { get; set; }

    public long? VnBefehlLocalId { get; set; }
}
