/*
 * Assigns access rights of five kinds in one pass: actor to group module, group module to group,
 * actor to group, medium to group, and medium to actor. ZuordnenAsync numbers the input records,
 * preloads the component cache, validates, and then feeds every record through a result handler.
 * The handler is either all-or-nothing or partial, and removals are ordered before additions. The
 * shared rights manager has two flags that are switched for the run and restored afterwards. After
 * processing, statuses are re-read, single rights can update door profiles and release
 * transactions, a log is written, and the transaction is committed.
 */
using blueControlAPI.Helper.Berechtigungen;
using Microsoft.EntityFrameworkCore.Storage;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DTO;
using System.Runtime.ExceptionServices;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Berechtigungen;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Helper.Authentication;
using LinqKit;
using AutoMapper;

namespace blueControlAPI.Worker.Berechtigungen;

public sealed partial class BerechtigungenZuordnenWorker : IBerechtigungenZuordnenWorker
{
    /// <summary>
    /// Source of the database context, the mapper and every resolved service; later steps resolve
    /// further workers from it on demand.
    /// </summary>
    private IApiEnvironment _apiEnvironment;
    private readonly TimeProvider _timeProvider;
    private readonly IBerechtigungenManager _berechtigungenManager;
    private readonly IBerechtigungenValidator _berechtigungenValidator;
    private readonly ApiDbContext _dbContext;
    private readonly IKomponentenCache _komponentenCache;
    private readonly ILizenzenManager _lizenzenManager;
    private readonly ISchliessmedienManager _identmedienManager;

    /// <summary>
    /// Read from the environment on each access, so no mapper instance is held by the worker
    /// itself.
    /// </summary>
    private IMapper Mapper => _apiEnvironment.Mapper;

    /// <summary>
    /// All dependencies are resolved once here, and the context is the environment's own, so the
    /// transaction opened below is shared with the managers that use the same environment.
    /// </summary>
    public BerechtigungenZuordnenWorker(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        _timeProvider = _apiEnvironment.ResolveService<TimeProvider>();
        _berechtigungenManager = _apiEnvironment.ResolveService<IBerechtigungenManager>();
        _berechtigungenValidator = _apiEnvironment.ResolveService<IBerechtigungenValidator>();
        _dbContext = _apiEnvironment.DbContext;
        _komponentenCache = _apiEnvironment.ResolveService<IKomponentenCache>();
        _lizenzenManager = _apiEnvironment.ResolveService<ILizenzenManager>();
        _identmedienManager = _apiEnvironment.ResolveService<ISchliessmedienManager>();
    }

