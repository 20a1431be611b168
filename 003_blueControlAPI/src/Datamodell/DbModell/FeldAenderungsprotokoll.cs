/*
 * Maps tblFeldAenderungsprotokoll, one row per changed field. Each row holds the field's name and
 * its old and new value as text, and is linked to a parent SatzAenderungsprotokoll by
 * SatzAenderungId. The static helpers return the resolved IFeldAenderungsprotokollManager and the
 * FeldAenderungsProtokoll object id.
 */
using blueControlAPI.Datamodell.DataManager;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using GlobalEnums = blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblFeldAenderungsprotokoll")]
public class FeldAenderungsprotokoll : BaseDataFields, IHasDataManager<FeldAenderungsprotokoll>, IHasFeldsteuerungObjektId<FeldAenderungsprotokoll>
{
    [Required]
    [Column("satz_aenderung_id")]
    [ForeignKey(nameof(SatzAenderungId))]
    public long SatzAenderungId { get; set; }
    public SatzAenderungsprotokoll? SatzAenderungsprotokoll { get; set; }
    
    [Column("feld_bezeichnung")]
    public string FeldBezeichnung { get; set; }

    /// <summary>
    /// Old and new values are plain strings, whatever type the changed field has.
    /// </summary>
    [Column("wert_alt")]
    public string WertAlt { get; set; }

    [Column("wert_neu")]
    public string WertNeu { get; set; }

    /// <summary>
    /// The `!` only silences the nullable warning; a missing registration is not checked here, and
    /// the caller receives whatever ResolveService returns.
    /// </summary>
    public static IBaseDataManager<FeldAenderungsprotokoll> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IFeldAenderungsprotokollManager>()!;
    }

    public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungObjektId.FeldAenderungsProtokoll;
    }
}
