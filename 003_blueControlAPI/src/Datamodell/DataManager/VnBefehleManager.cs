/*
 * Reads local and global commands as one filtered, paged list and, on request, attaches
 * change-status entries to each command. GetItemsAsync builds a local query and a global query,
 * either of which the filters may skip. It concatenates them, applies the shared filters of
 * FilterByBaseQueryParameters and pages the result. GetItemsMitAenderungStatusAsync takes that
 * page, loads the transaction status rows of its local commands and hands them per command to
 * PopulateAenderungStatusAsync, which builds one synthetic status entry when a command has none.
 * QueryDoorComponentIdsToLock and FilterByBaseQueryParameters are static and take the context and
 * clock as arguments.
 */
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Worker;
using Microsoft.Extensions.Localization;
using SetLockBitCmdData = blueControlAPI.Resources.ApiStructs.Door.CmdList.Authorisation.SetLockBit.CmdData;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Holds no state of its own beyond the injected services; the one ApiDbContext serves every query
/// and lookup made here.
/// </summary>
internal sealed class VnBefehleManager : IVnBefehleManager
{
    private readonly TimeProvider _timeProvider;
    private readonly IVnBefehleLocalManager _vnBefehleLocalManager;
    private readonly IVnBefehleGlobalManager _vnBefehleGlobalManager;
    private readonly ISchliessmedienManager _identmedienManager;
    private readonly IMapper _mapper;
    private readonly IAenderungenStatusWorker _aenderungenStatusWorker;
    private readonly ApiDbContext _apiDbContext;
    private readonly IPersonNameHelper _personNameHelper;
    private readonly IStringLocalizer<L10n> _loc;

    public VnBefehleManager(TimeProvider timeProvider,
        IVnBefehleLocalManager vnBefehleLocalManager,
        IVnBefehleGlobalManager vnBefehleGlobalManager,
        ISchliessmedienManager identmedienManager,
        IMapper mapper,
        IAenderungenStatusWorker aenderungenStatusWorker,
        ApiDbContext apiDbContext,
        IPersonNameHelper personNameHelper,
        IStringLocalizer<L10n> loc)
    {
        _timeProvider = timeProvider;
        _vnBefehleLocalManager = vnBefehleLocalManager;
        _vnBefehleGlobalManager = vnBefehleGlobalManager;
        _identmedienManager = identmedienManager;
        _mapper = mapper;
        _aenderungenStatusWorker = aenderungenStatusWorker;
        _apiDbContext = apiDbContext;
        _personNameHelper = personNameHelper;
        _loc = loc;
    }

    public async Task<PagedResult<VnBefehlMitAenderungStatusDTO>> GetItemsMitAenderungStatusAsync(VnBefehlDTO.CombinedListQueryParameters queryParameters)
    {
        // An empty Type list means no type filter, so local commands are accepted then as well as
        // when Local is listed.
        var akzeptierteBefehlsTypLokal = queryParameters.Type.Count == 0 || queryParameters.Type.Contains(VnBefehlDTO.BefehlsTyp.Local);
        PagedResult<VnBefehlDTO> result;
        HashSet<long>? lokaleIds;
        List<AenderungStatusDTO>? aenderungStatusDtos;
        if (akzeptierteBefehlsTypLokal)
        {
            result = await GetItemsAsync(queryParameters);
            // Ids come from the already paged result, so the transaction query is bounded by one
            // page of commands rather than the whole table.
            var befehlsIds = result.Data.Where(vb => vb.Typ == VnBefehlDTO.BefehlsTyp.Local).Select(vb => vb.Id).ToList();
            // Only the transactions of these local commands are read, since only local commands
            // have status rows here.
            aenderungStatusDtos = await _aenderungenStatusWorker.GetTransactionChangesAsync(_apiDbContext.Transaktionen
                .Where(transaktion => transaktion.VnBefehlLocalId != null && befehlsIds.Contains(transaktion.VnBefehlLocalId.Value))
                .LeftJoin(_apiDbContext.Programmiergeraete, transaktion => transaktion.TransportiertId, programmiergeraet => programmiergeraet.LanbeNex,
                    (transaktion, programmiergeraet) => new { transaktion, programmiergeraet })
                .LeftJoin(_apiDbContext.Benutzer, t => t.transaktion.GeaendertBenutzerId, benutzerdb => benutzerdb.Id,
                    (t, benutzerdb) => new { t.transaktion, t.programmiergeraet, benutzerdb }).AsQueryableFactory(t => t.transaktion, t => t.programmiergeraet, t => t.benutzerdb));
            lokaleIds = aenderungStatusDtos.Select(dto => dto.VnBefehlLocalId).Where(l => l is not null)!.Cast<long>().ToHashSet();
        }
        else
        {
            // Without local commands no transaction query is made; the empty lists keep the later
            // per-command filter valid.
            result = await GetItemsAsync(queryParameters);
            lokaleIds = [];
            aenderungStatusDtos = [];
        }

        // Each command is mapped and filled concurrently through Task.WhenAll, which keeps the
        // order of result.Data; paging data and the total count are taken over unchanged from the
        // source page.
        var combinedResultDTO = new PagedResult<VnBefehlMitAenderungStatusDTO>(await Task.WhenAll(result.Data.Select(async dto =>
        {
            var transaktion = _mapper.Map<VnBefehlMitAenderungStatusDTO>(dto);
            // Global and viral commands get an empty sequence, so they fall through to the
            // synthetic entry whenever their mapped status list is empty.
            await PopulateAenderungStatusAsync(transaktion.AenderungsStatus, dto.Typ == VnBefehlDTO.BefehlsTyp.Local ? aenderungStatusDtos.Where(asd => asd.VnBefehlLocalId == dto.Id) : [], dto);
            return transaktion;
        })), queryParameters, result.Paging.TotalRecordCount);

        return combinedResultDTO;
    }