    /// <summary>
    /// Returns every processed record, failed ones included, with failures carried in
    /// FehlerVerarbeitung rather than thrown. allOrNothing picks the handler and whether any error
    /// aborts the whole call. withTransaction controls whether a transaction is opened here.
    /// </summary>
    public async Task<List<BerechtigungDTO>> ZuordnenAsync(
        IReadOnlyCollection<AktorZuBerechtigungsgruppenbausteinDTO> listAktorZuGruppenschliessungsbausteinZuordnung,
        IReadOnlyCollection<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> listGruppenschliessungsbausteinZuGruppenschliessungZuordnung,
        IReadOnlyCollection<AktorZuBerechtigungsgruppeDTO> listAktorZuGruppenschliessungZuordnung,
        IReadOnlyCollection<GruppenschliessungDTO> listIdentmediumZuGruppenschliessungZuordnung,
        IReadOnlyCollection<EinzelschliessungDTO> listIdentmediumAnAktorBerechtigungen,
        IBlueControlPrincipal principal,
        bool createKomplettTransaktionen = false,
        bool withTransaction = true,
        bool setAbgeschlossen = false,
        bool writeProtokoll = true,
        bool disableEntityBeforeAddingChecks = false,
        bool allOrNothing = true)
    {
        // When all five lists are empty, nothing is cleared, validated or opened, and an empty
        // list is returned.
        if (listAktorZuGruppenschliessungsbausteinZuordnung.Count < 1 &&
            listGruppenschliessungsbausteinZuGruppenschliessungZuordnung.Count < 1 &&
            listAktorZuGruppenschliessungZuordnung.Count < 1 &&
            listIdentmediumZuGruppenschliessungZuordnung.Count < 1 &&
            listIdentmediumAnAktorBerechtigungen.Count < 1)
        {
            return [];
        }

        // Max over nullable ids skips nulls. For ids 3, null, 7 and null the offset is 7; if every
        // id is null, Max yields null and the offset becomes -1.
        long inputIdOffset = listAktorZuGruppenschliessungsbausteinZuordnung
                                     .Concat<BerechtigungDTO>(listGruppenschliessungsbausteinZuGruppenschliessungZuordnung)
                                     .Concat(listAktorZuGruppenschliessungZuordnung)
                                     .Concat(listIdentmediumZuGruppenschliessungZuordnung)
                                     .Concat(listIdentmediumAnAktorBerechtigungen)
                                     .Max(z => z.InputId) ?? -1;

        // Aggregate is used only for its side effect: records without an InputId get consecutive
        // numbers in concatenation order. With offset 7 the two null records above become 8 and 9,
        // while existing ids stay as they are.
        listAktorZuGruppenschliessungsbausteinZuordnung
                .Concat<BerechtigungDTO>(listGruppenschliessungsbausteinZuGruppenschliessungZuordnung)
                .Concat(listAktorZuGruppenschliessungZuordnung)
                .Concat(listIdentmediumZuGruppenschliessungZuordnung)
                .Concat(listIdentmediumAnAktorBerechtigungen)
                .Aggregate(inputIdOffset, (offset, z) => z.InputId.HasValue ? offset : (z.InputId = ++offset).Value);

        // Clearing first drops entries from an earlier call. The sets hold distinct actor and
        // medium ids from the lists that carry them, and this same cache is later passed to the
        // handlers and the transaction worker.
        _komponentenCache.Clear();
        _komponentenCache.FillByIds(
            listAktorZuGruppenschliessungsbausteinZuordnung.Select(z => z.AktorId)
                .Concat(listAktorZuGruppenschliessungZuordnung.Select(z => z.AktorId))
                .Concat(listIdentmediumAnAktorBerechtigungen.Select(e => e.AktorId)).ToHashSet(),
            listIdentmediumZuGruppenschliessungZuordnung.Select(g => g.SchliessmediumId)
                .Concat(listIdentmediumAnAktorBerechtigungen.Select(e => e.SchliessmediumId)).ToHashSet());

        // Runs before validation, so the validator sees the single rights as adjusted here.
        AdaptGueltigkeit(listIdentmediumAnAktorBerechtigungen);

        // No transaction is open yet, so if validation throws, this method has written nothing to
        // the database.
        await _berechtigungenValidator.ValidateZuzuordnendeBerechtigungenAsync(
            listAktorZuGruppenschliessungsbausteinZuordnung,
            listGruppenschliessungsbausteinZuGruppenschliessungZuordnung,
            listAktorZuGruppenschliessungZuordnung,
            listIdentmediumZuGruppenschliessungZuordnung,
            listIdentmediumAnAktorBerechtigungen
            );

        // Directly supplied actor-to-group records lose any module id. Only the records derived
        // from a module further down carry one.
        listAktorZuGruppenschliessungZuordnung.ForEach(dto => dto.BerechtigungsgruppenbausteinId = null);
        // May yield null, for example when withTransaction is false. Only a transaction obtained
        // here is rolled back, committed or disposed by this method.
        IDbContextTransaction? transaction = await _dbContext.BeginTransactionIfNeededAsync(withTransaction);
        try
        {
            // The manager is a shared service, so its flags are saved here and put back in the
            // inner finally, whether the method returns or throws.
            bool previousDisableEntityBeforeAddingChecks = _berechtigungenManager.DisableEntityBeforeAddingChecks;
            bool previousCollectGroupsForStatusUpdate = _berechtigungenManager.CollectGroupsForStatusUpdate;

            try
            {
                _berechtigungenManager.DisableEntityBeforeAddingChecks = disableEntityBeforeAddingChecks;
                // Group status updates are collected during processing. If the caller was not
                // already collecting them, they are applied once at the end.
                _berechtigungenManager.CollectGroupsForStatusUpdate = true;

                List<EinzelschliessungDTO> listIdentmediumBerechtigung = [];
                List<EinzelschliessungDTO> listIdentmediumBerechtigungRest = [];
                foreach (EinzelschliessungDTO berechtDto in listIdentmediumAnAktorBerechtigungen)
                {
                    // Removals of single rights are split off so they run first; a removal whose
                    // old type is a single or group right is processed with the rest.
                    if (berechtDto.Berechtigungsart == BerechtigungsArtEinzelschliessung.KeineBerechtigung)
                    {
                        if (berechtDto.BerechtigungsartAlt is not (BerechtigungsArtEinzelschliessung.Einzelberechtigung or
                            BerechtigungsArtEinzelschliessung.GruppenschliessungBearbeiten or
                            BerechtigungsArtEinzelschliessung.GruppenschliessungEinstecken))
                        {
                            listIdentmediumBerechtigung.Add(berechtDto);
                        }
                        else
                        {
                            listIdentmediumBerechtigungRest.Add(berechtDto);
                        }
                    }
                    else
                    {
                        listIdentmediumBerechtigungRest.Add(berechtDto);
                    }
                }

                (List<AktorZuBerechtigungsgruppeDTO> listGruppeKeineBerechtigung, List<AktorZuBerechtigungsgruppeDTO> listGruppeBerechtigungRest) =
                    listAktorZuGruppenschliessungZuordnung.Split(berechtDto => berechtDto.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung);

                // Both handlers get either the transaction opened here or the one the context
                // already has running.
                ResultHandler resultHandler = !allOrNothing
                    ? new PartialResultHandler(Mapper, _berechtigungenManager, _komponentenCache, transaction ?? _apiEnvironment.DbContext.Database.CurrentTransaction, principal)
                    : new AllOrNothingResultHandler(Mapper, _berechtigungenManager, _komponentenCache, transaction ?? _apiEnvironment.DbContext.Database.CurrentTransaction, principal);

                // Order matters. Single-right removals come first, then direct group removals,
                // then module assignments (which expand into group records), then module-to-group
                // links, the remaining group assignments, medium-to-group assignments, and finally
                // the remaining single rights.
                await VerarbeiteIdentmediumZuAktorAsync(resultHandler, listIdentmediumBerechtigung, setAbgeschlossen);
                await VerarbeiteAktorZuGruppeAsync(resultHandler, listGruppeKeineBerechtigung, setAbgeschlossen);

                await VerarbeiteAktorZuGruppenbausteinAsync(resultHandler, listAktorZuGruppenschliessungsbausteinZuordnung, setAbgeschlossen);

                await VerarbeiteGruppenbausteinZuGruppeAsync(resultHandler, listGruppenschliessungsbausteinZuGruppenschliessungZuordnung, setAbgeschlossen);

                await VerarbeiteAktorZuGruppeAsync(resultHandler, listGruppeBerechtigungRest, setAbgeschlossen);
                await VerarbeiteIdentmediumZuGruppeAsync(resultHandler, listIdentmediumZuGruppenschliessungZuordnung, setAbgeschlossen);

                await VerarbeiteIdentmediumZuAktorAsync(resultHandler, listIdentmediumBerechtigungRest, setAbgeschlossen);

                // Collects every record the handler stored during the steps above, failed ones
                // included.
                List<BerechtigungDTO> aenderungenGesamt = await resultHandler.FinalizeResultAsync();

                List<BerechtigungDTO> erfolgreicheAenderungen;
                if (aenderungenGesamt.Any(it => it.FehlerVerarbeitung != null))
                {
                    // In all-or-nothing mode a single error ends the call here. A transaction
                    // opened by this method is rolled back; one owned by a caller is left
                    // untouched. No status refresh, release, log or notification happens.
                    if (allOrNothing)
                    {
                        if (transaction != null)
                        {
                            await transaction.RollbackAsync();
                        }
                        return aenderungenGesamt;
                    }
                    else
                    {
                        // In partial mode only error-free records go on to the status refresh and
                        // release steps, but the returned list still contains the failures.
                        erfolgreicheAenderungen = aenderungenGesamt.Where(it => it.FehlerVerarbeitung == null).ToList();
                    }
                }
                else
                {
                    erfolgreicheAenderungen = aenderungenGesamt;
                }

                // Applies the group statuses collected while the flag was forced on, unless an
                // outer caller is still collecting them.
                if (!previousCollectGroupsForStatusUpdate)
                {
                    await _berechtigungenManager.UpdateOutstandingGroupStatusAsync(principal, false);
                }

                // Statuses are re-read after the updates above. A record whose id is absent from
                // the result keeps the status it already had.
                Dictionary<long, BerechtigungsStatus> newStatusById = await _berechtigungenManager.GetStatusByIdsAsync(erfolgreicheAenderungen.Select(a => a.Id).ToHashSet());

                foreach (BerechtigungDTO dto in erfolgreicheAenderungen)
                {
                    if (newStatusById.TryGetValue(dto.Id, out var status))
                    {
                        dto.Status = status;
                    }
                }

                // Door time profiles and release transactions are handled only at the advanced
                // license level or higher.
                if (_lizenzenManager.IsAtLeastAdvancedLicense())
                {
                    // Only single rights go on to these two workers, and only when at least one
                    // succeeded.
                    List<EinzelschliessungDTO>? erfolgreicheEinzelschliessung = [.. erfolgreicheAenderungen.OfType<EinzelschliessungDTO>()];
                    if (erfolgreicheEinzelschliessung != null && erfolgreicheEinzelschliessung.Count > 0)
                    {
                        ITuerkomponentenZeitprofilWorker tuerkompZeitprofilWorker = _apiEnvironment.ResolveService<ITuerkomponentenZeitprofilWorker>();
                        await tuerkompZeitprofilWorker.UpdateTuerkomponentenZeitprofilReferenzenAsync(erfolgreicheEinzelschliessung, principal);

                        IBerechtigungTransaktionWorker transaktionsWorker = _apiEnvironment.ResolveService<IBerechtigungTransaktionWorker>();
                        // Passing the already filled cache saves the worker from loading the same
                        // components again.
                        await transaktionsWorker.VnBerechtigungenFreigebenAsync(erfolgreicheEinzelschliessung, createKomplettTransaktionen, false, _komponentenCache);
                    }
                }

                // Logs the five input lists as given, every entry with action Angelegt, inside the
                // still-open transaction.
                if (writeProtokoll)
                {
                    IBerechtigungenProtokollWriter protokollWriter = _apiEnvironment.ResolveService<IBerechtigungenProtokollWriter>();
                    await protokollWriter.WriteProtokollAsync(listAktorZuGruppenschliessungsbausteinZuordnung, principal, AktionsTyp.Angelegt);
                    await protokollWriter.WriteProtokollAsync(listGruppenschliessungsbausteinZuGruppenschliessungZuordnung, principal, AktionsTyp.Angelegt);
                    await protokollWriter.WriteProtokollAsync(listAktorZuGruppenschliessungZuordnung, principal, AktionsTyp.Angelegt);
                    await protokollWriter.WriteProtokollAsync(listIdentmediumZuGruppenschliessungZuordnung, principal, AktionsTyp.Angelegt);
                    await protokollWriter.WriteProtokollAsync(listIdentmediumAnAktorBerechtigungen, principal, AktionsTyp.Angelegt);
                }

                // Commit comes after the log, so both are written together or not at all.
                if (transaction != null)
                {
                    await transaction.CommitAsync();
                }

                // The notification is sent only after a commit and only when something succeeded.
                if (erfolgreicheAenderungen.Count > 0)
                {
                    IAenderungenWorker aenderungenWorker = _apiEnvironment.ResolveService<IAenderungenWorker>();
                    await aenderungenWorker.SendTransactionStatusChangedAsync();
                }

                return aenderungenGesamt;
            }
            finally
            {
                _berechtigungenManager.CollectGroupsForStatusUpdate = previousCollectGroupsForStatusUpdate;
                _berechtigungenManager.DisableEntityBeforeAddingChecks = previousDisableEntityBeforeAddingChecks;
            }
        }
        finally
        {
            // If an exception escapes before the commit, disposing the uncommitted EF Core
            // transaction discards its changes.
            if (transaction != null)
            {
                await transaction.DisposeAsync();
            }
        }
    }

