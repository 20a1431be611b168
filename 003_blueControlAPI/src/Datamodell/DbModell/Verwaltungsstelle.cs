/*
 * Maps table tblVerwaltungsstellen to an entity with a required Bezeichnung and an optional
 * Beschreibung, each tagged with a FeldMitPrefixAnonymisieren prefix. The static methods let
 * generic code get the IVerwaltungsstellenManager from the environment and the Verwaltungsstelle
 * Feldsteuerung object id without an instance.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblVerwaltungsstellen")]
public class Verwaltungsstelle : BaseDataFields, IHasBezeichnung, IHasDataManager<Verwaltungsstelle>, IHasFeldsteuerungObjektId<Verwaltungsstelle>
{
    /// <summary>
    /// The column is non-nullable, and DataAnnotations validation rejects null, empty or
    /// whitespace-only names; the prefix ends with a space.
    /// </summary>
    [Required]
    [Column("bezeichnung")]
    [FeldMitPrefixAnonymisieren("Verwaltungsstelle ")]
    public string Bezeichnung { get; set; }

    [Column("beschreibung")]
    [FeldMitPrefixAnonymisieren("Beschreibung ")]
    public string? Beschreibung { get; set; }

    /// <summary>
    /// Returns IVerwaltungsstellenManager typed as IBaseDataManager&lt;Verwaltungsstelle&gt;,
    /// hiding any inherited static of the same name.
    /// </summary>
    public static new IBaseDataManager<Verwaltungsstelle> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IVerwaltungsstellenManager>();
    }

    public static new FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungDTO.FeldsteuerungObjektId.Verwaltungsstelle;
    }
}