    /// <summary>
    /// Appends the given transaction rows; only when the list is still empty afterwards does it
    /// build one entry from the command itself, counted as a single change.
    /// </summary>
    public async Task PopulateAenderungStatusAsync(List<AenderungStatusDTO> aenderungsStatus, IEnumerable<AenderungStatusDTO> transaktionsStatusDtos, VnBefehlDTO befehlDTO)
    {
        aenderungsStatus.AddRange(transaktionsStatusDtos);
        if (aenderungsStatus.Count > 0)
        {
            return;
        }

        var aenderungStatus = new AenderungStatusDTO
        {
            Einzelaenderungen = 1
        };

        // Door-component details need the richer local DTO; a local command that arrives only as
        // the base DTO keeps just its id.
        if (befehlDTO is VnBefehlLocalDTO vnBefehlLocal)
        {
            aenderungStatus.VnBefehlLocalId = vnBefehlLocal.Id;
            aenderungStatus.TuerkomponenteId = vnBefehlLocal.TuerkomponenteId;
            aenderungStatus.TuerkomponenteLanbeNex = vnBefehlLocal.Tuerkomponente.LanbeNex;
            aenderungStatus.TuerkomponenteBauform = vnBefehlLocal.Tuerkomponente.Bauform;
            aenderungStatus.Tuerkomponente = vnBefehlLocal.Tuerkomponente.KomponentenId.ToString();
            aenderungStatus.TuerkomponenteZusatzkennung = vnBefehlLocal.Tuerkomponente.Zusatzkennung;
            aenderungStatus.TuerId = vnBefehlLocal.Tuerkomponente.Tuer?.Id;
            // A component without a door is shown as the localized depot label in angle brackets.
            aenderungStatus.Tuer = vnBefehlLocal.Tuerkomponente.Tuer?.Tuername ?? $"<{_loc.ValueForKey(L10n.Depot)}>";
            aenderungStatus.Tuergruppe = vnBefehlLocal.Tuerkomponente.Tuer?.Tuergruppe?.Bezeichnung;
            aenderungStatus.Standort = vnBefehlLocal.Tuerkomponente.Tuer?.Standort?.Bezeichnung;
        }
        else if (befehlDTO.Typ == VnBefehlDTO.BefehlsTyp.Local)
        {
            aenderungStatus.VnBefehlLocalId = befehlDTO.Id;
        }

        // The command type picks the change type and detail code; only BlockIdentmedium records a
        // medium, taking its id as text from Daten.
        switch (befehlDTO.CommandType)
        {
            case VnBefehlType.BlockIdentmedium:
                aenderungStatus.Typ = AenderungsTyp.Sperren;
                aenderungStatus.DetailTyp = (short)DownSchliessmediumTransaktionsArt.Gesperrt;
                aenderungStatus.WHSchliessmediumId = befehlDTO.Daten; //int
                break;
            case VnBefehlType.SetUnlockTime:
                aenderungStatus.Typ = AenderungsTyp.KomponenteParameter;
                aenderungStatus.DetailTyp = (short)DownKomponenteTransaktionsArt.Freigabezeit;
                break;
            case VnBefehlType.SetEventLoggingActive:
                aenderungStatus.Typ = AenderungsTyp.KomponenteParameter;
                aenderungStatus.DetailTyp = (short)DownKomponenteTransaktionsArt.EreignisseAus;
                break;
            case VnBefehlType.UseIdentmediumUnlockTime:
                aenderungStatus.Typ = AenderungsTyp.KomponenteParameter;
                aenderungStatus.DetailTyp = (short)DownKomponenteTransaktionsArt.UseKeyUnlockTime;
                break;
            case VnBefehlType.ConfigurePermanentUnlocking:
                aenderungStatus.Typ = AenderungsTyp.KomponenteParameter;
                aenderungStatus.DetailTyp = (short)DownKomponenteTransaktionsArt.ArtDauerfreigabe;
                break;
            default:
                aenderungStatus.Typ = AenderungsTyp.KomponenteParameter;
                aenderungStatus.DetailTyp = (short)DownSchliessmediumTransaktionsArt.Gesperrt;
                break;
        }

        // For component parameters Info1 is the door name, which is the depot label for a
        // component without a door and null when no component details were available.
        if (aenderungStatus.Typ == AenderungsTyp.KomponenteParameter)
        {
            aenderungStatus.Info1 = aenderungStatus.Tuer;
            string? daten = befehlDTO.Daten;
            // The shared command regex splits Daten: the newValue group goes to DetailInfo1, and
            // DetailInfo2 gets the oldValue group, or "?" when the init group captured anything.
            if (daten is { Length: > 0 } && TransaktionenDatenWorker.KomponentCommandDatenRegex().Match(daten) is { Success: true } datenMatch)
            {
                aenderungStatus.Info2 = daten.Trim();
                aenderungStatus.DetailInfo1 = datenMatch.Groups["newValue"].ToString();
                aenderungStatus.DetailInfo2 = datenMatch.Groups["init"].Length > 0 ? "?" : datenMatch.Groups["oldValue"].ToString();
            }
            else
            {
                // Empty or non-matching data leaves the DetailInfo fields unset but still gives
                // Info2 an empty string.
                aenderungStatus.Info2 = string.Empty;
            }
        }

        // WHSchliessmediumId is set only in the BlockIdentmedium branch, so only that type reaches
        // this lookup; Daten "42" parses to 42 and the medium with that id is looked up, while
        // null, non-numeric data or an unknown id skips all medium details.
        if (int.TryParse(aenderungStatus.WHSchliessmediumId, out int whSchliessmediumId) && await _identmedienManager.GetByWhSchliessmediumIdAsync(whSchliessmediumId) is { } identmedium)
        {
            aenderungStatus.SchliessmediumId = identmedium.Id;
            aenderungStatus.SchliessmediumLanbeNex = identmedium.LanbeNex;
            aenderungStatus.SchliessmediumBauform = identmedium.Bauform;
            aenderungStatus.Aufbuchung = identmedium.Aufbuchung;
            aenderungStatus.PersonId = identmedium.PersonId;
            // The person reference is loaded explicitly, since the medium returned by the manager
            // may not carry it yet.
            await _apiDbContext.EnsureReferenceLoadedAsync(identmedium, im => im.Person);
            if (identmedium.Person is { } person)
            {
                aenderungStatus.Person = _personNameHelper.GetPersonName(person.Anrede, person.Vorname, person.Nachname);
                // ??= keeps any Info1 already set, so the depot text below applies only when no
                // person supplied a name.
                aenderungStatus.Info1 ??= person.Vorname + ' ' + person.Nachname;
            }

            // A medium without a person is labelled by its id followed by the depot label.
            aenderungStatus.Info1 ??= $"{identmedium.WHSchliessmediumId} <{_loc.ValueForKey(L10n.Depot)}>";
        }

        // On this path the list was empty before, so it ends up holding exactly this one entry.
        aenderungsStatus.Add(aenderungStatus);
    }

