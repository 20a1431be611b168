using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

/// <summary>
/// Alarmtyp and Dringlichkeit check that their values are defined in the enum, so an undefined
/// number sent by a client fails validation.
/// </summary>
public class AlarmEinstellungDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Der Alarmtyp gibt an welcher Alarm per Email verziehlt wird.  
    /// </summary>
    [EnumDataType(typeof(Alarmtypen))]
    public Alarmtypen Alarmtyp { get; set; } = 0;
    /// <summary>
    /// Info, ob der Alarm aktiv wird oder nicht. 
    /// </summary>
    public bool AlarmActive { get; set; }
    /// <summary>
    /// Info, ob der Alarm im Dashboard angezeigt wird oder nicht. 
    /// </summary>
    public bool ShowInDashboard { get; set; }
    /// <summary>
    /// Info, ob der Alarm quittiert wird oder nicht. 
    /// </summary>
    public bool Quittierung { get; set; }
    /// <summary>
    /// Die Email-Weiterleitung
    /// </summary>
    /// <value></value>
    public AlarmEmailWeiterleitungDTO? AlarmEmailWeiterleitung { get; set; }

    /// <summary>
    /// Die Email-Empfaenger
    /// </summary>
    /// <value></value>
    public List<string> AlarmEmailEmpfaenger { get; set; } = [];
    

    /// <summary>
    /// A per-alarm flag with no comment in the source; its effect is decided outside this class.
    /// </summary>
    public bool Einzelalarm { get; set; }

    /// <summary>
    /// Die Dringlichkeit des Alarms. 
    /// </summary>
    [EnumDataType(typeof(Alarmdringlichkeiten))]
    public Alarmdringlichkeiten Dringlichkeit { get; set; } = Alarmdringlichkeiten.Gelb;

}
