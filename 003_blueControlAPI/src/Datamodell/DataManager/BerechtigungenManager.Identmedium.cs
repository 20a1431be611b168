/*
 * Query and lookup methods for permissions bound to an identification medium: single locks
 * (Einzelschliessung) and group locks (Gruppenschliessung) filtered by medium, actor range, actor
 * ids or status, plus a by-id lookup that probes five permission tables and maps the first hit to
 * its DTO. The two VN methods only assemble status and kind lists and hand them to the
 * three-argument GetVnIdentmediumBerechtigungen overload, which builds the actual query. Most
 * methods return an IQueryable, so nothing runs against the database until the caller enumerates
 * it. The async methods await their queries one after another.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class BerechtigungenManager : BaseDataManager<Berechtigung, BerechtigungDTO>, IBerechtigungenManager
{
    #region Vn's

    /// <summary>
    /// Gibt die Einzelschließungen zurück, die im angegebenen Zeitraum für alle Identmedien der VN anlegbar sind.<br />
    /// Alle Einzelschließungen die für einzelne aufgebuchte Identmedien bereits angelegt sind, werden
    /// ignoriert.<br />
    /// Ignoriert werden weiterhin Standard Einzelschließungen, die nur nach VZ oder nur nach Sondervorgang
    /// anlegbar sind.
    /// </summary>
    /// <param name="identmediumId"></param>
    /// <param name="nurOffene"></param>
    /// <returns></returns>
    public IQueryable<Einzelschliessung> GetVnIdentmediumBerechtigungen(long identmediumId, bool nurOffene)
    {
        // Starting status set for open entries; it stays a mutable List because the nurOffene
        // branch below appends to it.
        List<BerechtigungsStatus> statusil =
        [
            BerechtigungsStatus.Offen,
            BerechtigungsStatus.Freigegeben,
            BerechtigungsStatus.Transport,
            BerechtigungsStatus.ImAufbuchleser
        ];

        // With nurOffene false the query also covers finished (Abgeschlossen) and failed (Fehler)
        // entries, six statuses in all; with true only the four statuses above remain.
        if (!nurOffene)
        {
            statusil.Add(BerechtigungsStatus.Abgeschlossen);
            statusil.Add(BerechtigungsStatus.Fehler);
        }

        // Fixed set of VN and online/offline permission kinds; the medium-specific VN kinds are
        // appended afterwards, so the overload receives both groups in one list.
        List<BerechtigungsArtEinzelschliessung> artKomponentenil =
        [
            BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp1,
            BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp2,
            BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp3,
            BerechtigungsArtEinzelschliessung.KeineBerechtigung,
            BerechtigungsArtEinzelschliessung.NegativschliessungVn,
            BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1,
            BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2,
            BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3,
            BerechtigungsArtEinzelschliessung.EmaBerechtigungVn,
            BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp1,
            BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp2,
            BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineOffLineZp3,
            BerechtigungsArtEinzelschliessung.GruppenberechtigungOnLineZpVariabel,
            BerechtigungsArtEinzelschliessung.EinzelschliessungOnLineZpVariabel
        ];

        // Zum Schluss laden wir die VnEinzelschliessungen, die auf dem Identmedium hinterlegt sind.
        artKomponentenil.AddRange(VnEinzelschliessungenAufDemIdentmedium);

        // Copied into a read-only list because the overload takes IReadOnlyList, and the status
        // and kind lists built here should not be changed after the call.
        IReadOnlyList<BerechtigungsArtEinzelschliessung> artKomponenten = [.. artKomponentenil];

        // The overload combines medium id, status list and kind list into one query; it is
        // returned unexecuted, so callers can add further filters before it reaches the database.
        IQueryable<Einzelschliessung> queryDerAktualisierungString = this.GetVnIdentmediumBerechtigungen(identmediumId, statusil, artKomponenten);
        return queryDerAktualisierungString;
    }

    /// <summary>
    /// Wie <see cref="GetVnIdentmediumBerechtigungen(long, bool)" />, aber nur für Einzelschliessungen, <br />
    /// wenn Aktor ein TKs.FO, Tk.BT, Tk.SW,  EMA oder eine offline Komponente ist. <br />
    /// Hierbei wird die Vn mit aufgebucht.
    /// </summary>
    /// <param name="identmediumId"></param>
    /// <returns></returns>
    public IQueryable<Einzelschliessung> GetVnIdentmediumAnOfflineTuerkomponenteEinzelschliessungBerechtigungen(long identmediumId)
    {
        // Always all six statuses, including Abgeschlossen and Fehler, so this variant narrows
        // only by kind, to VnEinzelschliessungenAufDemIdentmedium alone, and never by open state.
        IReadOnlyList<BerechtigungsStatus> statusil =
        [
            BerechtigungsStatus.Offen,
            BerechtigungsStatus.Freigegeben,
            BerechtigungsStatus.Transport,
            BerechtigungsStatus.ImAufbuchleser,
            BerechtigungsStatus.Abgeschlossen,
            BerechtigungsStatus.Fehler
        ];

        // Same overload as the nurOffene method, but without the fixed VN and online/offline
        // kinds, so only the medium-specific VN kinds can match.
        IQueryable<Einzelschliessung> queryDerAktualisierungString = this.GetVnIdentmediumBerechtigungen(identmediumId, statusil, VnEinzelschliessungenAufDemIdentmedium);
        return queryDerAktualisierungString;
    }
    #endregion Vn's

    /// <summary>
    /// Checks single locks first and queries group locks only when none exist, so a medium with a
    /// single lock costs one round trip and one without costs two; both checks go through the
    /// QueryBase queries, unlike the next method, which uses the DbSets.
    /// </summary>
    public async Task<bool> HasIdentmediumBerechtigungenAsync(long identmediumId)
    {
        // Only the medium id is compared; status and kind play no part, so any permission of any
        // state counts.
        bool vorhanden = await EinzelschliessungQueryBase.AnyAsync(b => b.SchliessmediumId == identmediumId);
        if (!vorhanden)
            vorhanden = await GruppenschliessungQueryBase.AnyAsync(b => b.SchliessmediumId == identmediumId);
        return vorhanden;
    }

    /// <summary>
    /// Gibt an, ob ein Budmedium für eine Türkomponente mit Freier Schrankwahl berechtigt ist.
    /// Match wenn:
    /// - Gruppenschliessung auf eine Berechtigungsgruppe, die Berechtigungen anlegen darf, was für eine
    ///      Freie Schrankwahl gilt
    /// - Einzelschliessung auf eine Türkomponente mit Freier Schrankwahl
    /// </summary>
    /// <param name="identmediumId"></param>
    /// <returns></returns>
    public async Task<bool> HasIdentmediumBerechtigungenForTuerkomponenteMitFreierSchrankwahlAsync(long identmediumId)
    {
        // True if the medium has at least one Einzelschliessung on a Tuerkomponente with
        // MitFreierSchrankwahl set, or at least one Gruppenschliessung whose Berechtigungsgruppe
        // holds an actor of such a component. AnyAsync only needs one hit.
        return await EinzelschliessungDbSet
            .AnyAsync(
                b => b.SchliessmediumId == identmediumId
                    && b.Aktor.Tuerkomponente.MitFreierSchrankwahl)
            || await GruppenschliessungDbSet
                .AnyAsync(
                    b => b.SchliessmediumId == identmediumId
                        && DbContext.AktorZuBerechtigungsgruppen.Any(a => a.BerechtigungsgruppeId == b.BerechtigungsgruppeId
                            && a.Aktor.Tuerkomponente.MitFreierSchrankwahl));
    }

    /// <summary>
    /// The actor-number range is inclusive on both ends, e.g. start 100 and end 199 match
    /// Aktornummer 100 through 199; if start is greater than end nothing matches. Aktor is included
    /// so callers can read the number without another load.
    /// </summary>
    public IQueryable<Einzelschliessung> GetIdentmediumEinzelschliessungen(long identmediumId, long aktorNummerStart, long aktorNummerEnd)
    {
        return EinzelschliessungQueryBase.Include(b => b.Aktor).Where(b => b.SchliessmediumId == identmediumId
                                                    && b.Aktor.Aktornummer >= aktorNummerStart
                                                    && b.Aktor.Aktornummer <= aktorNummerEnd);
    }

    /// <summary>
    /// Gibt einzelschliessungen eines Identmedium zurück.
    /// - Wenn aktorIds nicht gesetzt, werden alle Einzelschliessung zurück gegeben.
    /// - Wenn aktorIds gesetzt, werden alle übereinstimmende Einzelschliessungen zurück gegeben.
    /// </summary>
    /// <param name="identmediumId"></param>
    /// <param name="aktorIds"></param>
    /// <returns></returns>
    public IQueryable<Einzelschliessung> GetIdentmediumEinzelschliessungen(long identmediumId, IEnumerable<long>? aktorIds = null)
    {
        // With aktorIds null only the medium filter applies; the id filter is added only for a
        // non-null collection.
        return EinzelschliessungQueryBase
            .Where(b => b.SchliessmediumId == identmediumId)
            .IfNotNullThenWhere(aktorIds, aktorIds => ber => aktorIds.Contains(ber.AktorId));
    }

    /// <summary>
    /// Gibt Gruppenschliessung und Einzelschliessungen eines Identmedium zurück.
    /// </summary>
    /// <param name="identmediumId"></param>
    /// <returns></returns>
    public async Task<(List<Gruppenschliessung> gruppenschliessungen, List<Einzelschliessung> einzelschliessungen)> GetIdentmediumBerechtigungenUndZuordnungenAsync(long identmediumId)
    {
        // Berechtigungsgruppe is included so each returned group lock carries its group without
        // lazy loading; the two lists are loaded by separate, sequential queries.
        var gruppenberechtigungen = await GruppenschliessungQueryBase
                    .Where(b => b.SchliessmediumId == identmediumId)
                    .Include(ber => ber.Berechtigungsgruppe)
                    .ToListAsync();

        // Single locks of the same medium, with actor and its door component loaded in the same
        // query.
        var einzelberechtigungen = await EinzelschliessungQueryBase
            .Where(b => b.SchliessmediumId == identmediumId)
            .Include(b => b.Aktor)
                .ThenInclude(a => a.Tuerkomponente) // wird für das Anlegen der Berechtigungen an den TKS.BT zwingend gebraucht, da hierfür auch die ApplikationNummer geparst werden.
            .ToListAsync();

        // Both lists may be empty; the tuple never holds null lists.
        return (gruppenberechtigungen, einzelberechtigungen);
    }

    /// <summary>
    /// FindAsync returns an entity already tracked by the context without querying, otherwise it
    /// loads from the database; navigation properties are not included, and an unknown id gives
    /// null.
    /// </summary>
    public async Task<Einzelschliessung?> GetEinzelschliessungByIdAsync(long id)
    {
        var berechtigung = await EinzelschliessungDbSet.FindAsync(id);
        return berechtigung;
    }

    /// <summary>
    /// Ids with no matching row are simply absent from the result, so the list can be shorter than
    /// the input; an empty id collection yields an empty list. Medium, actor and door component are
    /// loaded eagerly.
    /// </summary>
    public async Task<List<Einzelschliessung>> GetEinzelschliessungenByIdsAsync(IEnumerable<long> ids)
    {
        return await EinzelschliessungDbSet
            .Where(it => ids.Contains(it.Id))
            .Include(it => it.Schliessmedium)
            .Include(it => it.Aktor)
                .ThenInclude(it => it.Tuerkomponente)
            .ToListAsync();
    }

    #region Pagination: GetById

    /// <summary>
    /// Probes five tables in a fixed order and returns the first hit mapped to its concrete DTO
    /// type, typed as the base BerechtigungDTO. If one id exists in several tables the earlier one
    /// wins, e.g. id 42 present as both Einzelschliessung and Gruppenschliessung yields an
    /// EinzelschliessungDTO. An unknown id costs all five lookups before returning null.
    /// </summary>
    public override BerechtigungDTO? GetByIdDto(long id)
    {
        var betComponent = EinzelschliessungDbSet.GetByIdWithInclude(id, PropertiesToIncludeForEinzelschliessungDto);
        if (betComponent != null)
        {
            return Mapper.Map<EinzelschliessungDTO>(betComponent);
        }

        var gruppenBerechtigung = GruppenschliessungDbSet.GetByIdWithInclude(id, PropertiesToIncludeForGruppenschliessungDto);
        if (gruppenBerechtigung != null)
        {
            return Mapper.Map<GruppenschliessungDTO>(gruppenBerechtigung);
        }

        var gruppenbausteinberechtigung = BerechtigungsgruppenbausteinZuBerechtigungsgruppeDbSet.GetByIdWithInclude(id, PropertiesToIncludeForBerechtigungsgruppenbausteinZuBerechtigungsgruppeDto);
        if (gruppenbausteinberechtigung != null)
        {
            return Mapper.Map<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>(gruppenbausteinberechtigung);
        }

        var aktorZuBerechtigungsgruppe = AktorZuBerechtigungsgruppeDbSet.GetByIdWithInclude(id, PropertiesToIncludeForAktorZuBerechtigungsgruppeDto);
        if (aktorZuBerechtigungsgruppe != null)
        {
            return Mapper.Map<AktorZuBerechtigungsgruppeDTO>(aktorZuBerechtigungsgruppe);
        }

        var aktorZuBerechtigungsbaustein = AktorZuBerechtigungsgruppenbausteinDbSet.GetByIdWithInclude(id, PropertiesToIncludeForAktorZuBerechtigungsgruppenbausteinDto);
        if (aktorZuBerechtigungsbaustein != null)
        {
            return Mapper.Map<AktorZuBerechtigungsgruppenbausteinDTO>(aktorZuBerechtigungsbaustein);
        }

        return null;
    }

    /// <summary>
    /// Asynchronous twin of GetByIdDto with the same table order and include lists; a change to the
    /// order or a new permission type has to be made in both methods, or sync and async callers
    /// will get different results for the same id.
    /// </summary>
    public override async Task<BerechtigungDTO?> GetByIdDtoAsync(long id)
    {
        var betComponent = await EinzelschliessungDbSet.GetByIdWithIncludeAsync(id, PropertiesToIncludeForEinzelschliessungDto);
        if (betComponent != null)
        {
            return Mapper.Map<EinzelschliessungDTO>(betComponent);
        }

        var gruppenBerechtigung = await GruppenschliessungDbSet.GetByIdWithIncludeAsync(id, PropertiesToIncludeForGruppenschliessungDto);
        if (gruppenBerechtigung != null)
        {
            return Mapper.Map<GruppenschliessungDTO>(gruppenBerechtigung);
        }

        var gruppenbausteinberechtigung = await BerechtigungsgruppenbausteinZuBerechtigungsgruppeDbSet.GetByIdWithIncludeAsync(id, PropertiesToIncludeForBerechtigungsgruppenbausteinZuBerechtigungsgruppeDto);
        if (gruppenbausteinberechtigung != null)
        {
            return Mapper.Map<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>(gruppenbausteinberechtigung);
        }

        var aktorZuBerechtigungsgruppe = await AktorZuBerechtigungsgruppeDbSet.GetByIdWithIncludeAsync(id, PropertiesToIncludeForAktorZuBerechtigungsgruppeDto);
        if (aktorZuBerechtigungsgruppe != null)
        {
            return Mapper.Map<AktorZuBerechtigungsgruppeDTO>(aktorZuBerechtigungsgruppe);
        }

        var aktorZuBerechtigungsbaustein = await AktorZuBerechtigungsgruppenbausteinDbSet.GetByIdWithIncludeAsync(id, PropertiesToIncludeForAktorZuBerechtigungsgruppenbausteinDto);
        if (aktorZuBerechtigungsbaustein != null)
        {
            return Mapper.Map<AktorZuBerechtigungsgruppenbausteinDTO>(aktorZuBerechtigungsbaustein);
        }

        return null;
    }

    /// <summary>
    /// The internal variant has no logic of its own and gives the same result as GetByIdDto.
    /// </summary>
    public override BerechtigungDTO? GetByIdDtoInternal(long id)
    {
        return GetByIdDto(id);
    }

    /// <summary>
    /// Delegates to GetByIdDtoAsync, so the internal and public async lookups cannot diverge.
    /// </summary>
    public override async Task<BerechtigungDTO?> GetByIdDtoInternalAsync(long id)
    {
        var result = await GetByIdDtoAsync(id);
        return result;
    }

    #endregion Pagination: GetById

    #region Pagination: List normal

    /// <summary>
    /// Only the Data of the page result is returned; paging details such as totals are dropped.
    /// </summary>
    public override async Task<List<BerechtigungDTO>> GetItemListAsync()
    {
        var pageResult = await GetItemsAsync(new BerechtigungDTO.ListQueryParameters() { PageSize = 0 }); //do not limit page size, return all
        return pageResult.Data;
    }

    #endregion Pagination: List normal

    #region Material Identmedien Regie

    public async Task<(List<AktorZuBerechtigungsgruppenbausteinDTO> aktorZuBerechtigungsgruppenbausteine,
        List<AktorZuBerechtigungsgruppeDTO> aktorZuBerechtigungsgruppen,
        List<EinzelschliessungDTO> einzelschliessungen)> GetListByAktorDtosAsync(List<AktorDTO> aktoren, bool getAll = true)
    {
        // ToHashSet removes duplicate actors, e.g. DTOs with ids 5, 5 and 7 become the set {5, 7},
        // so the Contains filters downstream see each id once.
        var aktorIds = aktoren.Select(a => a.Id).ToHashSet();
        return await GetListByAktorIdsAsync(aktorIds, getAll);
    }

    public async Task<(List<AktorZuBerechtigungsgruppenbausteinDTO> aktorZuBerechtigungsgruppenbausteine,
        List<AktorZuBerechtigungsgruppeDTO> aktorZuBerechtigungsgruppen,
        List<EinzelschliessungDTO> einzelschliessungen)>
        GetListByAktorIdsAsync(IReadOnlySet<long> aktorenIds, bool getAll = true)
    {
        // With getAll false only single locks are loaded, and the flag is passed on to the DTO
        // helper; the group-module and group lists come back empty instead of null, so callers can
        // enumerate them without checks.
        if (!getAll)
        {
            List<AktorZuBerechtigungsgruppenbausteinDTO> aktorZuBerechtigungsgruppenbausteinDTOs = [];
            List<AktorZuBerechtigungsgruppeDTO> aktorZuBerechtigungsgruppeDTOs = [];
            List<EinzelschliessungDTO> einzelschliessungDTOs = await GetEinzelschliessungDtosByAktorIdsAsync(aktorenIds, false);

            return (aktorZuBerechtigungsgruppenbausteinDTOs, aktorZuBerechtigungsgruppeDTOs, einzelschliessungDTOs);
        }
        else
        {
            // These QueryBase queries already yield DTOs; filtering by actor id happens in the
            // database, and the three lists are loaded one after another.
            var aktorZuBerechtigungsgruppenbausteinDTOs = await AktorZuBerechtigungsgruppenbausteinDtoQueryBase
                                .Where(ber => aktorenIds.Contains(ber.AktorId))
                                .ToListAsync();
            var aktorZuBerechtigungsgruppeDTOs = await AktorZuBerechtigungsgruppeDtoQueryBase
                .Where(ber => aktorenIds.Contains(ber.AktorId))
                .ToListAsync();
            // Unlike the getAll false branch, the helper here receives true, so the single-lock
            // list may differ between the two modes for the same actors.
            var einzelschliessungDTOs = await GetEinzelschliessungDtosByAktorIdsAsync(aktorenIds, true);

            return (aktorZuBerechtigungsgruppenbausteinDTOs, aktorZuBerechtigungsgruppeDTOs, einzelschliessungDTOs);
        }
    }
    #endregion Material Identmedien Regie
}
