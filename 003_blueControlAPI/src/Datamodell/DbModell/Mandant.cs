/*
 * Entity for table tblMandant that ties a named record to an Unternehmen, to sites through
 * MandantStandort link rows and to person and door filter groups, and that holds lists of
 * Benutzergruppen, Identmedien and Tuerkomponenten. The static members give the generic
 * data-management code its manager and its field-control id. For change logging,
 * GetFeldAenderungsprotokollAsync handles only the Standorte list itself. It compares the sorted
 * site ids of the old and new entity and, when they differ, records both sides as sorted,
 * comma-separated site names.
 */
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using static blueControlAPI.Helper.Extensions.IAsyncEnumerableMethods;
using static blueControlAPI.Helper.Extensions.CollectionMethods;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblMandant")]
public class Mandant: BaseDataFields, IHasDataManager<Mandant>, IHasFeldsteuerungObjektId<Mandant>, IHasFeldsteuerungObjektId, IHasBezeichnung, IHasAenderungSonderlocke<Mandant>, IHasAenderungSonderlocke
{
    [Column("bezeichnung")]
    [FeldMitPrefixAnonymisieren("Mandant ")]
    public required string Bezeichnung { get; set; }

    [Column("unternehmen_id")]
    [ForeignKey(nameof(UnternehmenId))]
    public required long UnternehmenId { get; set; }
    
    [FeldAenderungIgnorieren]
    public Firma? Unternehmen { get; set; }

    [Column("beschreibung")]
    [FeldMitPrefixAnonymisieren("Beschreibung ")]
    public string? Beschreibung { get; set; }

    /// <summary>
    /// Starts as an empty list, so a newly built Mandant yields an empty id list in the Standorte
    /// comparison.
    /// </summary>
    public List<MandantStandort> Standorte { get; set; } = new List<MandantStandort>();
    /// <summary>
    /// Benutzergruppen, Identmedien and Tuerkomponenten have no initializer and stay null until
    /// they are assigned or loaded.
    /// </summary>
    public List<Benutzergruppe> Benutzergruppen { get; set; }

    [Column("personen_filter")]
    public List<FilterGroup<DTO.PersonDTO.MandantenFilterFeldId>> PersonenFilter { get; set; } = new();
    
    [Column("tueren_filter")]
    public List<FilterGroup<DTO.TuerDTO.MandantenFilterFeldId>> TuerenFilter { get; set; } = new();
    public List<Schliessmedium> Identmedien { get; set; }
    public List<Tuerkomponente> Tuerkomponenten { get; set; }

    public static IBaseDataManager<Mandant> GetDataManager(IApiEnvironment apiEnvironment)
    {
        return apiEnvironment.ResolveService<IMandantenManager>();
    }

    public static DTO.FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
    {
        return DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Mandant;
    }

    public static async Task<OptionalResult<FeldAenderungsprotokoll>> GetFeldAenderungsprotokollAsync(IApiEnvironment apiEnvironment, Mandant alteEntity, Mandant neueEntity, string propertyName)
    {
        // Only the Standorte property gets a custom entry; every other property name returns
        // NoResult.
        if (propertyName == nameof(Standorte)) return await StandorteFeldAenderungsprotokoll(apiEnvironment, alteEntity, neueEntity);
        return OptionalResult.NoResult<FeldAenderungsprotokoll>();
    }

    private static async Task<FeldAenderungsprotokoll?> StandorteFeldAenderungsprotokoll(IApiEnvironment apiEnvironment, Mandant alteEntity, Mandant neueEntity)
    {
        var standorteManager = apiEnvironment.ResolveService<IStandorteManager>();

        var alteStandorte = GetSortierteStandortIds(alteEntity.Standorte);
        var neueStandorte = GetSortierteStandortIds(neueEntity.Standorte);

        // Counts are checked first because Zip stops at the shorter list: old [1,2] against new
        // [1,2,5] would give two equal pairs and would wrongly count as unchanged.
        if (alteStandorte.Count == neueStandorte.Count)
        {
            var alleGleich = alteStandorte.Zip(neueStandorte).All(t => t.Item1 == t.Item2);
            // Null stands for no change; old ids [7,3] and new ids [3,7] both sort to [3,7], so
            // reordering alone produces no entry.
            if(alleGleich) return null;
        }

        // Both sides are turned into name text only here, after a difference has been found.
        return new FeldAenderungsprotokoll
        {
            FeldBezeichnung = nameof(Standorte),
            WertAlt = await GetStandortBezeichnungenAsync(standorteManager, alteStandorte),
            WertNeu = await GetStandortBezeichnungenAsync(standorteManager, neueStandorte),
        };
    }

    internal static IReadOnlyList<long> GetSortierteStandortIds(IEnumerable<MandantStandort>? standorte)
    {
        // A null collection gives an empty list, and duplicate ids are kept, so [1,1,2] and
        // [1,2,2] count as different.
        return standorte?.Select(ms => ms.StandortId).OrderBy(id => id).ToList() ?? [];
    }

    internal static async Task<string> GetStandortBezeichnungenAsync(IStandorteManager standorteManager, IEnumerable<long> standorte)
    {
        // Each id is resolved one after another and the cancellation token is not used. The names
        // are then sorted alphabetically, so the text order can differ from the id order.
        var namen = await standorte.ToAsyncEnumerable()
                                   .SelectAwait(async (id,ct) => await standorteManager.GetBezeichnungForIdAsync(id))
                                   .OrderBy(n => n)
                                   .ToListAsync();
        // An empty id list gives an empty string; the names "Süd" and "Nord" give "Nord, Süd".
        return string.Join(", ",namen);
    }
}
