/*
 * Defines a general holiday row in tblFeiertageAllgemein on top of BasicFeiertag. It adds a name
 * and description, a rule type from GlobalEnums.FeiertagRegelungsTypen, and the nullable date
 * fields FestDatum, OsternTage and the three AbDatum values. Two static methods tie the type to
 * its services: GetDataManager resolves IFeiertageAllgemeinManager, and GetFeldsteuerungObjektId
 * returns this class's constant object id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblFeiertageAllgemein")]
public class FeiertagAllgemein : BasicFeiertag, IHasBezeichnung, IFeiertagRegelungsTyp, IFeiertag, IHasDataManager<FeiertagAllgemein>,
    IHasFeldsteuerungObjektId<FeiertagAllgemein>
{
    /// <summary>
    /// Declared string? yet marked [Required], so code may hold null, but RequiredAttribute
    /// validation rejects null and, by default, empty or whitespace-only text.
    /// </summary>
    [Required]
    [Column("bezeichnung")]
    public string? Bezeichnung { get; set; }
    
    [Column("beschreibung")]
    public string? Beschreibung { get; set; }
    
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
    
    /// <summary>
    /// Nothing here bounds the weekday value, so any int or null can be stored.
    /// </summary>
    [Column("ab_datum_wochentag")]
    public int? AbDatumWochentag { get; set; }

    public static IBaseDataManager<FeiertagAllgemein> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IFeiertageAllgemeinManager>();
    }

    /// <summary>
    /// Static and constant, so callers get the FeiertagAllgemein object id from the type alone
    /// without loading a row.
    /// </summary>
    public static FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungDTO.FeldsteuerungObjektId.FeiertagAllgemein;
    }
}