    #region 1 - VerarbeiteAktorZuGruppenbausteinAsync
    /// <summary>
    /// Handles the module assignments. Each one is checked against the stored record and then
    /// expanded into actor-to-group records, which are processed through a sub-handler.
    /// beiReaktivierungIgnorieren is forwarded to that group processing.
    /// </summary>
    private async Task VerarbeiteAktorZuGruppenbausteinAsync(IResultHandler resultHandler, IReadOnlyCollection<AktorZuBerechtigungsgruppenbausteinDTO> listZuordnung, bool setAbgeschlossen, IReadOnlyCollection<(long? bgId, long? bgBausteinId)>? beiReaktivierungIgnorieren = null)
    {
        if (listZuordnung.Count < 1) return;

        // By default this holds one (null, module id) pair per removal in the list. Removals for
        // modules 5 and 9 give {(null,5), (null,9)}.
        beiReaktivierungIgnorieren ??= listZuordnung.Where(z => z.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung).Select(z => ((long?)null, (long?)z.BerechtigungsgruppenbausteinId)).ToHashSet();

        foreach (AktorZuBerechtigungsgruppenbausteinDTO zuordnung in listZuordnung)
        {
            // Records that already carry an error are stored unchanged and are not processed.
            if (zuordnung.FehlerVerarbeitung != null)
            {
                await resultHandler.StoreAsync(zuordnung, true);
                continue;
            }

            AktorZuBerechtigungsgruppenbausteinDTO? bestehenderBausteinDto = await resultHandler.GetExistingAsync(zuordnung);
            if (bestehenderBausteinDto != null)
            {
                // When the requested type equals the stored one there is nothing to change, so the
                // stored record is returned in place of the input.
                if (bestehenderBausteinDto!.Berechtigungsart == zuordnung.Berechtigungsart)
                {
                    await resultHandler.StoreAsync(bestehenderBausteinDto, true);
                    continue;
                }
                else if (!BerechtigungenValidator.IsStatusAenderungErlaubt(bestehenderBausteinDto.Berechtigungsart, bestehenderBausteinDto.Status))
                {
                    // SetCurrentStackTrace gives the exception a stack trace without throwing it,
                    // so it can travel inside the result.
                    zuordnung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new BerechtigungHasOpenTransactions());
                    await resultHandler.StoreAsync(zuordnung, true);
                    continue;
                }
                else
                {
                    // Only this branch falls through to the update below with an existing record.
                    CopyCurrentIntoOldValues(zuordnung, bestehenderBausteinDto);
                }
            }
            else if (zuordnung.Id != 0)
            {
                zuordnung.FehlerVerarbeitung = ExceptionDispatchInfo.SetCurrentStackTrace(new ObjectNotFound());
                await resultHandler.StoreAsync(zuordnung, true);
                continue;
            }
            else if (zuordnung.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung)
            {
                await resultHandler.StoreAsync(zuordnung, true);
                continue;
            }

            // The change time is set before the status is calculated, so the calculation sees the
            // new time.
            zuordnung.BerechtigungChange = _timeProvider.GetUtcNow().UtcDateTime;
            zuordnung.Status = BerechtigungStatusHelper.CalculateNewStatus(zuordnung, _timeProvider.GetUtcNow().UtcDateTime, setAbgeschlossen);

            // Produces one actor-to-group record per group under the module. Each keeps the actor,
            // the module id and the module record's InputId. A removal maps to a removal; anything
            // else maps to ZuordnungAktorZuGruppenschliessung, with the status starting at Offen.
            List<AktorZuBerechtigungsgruppeDTO> listGruppenZuordnung = [.. (await resultHandler.GetSubItemsAsync(zuordnung)).Select(z => new AktorZuBerechtigungsgruppeDTO
            {
                AktorId = zuordnung.AktorId,
                BerechtigungsgruppeId = z.BerechtigungsgruppeId,
                BerechtigungsgruppenbausteinId = zuordnung.BerechtigungsgruppenbausteinId,
                Berechtigungsart = zuordnung.Berechtigungsart == BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung ? BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung : BerechtigungsArtAktorZuBerechtigungsgruppe.ZuordnungAktorZuGruppenschliessung,
                Status = BerechtigungsStatus.Offen,
                InputId = zuordnung.InputId
            })];

            // The sub-handler keeps the group results out of the main result. Only the first group
            // error is copied onto the module record.
            try
            {
                ISubResultHandler subResultHandler = resultHandler.CreateSubResultHandler();

                await VerarbeiteAktorZuGruppeAsync(subResultHandler, listGruppenZuordnung, setAbgeschlossen, beiReaktivierungIgnorieren);
                var resultItems = await subResultHandler.FinalizeResultAsync();
                zuordnung.FehlerVerarbeitung = resultItems.FirstOrDefault(s => s.FehlerVerarbeitung != null)?.FehlerVerarbeitung;
            }
            catch (Exception ex)
            {
                // An exception is caught here so that one failing module is recorded as an error
                // and the loop goes on with the next.
                zuordnung.FehlerVerarbeitung = ex;
            }
            // The module record is stored after its groups, carrying either the copied error or
            // none.
            await resultHandler.StoreAsync(zuordnung, false);
        }
    }
    #endregion
}
