/*
 * Maps tblFirmeneinheiten: a named unit belonging to one Firma through FirmaId, with anonymisation
 * prefixes on name and description.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblFirmeneinheiten")]
public class Firmeneinheit : BaseDataFields, IHasBezeichnung, IHasDataManager<Firmeneinheit>, IHasFeldsteuerungObjektId<Firmeneinheit>
{
    [Required]
    [Column("bezeichnung")]
    [FeldMitPrefixAnonymisieren("Firmeneinheit ")]
    public string? Bezeichnung { get; set; }

    [Column("beschreibung")]
    [FeldMitPrefixAnonymisieren("Beschreibung ")]
    public string? Beschreibung { get; set; }


    /// <summary>
    /// FirmaId has no [Required], but as a non-nullable long it always holds a value, which is 0
    /// when unset.
    /// </summary>
    [Column("firma_id")]
    [ForeignKey(nameof(FirmaId))]
    public long FirmaId { get; set; }
    public Firma? Firma { get; set; }

    /// <summary>
    /// The other entities here resolve their manager from the environment, but this builds a new
    /// FirmeneinheitenManager on every call. Callers never share an instance through this method.
    /// </summary>
    public static IBaseDataManager<Firmeneinheit> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return new FirmeneinheitenManager(apiEnvironment);
    }

    public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungObjektId.Firmeneinheit;
    }
}