    /// <summary>
    /// Local and global queries are built independently; when ConcatAll yields no query, an empty
    /// page with a total of zero is returned without touching the database.
    /// </summary>
    public async Task<PagedResult<VnBefehlDTO>> GetItemsAsync(VnBefehlDTO.CombinedListQueryParameters queryParameters)
    {
        var itemsLocal = GetItemsLocal(queryParameters);
        var itemsGlobal = GetItemsGlobal(queryParameters);
        IQueryable<VnBefehlDTO>? items = IQueryableMethods.ConcatAll(itemsLocal, itemsGlobal);
        if (items is null)
        {
            return new PagedResult<VnBefehlDTO>([], queryParameters, 0);
        }

        // The shared filters run on the combined projection, so they apply to local and global
        // commands alike, and paging comes after all filtering so the total count reflects it.
        items = FilterByBaseQueryParameters(items, queryParameters, _timeProvider);

        var result = await items.GetPagedResultAsync(queryParameters);
        return result;
    }

    private IQueryable<VnBefehlDTO>? GetItemsLocal(VnBefehlDTO.CombinedListQueryParameters queryParameters)
    {
        // A non-empty Type list without Local drops the local source entirely.
        if (queryParameters.Type is { Count: > 0 } && !queryParameters.Type.Contains(VnBefehlDTO.BefehlsTyp.Local))
        {
            return null;
        }

        // Component and door filters apply only when set, the door filter going through the
        // component's TuerId; ProjectTo turns the entity query into DTOs inside the database
        // query.
        return _vnBefehleLocalManager.EntityQueryBase.IsOneOfIfSet(vnBefehlLocal => vnBefehlLocal.TuerkomponenteId, queryParameters.TuerkomponenteId)
            .IsOneOfIfSet(vnBefehlLocal => vnBefehlLocal.Tuerkomponente.TuerId, queryParameters.TuerId)
            .ProjectTo<VnBefehlDTO>(_mapper.ConfigurationProvider);
    }

