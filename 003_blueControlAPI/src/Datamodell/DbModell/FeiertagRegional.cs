/*
 * Maps one row of tblFeiertageRegional: a named holiday tied to one Region through RegionId, with
 * nullable rule columns. The mapping does not constrain which rule columns are combined. Static
 * helpers hand out the resolved IFeiertageRegionalManager and the FeiertagRegional object id used
 * by the field control.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DataManager;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblFeiertageRegional")]
public class FeiertagRegional : BasicFeiertag, IHasBezeichnung, IFeiertagRegelungsTyp, IFeiertag, IHasDataManager<FeiertagRegional>, IHasFeldsteuerungObjektId<FeiertagRegional>
{
    /// <summary>
    /// [Required] makes the column mandatory for validation and for the schema, even though the
    /// property type allows null.
    /// </summary>
    [Required]
    [Column("bezeichnung")]
    public string? Bezeichnung { get; set; }

    [Column("beschreibung")]
    public string? Beschreibung { get; set; }

    [Required]
    [Column("region_id")]
    [ForeignKey(nameof(RegionId))]
    public long RegionId { get; set; }
    public Region? Region { get; set; }

    /// <summary>
    /// All rule columns below are nullable, so a row may fill any subset of them; nothing in this
    /// class checks them against RegelungsTyp.
    /// </summary>
    [Column("regelungs_typ")]
    public GlobalEnums.FeiertagRegelungsTypen? RegelungsTyp { get; set; }

    [Column("fest_datum")]
    public DateTime? FestDatum { get; set; }

    [Column("ostern_tage")]
    public int? OsternTage { get; set; }

    [Column("ab_datum")]
    public DateTime? AbDatum { get; set; }

    [Column("ab_datum_tage")]
    public int? AbDatumTage { get; set; }

    [Column("ab_datum_wochentag")]
    public int? AbDatumWochentag { get; set; }

    public static IBaseDataManager<FeiertagRegional> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IFeiertageRegionalManager>()!;
    }

    public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungObjektId.FeiertagRegional;
    }
}
