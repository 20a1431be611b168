/*
 * Maps tblGebaeude: a Gebaeude entry with a required Bezeichnung and an optional Beschreibung,
 * each marked for anonymisation with its own prefix. Static helpers return the resolved
 * IGebaeudeManager and the Gebaeude object id.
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
using blueControlAPI.Helper.Attributes;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblGebaeude")]
public class Gebaeude : BaseDataFields, IHasBezeichnung, IHasDataManager<Gebaeude>, IHasFeldsteuerungObjektId<Gebaeude>
{
    /// <summary>
    /// [Required] makes the column mandatory for validation even though the type is string?. The
    /// anonymisation prefix here is "Gebäude ", with a trailing space.
    /// </summary>
    [Required]
    [Column("bezeichnung")]
    [FeldMitPrefixAnonymisieren("Gebäude ")]
    public string? Bezeichnung { get; set; }

    [Column("beschreibung")]
    [FeldMitPrefixAnonymisieren("Beschreibung ")]
    public string? Beschreibung { get; set; }

    public static IBaseDataManager<Gebaeude> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IGebaeudeManager>()!;
    }

    public static FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return FeldsteuerungObjektId.Gebaeude;
    }
}