    private IQueryable<VnBefehlDTO>? GetItemsGlobal(VnBefehlDTO.CombinedListQueryParameters queryParameters)
    {
        // Door and component filters are only applied to local commands, so any such filter
        // excludes the whole global source.
        if (queryParameters.TuerId is { Count: > 0 } || queryParameters.TuerkomponenteId is { Count: > 0 })
        {
            return null;
        }

        bool hasGlobal;
        bool hasViral;
        // Without a Type filter both global and viral rows are wanted.
        if (queryParameters.Type is not { Count: > 0 })
        {
            hasGlobal = hasViral = true;
        }
        else
        {
            hasGlobal = queryParameters.Type.Contains(VnBefehlDTO.BefehlsTyp.Global);
            hasViral = queryParameters.Type.Contains(VnBefehlDTO.BefehlsTyp.Viral);
        }

        if (!hasGlobal && !hasViral)
        {
            return null;
        }

        // The IsViral filter is added only when exactly one kind is wanted: Type [Viral] gives
        // hasGlobal false and hasViral true, so only rows with IsViral true remain, while wanting
        // both kinds needs no filter.
        return _vnBefehleGlobalManager.EntityQueryBase
            .IfWhere(hasGlobal != hasViral, () =>
                 vnBefehlGlobal => vnBefehlGlobal.IsViral == hasViral)
            .ProjectTo<VnBefehlDTO>(_mapper.ConfigurationProvider);
    }

    /// <summary>
    /// Ids of the door components on which the medium of a lock-bit command holds single-lock
    /// entries; with nurAusstehende only those whose lock is still pending (requested, on its way
    /// or failed), so the set is empty once the lock has taken effect everywhere.
    /// </summary>
    internal static IQueryable<long> QueryDoorComponentIdsToLock(ApiDbContext apiDbContext, SetLockBitCmdData setLockBit, bool nurAusstehende)
    {
        // Distinct collapses entries whose actuators belong to the same component, so each id
        // appears once.
        return apiDbContext.Einzelschliessungen
            .Where(e => e.Schliessmedium.WHSchliessmediumId == setLockBit.AccessMediumId)
            .IfWhere(nurAusstehende, () => e => e.Sperrstatus == BerechtigungsSperrStatus.SollGesperrtWerden
                                                || e.Sperrstatus == BerechtigungsSperrStatus.SperrungUnterwegs
                                                || e.Sperrstatus == BerechtigungsSperrStatus.SperrungFehler)
            .Select(e => e.Aktor.TuerkomponenteId)
            .Distinct();
    }

    /// <summary>
    /// Generic over the DTO type, so the same filters apply to a query of VnBefehlDTO or of any
    /// subtype.
    /// </summary>
    internal static IQueryable<TDto> FilterByBaseQueryParameters<TDto>(IQueryable<TDto> items, VnBefehlDTO.BaseListQueryParameters queryParameters, TimeProvider timeProvider) where TDto : VnBefehlDTO
    {
        // StillValid true keeps commands valid until now or later, false keeps expired ones, and
        // null adds no filter; now is taken once from the TimeProvider when the filter is built.
        return items.IfHasValueThenWhere(queryParameters.StillValid, stillValid =>
            {
                DateTime now = timeProvider.GetUtcNow().UtcDateTime;
                return stillValid ? (vb => vb.ValidUntil >= now) : (vb => vb.ValidUntil < now);
            })
            .IfNotEmptyThenWhere(queryParameters.CommandType, commandStatus => vb => commandStatus.Contains(vb.CommandType))
            .IfNotEmptyThenWhere(queryParameters.CommandStatus, commandStatus => vb => commandStatus.Contains(vb.CommandStatus))
            .IfHasValueThenWhere(queryParameters.MaxCommandSizeOnIdentmedium, maxCommandSizeOnIdentmedium => vb => vb.CommandSizeOnIdentmedium <= maxCommandSizeOnIdentmedium);
    }
}
