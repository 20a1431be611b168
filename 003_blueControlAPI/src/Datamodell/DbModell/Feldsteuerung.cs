/*
 * Maps tblFeldsteuerung, one row per field of one object type. ObjektId and FeldId identify the
 * field, and the boolean columns Liste, Wizard, Details, Pflicht, Standard, Basic, Advanced and
 * Ultimate record flags for it. Like the other entities here, the class reports its own object id,
 * Feldsteuerung.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblFeldsteuerung")]
public class Feldsteuerung : BaseDataFields, IHasDataManager<Feldsteuerung>, IHasFeldsteuerungObjektId<Feldsteuerung>
{
    /// <summary>
    /// The pair ObjektId and FeldId names the field; this class declares no unique key over that
    /// pair.
    /// </summary>
    [Required]
    [Column("objekt_id")]
    public FeldsteuerungObjektId ObjektId { get; set; }

    [Required]
    [Column("feld_id")]
    public long FeldId { get; set; }

    [Column("feld_bezeichnung")]
    public string? FeldBezeichnung { get; set; }

    [Column("daten_typ")]
    public Datentypen Datentyp { get; set; }

    [Column("liste")]
    public bool Liste { get; set; }

    [Column("wizard")]
    public bool Wizard { get; set; }

    [Column("details")]
    public bool Details { get; set; }

    [Column("pflicht")]
    public bool Pflicht { get; set; }

    [Column("standard")]
    public bool Standard { get; set; }

    [Column("orgeinheit_typ")]
    public OrgeinheitsTyp? OrgeinheitTyp { get; set; }

    /// <summary>
    /// Unlike the other flags, Reserve is nullable, so besides true and false it has a third state,
    /// unset.
    /// </summary>
    [Column("reserve")]
    public bool? Reserve { get; set; }

    [Column("basic")]
    public bool Basic { get; set; }

    [Column("advanced")]
    public bool Advanced { get; set; }

    [Column("ultimate")]
    public bool Ultimate { get; set; }

    [Column("nicht_uebersetzen")]
    public bool NichtUebersetzen { get; set; }
    
    public static IBaseDataManager<Feldsteuerung> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IFeldsteuerungManager>()!;
    }

    public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungObjektId.Feldsteuerung;
    }
}
