/*
 * Entity for table tblMiddlewareZugang, a named access entry that belongs to one Benutzer and has
 * an active flag, an optional expiry date, a token and retention periods for two log types. The
 * constants set the allowed range and the default for each period, and the Range attributes on the
 * retention properties reuse them, so the bounds live in one place. GetDataManager and
 * GetFeldsteuerungObjektId hook the entity into generic data and field-control code.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblMiddlewareZugang")]
public class MiddlewareZugang : BaseDataFields, IHasDataManager<MiddlewareZugang>, IHasFeldsteuerungObjektId<MiddlewareZugang>, IHasFeldsteuerungObjektId
{
    /// <summary>Untergrenze für die Aufbewahrungsdauer der Zugriffs-Protokolle.</summary>
    public const int AccessLogRetentionMin = 7;
    /// <summary>Standardaufbewahrungsdauer der Zugriffs-Protokolle in Tagen.</summary>
    public const int AccessLogRetentionDefault = 14;
    /// <summary>Obergrenze für die Aufbewahrungsdauer der Zugriffs-Protokolle.</summary>
    public const int AccessLogRetentionMax = 30;

    /// <summary>Untergrenze für die Aufbewahrungsdauer der Security-Protokolle.</summary>
    public const int SecurityLogRetentionMin = 7;
    /// <summary>Standardaufbewahrungsdauer der Security-Protokolle in Tagen (6 Monate).</summary>
    public const int SecurityLogRetentionDefault = 180;
    /// <summary>Obergrenze für die Aufbewahrungsdauer der Security-Protokolle (12 Monate).</summary>
    public const int SecurityLogRetentionMax = 366;

    [Column("name")]
    public required string Name { get; set; }

    [Column("benutzer_Id")]
    [ForeignKey(nameof(BenutzerId))]
    public long BenutzerId { get; set; }

    /// <summary>
    /// Not nullable and not initialized, so it is null until it is set or loaded.
    /// </summary>
    public Benutzer Benutzer { get; set; }

    [Column("aktiv")]
    public bool Aktiv { get; set; }

    [Column("ablaufdatum")]
    public DateTime? Ablaufdatum { get; set; }

    [Column("beschreibung")]
    public string? Beschreibung { get; set; }

    /// <summary>
    /// Token carries both anonymization attributes, one for change records and one for general
    /// anonymization.
    /// </summary>
    [Column("token")]
    [FeldAenderungAnonymisieren, FeldAnonymisieren]
    public string? Token { get; set; }

    /// <summary>
    /// Aufbewahrungsdauer der Zugriffs-Protokolle in Tagen.
    /// </summary>
    [Column("access_log_retention")]
    [Range(AccessLogRetentionMin, AccessLogRetentionMax)]
    public int AccessLogRetention { get; set; } = AccessLogRetentionDefault;

    /// <summary>
    /// Aufbewahrungsdauer der Security-Protokolle in Tagen.
    /// </summary>
    [Column("security_log_retention")]
    [Range(SecurityLogRetentionMin, SecurityLogRetentionMax)]
    public int SecurityLogRetention { get; set; } = SecurityLogRetentionDefault;

    public static IBaseDataManager<MiddlewareZugang> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IMiddlewareZugangManager>();
    }

    public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungObjektId.MiddlewareZugang;
    }
}
