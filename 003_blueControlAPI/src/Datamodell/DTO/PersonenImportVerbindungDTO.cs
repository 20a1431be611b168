/*
 * Settings for a person import connection of type Ldap or EntraId. It has separate switches for
 * the connection, user import and group import, and a schedule made of a start time and an
 * interval.
 */
using System.ComponentModel.DataAnnotations;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DTO;

public class PersonenImportVerbindungDTO : BaseDataFieldsDTO, IHasBezeichnung
{
    public enum VerbindungsTyp
    {
        Ldap,
        EntraId,
    }

    public VerbindungsTyp Typ { get; set; }

    public string Bezeichnung { get; set; } = "";

    public string Beschreibung { get; set; } = "";

    public bool Active { get; set; }
    public bool UserImportActive { get; set; }
    public bool GroupImportActive { get; set; }

    /// <summary>
    /// The default is taken in UTC at construction time.
    /// </summary>
    public DateTime ImportIntervalStart { get; set; } = DateTime.UtcNow;
    /// <summary>
    /// Allows 60 to 2880 minutes (24 * 60 * 2), so one hour to two days; the default of 60 is the
    /// lower bound.
    /// </summary>
    [Range(60, 24 * 60 * 2)]
    public ushort ImportIntervalMinutes { get; set; } = 60;
}
