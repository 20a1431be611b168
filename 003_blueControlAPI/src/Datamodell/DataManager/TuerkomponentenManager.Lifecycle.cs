/*
 * Covers the lifecycle of door components: reading one at the programming device, creating or
 * reactivating and programming it, marking it defective, moving it to a depot, assigning it to a
 * door, triggering synchronisation, programming permissions or parameters, and recomputing closure
 * and battery counters after a battery change. The methods that change several records open a
 * transaction only if needed, commit on success, and on any exception roll back, pass the
 * exception to ExceptionHandler and rethrow it, disposing the transaction in finally. Inner
 * UpdateAsync and UpdateAndDetectChangesAsync calls mostly pass withTransaction false so they run
 * inside that outer transaction. Online readers also get a call to OnlineleserWorker before the
 * database is updated.
 */
using System.Diagnostics.CodeAnalysis;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm.Info;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Storage;
using blueControlAPI.WhComm;
using blueControlAPI.Worker.BdeImport;
using blueControlAPI.Worker.Berechtigungen;
using blueControlAPI.Worker;
using Microsoft.AspNetCore.Mvc;


namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>,
                                              ITuerkomponentenManager
{
    /// <summary>
    /// Returns false when no component has this KomponentenId. Otherwise it writes a history row
    /// for the event, resets the component's battery counters, and optionally resolves the new
    /// battery type. It then recalculates the battery counter of every later VnEvents history row
    /// relative to this event. Finally it copies the newest history value back onto the component.
    /// </summary>
    public async Task<bool> UpdateSchliessungenUndBatterieNutzungAfterBatteryChangeAsync(uint komponentenId, TuerkomponenteDTO.SchliessungenUndBatterieNutzung dto)
    {
        var tk = await GetByKomponentenIdAsync(komponentenId);
        if (tk == null)
            return false;

        // EventHistorie
        await _tuerkomponentenSchliessungenHistorieManager.AddAsync(new TuerkomponentenSchliessungenHistorie
        {
            TuerkomponenteId = tk.Id,
            Tuerkomponente = tk,

            EventErzeugt = dto.EventTime,
            EventTyp = dto.EventType,

            Anzahlschliessungen = dto.NumberOfAccessAttempts,
            Batterieanzahlschliessungen = dto.NumberOfAccessAttemptsSinceLastBatteryChange
        });
        // The history row is saved on its own, before any counter on the component is changed.
        await DbContext.SaveChangesAsync();

        // Tuerkomponente
        tk.Batterieanzahlschliessungen = 0;
        // After a battery change the battery-specific counter starts again at 0 and the remaining
        // capacity is set to full (100). The total counter takes the value the device reported.
        tk.Anzahlschliessungen = dto.NumberOfAccessAttempts;
        tk.BatterieRestkapazitaet = 100;

        // Without BatteryChangeInfo the last-change time and the battery type stay as they are;
        // only the counters above are reset.
        if (dto.BatteryChangeInfo != null)
        {
            tk.BatterieLetzterWechsel = dto.EventTime;

            // The battery table lookup works on a comm DTO mapped from the entity. The resolved
            // entry is then written back onto the tracked entity itself, so the following
            // SaveChangesAsync persists it.
            var ch = Mapper.Map<CommTuerkomponenteDTO>(tk);
            var batteryTableEntry = await _commTuerkomponentenWorker.FindBatteryTableEntryAsync((uint)dto.BatteryChangeInfo.BatteryTypeId, dto.BatteryChangeInfo.TableVersion, ch);
            _commTuerkomponentenWorker.SetBatteryTypeInTuerkomponente(batteryTableEntry, tk);
        }

        // ExecuteUpdateAsync below runs directly in the database and bypasses the change tracker,
        // so the component's own changes must be saved first.
        await DbContext.SaveChangesAsync();

        // alle nachfolgenden EventHistoryZeilen aktualisieren
        var changes = await DbContext.TuerkomponentenSchliessungenHistorie
                                     .Where(h => h.TuerkomponenteId == tk.Id)
                                     .Where(h => h.EventTyp == TuerkomponentenSchliessungenHistorieDTO.EventTypen.VnEvents)
                                     .Where(h => h.EventErzeugt > dto.EventTime)
                                     .ExecuteUpdateAsync(s => s
                                                              .SetProperty(h => h.Batterieanzahlschliessungen, h => h.Anzahlschliessungen - dto.NumberOfAccessAttempts));

        // Only rows strictly later than the event time are counted, so if this event is the newest
        // one nothing changes and the component keeps 0. Example: the event reports 500 closures
        // and a later VnEvents row has 520; that row's battery count becomes 520 - 500 = 20.
        if (changes > 0)
        {
            // Zähler der Tuerkomponente auf den neusten EventHistory-Stand setzen
            var eventHistory = await DbContext.TuerkomponentenSchliessungenHistorie
                                              .Where(h => h.TuerkomponenteId == tk.Id)
                                              .OrderBy(h => h.EventErzeugt, SortType.DESC)
                                              .FirstAsync();

            // The newest history row is taken regardless of event type, and its battery counter
            // becomes the component's current value.
            tk.Batterieanzahlschliessungen = eventHistory.Batterieanzahlschliessungen;
            await DbContext.SaveChangesAsync();
        }

        return true;
    }
    
    /// <summary>
    /// The components stored for the given BDE order, keyed by component id.
    /// </summary>
    public Task<Dictionary<int, BdeExistingTuerkomponenteInfo>> GetTuerkomponentenInfosFromBdeImportAsync(long bdeAuftragsnummer)
        => LoadActiveNormalTuerkomponentenByBauform(bdeAuftragsnummer);


    /// <summary>
    ///     liest eine Tuerkomponente am PG ein
    /// </summary>
    /// <returns></returns>
    public async Task<TuerkomponenteDTO> TuerkomponenteEinlesen(IBlueControlPrincipal principal)
    {
        // Reading needs an existing user, because the device read uses that user and the
        // principal's session id.
        var benutzer = await GetBenutzerAsync(principal);
        if (benutzer == null)
        {
            throw new UserNotExist();
        }

        // Tuerkomponente am PG lesen

        var tk = await _commTuerkomponentenWorker.ReadComponentAsync(benutzer, principal.UserSessionId);

        // Rejects a component that already exists with the same KomponentenId and LanbeNex and is
        // not defective; a defective match is allowed because it can be reactivated.
        CheckDuplicateNotDefectEntry(tk.KomponentenId, tk.LanbeNex);

        // Service components are rejected here and cannot be added through this path.
        if (tk.Servicekomponente)
        {
            throw new ServiceTuerkomponenteCannotBeAddedDirectly();
        }

        var tuerkomponenteDto = Mapper.Map<TuerkomponenteDTO>(tk);
        //Falllunterscheidung nach Bauform
        if (tuerkomponenteDto.Bauform.HasValue == false || !Enum.IsDefined(tuerkomponenteDto.Bauform.Value) || tuerkomponenteDto.Bauform == TuerkomponenteDTO.Bauformen.Undefiniert)
        {
            throw new TuerkomponenteWrongBauform();
        }

        UpdateParsedVersions(tuerkomponenteDto);

        var defekteTuerkomponente = await FindDefekteTuerkomponenteAsync(tuerkomponenteDto.KomponentenId, tuerkomponenteDto.LanbeNex);

        // Defekt tells the caller that a defective record with the same identifiers exists.
        // TuerkomponenteInitialisierenAsync reuses that record instead of adding a new one.
        tuerkomponenteDto.Defekt = defekteTuerkomponente != null;

        // Zusatzkennung padding
        if (tuerkomponenteDto != null && tuerkomponenteDto.Zusatzkennung is string code && code.Length < 7)
        {
            tuerkomponenteDto.Zusatzkennung = StringHelper.PadLeftIfNotNullOrEmpty(code, 7, '0');
        }

        return tuerkomponenteDto;
    }

    public async Task TuerkomponenteSynchronisierenAsync(long id,
                                                         bool mitParameter,
                                                         bool mitMitarbeiterdaten,
                                                         bool mitInit,
                                                         bool mitDatenLesen)
    {
        // The flags are passed on in a different order from the one in which they are received
        // (init, employee data, parameters, read data). Any change to either signature must keep
        // this mapping correct.
        await SynchronisiereAsync(id, mitInit, mitMitarbeiterdaten, mitParameter, mitDatenLesen);
    }

    public async Task TuerkomponenteDefektMarkierenAsync(long id, bool keepPermissionsForOfflineTuerkomponente, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        // Throws ObjectNotFound for an unknown id and refuses a component that is already marked
        // defective, before any transaction is opened.
        var tuerkomponenteDto = await GetByIdDtoInternalAsync(id) ?? throw new ObjectNotFound();

        //Schon defekt?
        if (tuerkomponenteDto.Defekt == true)
            throw new TuerkomponenteIsAlreadyMarkedAsDefect();

        // When no transaction is returned, commit, rollback and dispose are all skipped, and the
        // enclosing caller's transaction decides the outcome.
        var transaction = await BeginTransactionIfNeededAsync(withTransaction);
        try
        {
            // api von der Remote API des Onlineleserr mitteilen, dass die Komponente defekt ist 
            await HandleOnlineleserDefektAsync(tuerkomponenteDto, principal);

            // A copy is changed so that the loaded DTO keeps its original values; OnlineKomponente
            // and Bauform are read from it further down.
            var copy = tuerkomponenteDto.CopyDTO();
            copy.Defekt = true;
            copy.Depot = true;

            // A defective component is placed in the depot and detached from its communication
            // device, door, ZKZ and module address.
            copy.KommunikationsgeraetId = null;
            copy.TuerId = null;
            copy.ZkzId = null;
            copy.ZkzModulAdresse = null;

            // Update in der Datenbank
            if (copy.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser)
            {
                // Only Aufbuchleser components are also deactivated; other types stay active while
                // defective.
                copy.Aktiv = false;
            }

            await UpdateAsync(id, copy, withTransaction: false, principal: principal, specialFlag: false);

            // Online readers never lose their permissions here. Online components always lose
            // them. Offline components keep them only when keepPermissionsForOfflineTuerkomponente
            // is true.
            if (tuerkomponenteDto.Bauform != TuerkomponenteDTO.Bauformen.Onlineleser)
            {
                if (tuerkomponenteDto.OnlineKomponente ||
                    !keepPermissionsForOfflineTuerkomponente)
                {
                    // Berechtigungen löschen
                    var berechtManager = new BerechtigungenManager(ApiEnvironment);
                    await berechtManager.BerechtigungenEntfernenAsync(id);
                }
            }

            if (transaction != null)
                await transaction.CommitAsync();
        }
        catch (Exception e)
        {
            if (transaction != null)
                await transaction.RollbackAsync();
            // The original exception is rethrown after handling, so callers still see the failure.
            ExceptionHandler.HandleException(e);
            throw;
        }
        finally
        {
            if (transaction != null)
                await transaction.DisposeAsync();
        }
    }

    /// <summary>
    ///     Defekt wird auf false gesetzt und die Komponente in das Depot gestellt, Komponente muss vorher an das Programmiergeraet gehalten werden
    /// </summary>
    /// <param name="withTransaction"></param>
    public async Task<bool> TuerkomponenteToDepotAsync(long id, bool neutralize, IBlueControlPrincipal principal, long? mandantId, bool withTransaction = true)
    {
        // Tuerkomponente die zu aendernde Tuerkomponenten aus der DB holen
        var tuerkomponente = await GetByIdAsync(id) ?? throw new ObjectNotFound();

        //Schon defekt
        if (tuerkomponente.Defekt == true)
            throw new TuerkomponenteIsDefect();

        //Schon im Depot
        if (tuerkomponente.Depot == true && tuerkomponente.MandantId == mandantId)
        {
            // A depot component can still be moved when the target mandant differs from the one it
            // is in now; only a move to the same mandant is rejected.
            throw new TuerkomponenteIsAlreadyInDepot();
        }

        var benutzer = await GetBenutzerAsync(principal);
        if (benutzer == null)
        {
            throw new UserNotExist();
        }

        // The user is checked before the transaction starts, because the neutralisation branch
        // needs that user to program the device.
        var transaction = await BeginTransactionIfNeededAsync(withTransaction);
        try
        {
            //Parameter neutralisieren (wenn gewünscht)  
            if (neutralize)
            {
                // Aktionen auf der Tuerkomponente loggen

                // validate alle Transaktionen wurden am PG entladen

                await CheckTransaktionenImPgAsync(id);

                // Neutralising first checks the transactions stored on the programming device. It
                // then logs the action with the current UTC time and negates the permissions. The
                // device is reprogrammed only if the component is at the programming device, with
                // progress forwarded to the message broker.
                await _aktionenManager.LogAktionAsync(TuerkomponentenAktionDTO.Type.Neutralized,
                                                      tuerkomponente,
                                                      _timeProvider.GetUtcNow().UtcDateTime);

                await NegateBerechtigungenAsync(tuerkomponente);

                // neutralize Tuerkomponente
                if (await CheckTuerkomponenteAmPgAsync(tuerkomponente, benutzer, principal.UserSessionId))
                    await TuerkomponenteProgrammierenViaWhCommAsync(benutzer, principal.UserSessionId, tuerkomponente, async progress => await _messageBroker.SendProgress(progress));
            }
            // sperren nur bei Tuerkomponenten ohne Berechtigungen im Standard-Mandanten
            else
            {
                // Without neutralisation the move is refused only when all of these hold: a target
                // mandant is given and differs from the component's mandant, it is not the current
                // environment mandant, the component is not an online reader, and it still has
                // permissions. A null mandantId always passes.
                if (mandantId.HasValue &&
                    tuerkomponente.MandantId != mandantId &&
                    mandantId != ApiEnvironment.GetMandant()?.Id &&
                    tuerkomponente.Bauform != TuerkomponenteDTO.Bauformen.Onlineleser &&
                    await ApiEnvironment.ResolveService<IBerechtigungenManager>().HasTuerkomponenteBerechtigungenAsync(id))
                {
                    throw new OnlyDoorComponentsWithoutRightsCanBeMoved();
                }
            }

            // The DTO is mapped from the entity after any neutralisation, so it carries those
            // changes into the final update.
            var dto = Mapper.Map<TuerkomponenteDTO>(tuerkomponente);
            //Remote API des Onlineleserr mitteilen, evtl. muss der Leser in das Depot kommen
            await HandleOnlineleserToDepotAsync(dto, principal);

            dto.Depot = true;
            dto.MandantId = mandantId;
            dto.TuerId = null;
            dto.ZkzId = null;
            dto.ZkzModulAdresse = null;

            // Update in der Datenbank
            var result = await UpdateAndDetectChangesAsync(id, dto, false, principal, withTransaction);

            if (transaction != null)
                await transaction.CommitAsync();

            return result;
        }
        catch (Exception e)
        {
            if (transaction != null)
                await transaction.RollbackAsync();
            ExceptionHandler.HandleException(e);
            throw;
        }
        finally
        {
            if (transaction != null)
                await transaction.DisposeAsync();
        }
    }

    private async Task HandleOnlineleserDefektAsync(TuerkomponenteDTO tuerkomponenteDto, IBlueControlPrincipal principal)
    {
        // Does nothing for any Bauform other than Onlineleser; a new worker is created for each
        // call.
        if (tuerkomponenteDto.Bauform == TuerkomponenteDTO.Bauformen.Onlineleser)
        {
            //api von der Remote API des Onlineleserr mitteilen, dass die Komponente defekt ist 
            var onlineleserWorker = new OnlineleserWorker(ApiEnvironment);
            await onlineleserWorker.HandleOnlineleserDefektAsync(tuerkomponenteDto, principal);
        }
    }

    private async Task HandleOnlineleserToDepotAsync(TuerkomponenteDTO tuerkomponenteDto, IBlueControlPrincipal principal)
    {
        // Same pattern as the defect case: only online readers are reported, and other types pass
        // through without any call.
        if (tuerkomponenteDto.Bauform == TuerkomponenteDTO.Bauformen.Onlineleser)
        {
            //api von der Remote API des Onlineleserr mitteilen, dass die Komponente in das Depot kommt
            var onlineleserWorker = new OnlineleserWorker(ApiEnvironment);
            await onlineleserWorker.HandleOnlineleserToDepotAsync(tuerkomponenteDto, principal);
        }
    }

    public async Task<bool> TuerkomponenteTuerZuordnungAsync(long tuerkomponenteId, long tuerId, IBlueControlPrincipal principal)
    {
        // Tuerkomponente die zu Tuer zugeordnet werden soll
        var item = await GetByIdDtoAsync(tuerkomponenteId);
        // Both the component and the door must exist, and the component must not be defective.
        if (item == null)
        {
            throw new ObjectNotFound();
        }

        // darf nicht defekt sein
        if (item.Defekt == true)
        {
            throw new TuerkomponenteIsDefect();
        }

        // Tuer die zugeordnet werden soll
        var tuerDtoencManager = ApiEnvironment.ResolveService<ITuerenManager>();
        var tuer = await tuerDtoencManager.GetByIdDtoAsync(tuerId);
        if (tuer == null)
        {
            throw new ObjectNotFound();
        }

        // A component attached to a ZKZ may only be assigned to a door at the same Standort as
        // that ZKZ. A ZKZ id that cannot be resolved also ends with ObjectNotFound.
        if (item.ZkzId != null)
        {
            var zkzManager = ApiEnvironment.ResolveService<IZkzManager>();
            var zkz = await zkzManager.GetByIdDtoInternalAsync(item.ZkzId.Value);
            if (zkz == null)
            {
                throw new ObjectNotFound();
            }

            if (tuer.StandortId != zkz.StandortId)
            {
                throw new ZkzTuerkomponenteTuerStandortMismatch();
            }
        }

        // Assigning to a door takes the component out of the depot and clears its mandant.
        item.Depot = false;
        item.MandantId = null;
        item.TuerId = tuerId;
        // The first actor is renamed after the door only when the list holds at least two actors;
        // with zero or one actor no name is changed.
        if (item.AktorenList is { Count: > 1 })
        {
            item.AktorenList[0].Bezeichnung = tuer.Tuername;
        }

        var result = await UpdateAndDetectChangesAsync(tuerkomponenteId, item, specialFlag: false, withTransaction: false, principal: principal);

        return result;
    }

    /// <summary>
    ///     Erstellt die Tuerkomponente bzw. reaktiviert diese wieder und initialisiert sie in der BDE
    /// </summary>
    /// <param name="onProgressStep"></param>
    /// <returns></returns>
    public async Task<long> TuerkomponenteInitialisierenAsync(Tuerkomponente tuerkomponente,
                                                              IBlueControlPrincipal principal,
                                                              bool deletePermissionsOfExistingTuerkomponente,
                                                              long? copyPermissionsFromTuerkomponenteId = null,
                                                              Func<ProgressStep, Task>? onProgressStep = null)
    {
        // Requires an existing user and no duplicate non-defective component. A VDS component may
        // not use the key unlock time.
        var benutzer = await GetBenutzerAsync(principal) ?? throw new UserNotExist();
        CheckDuplicateNotDefectEntry(tuerkomponente.KomponentenId, tuerkomponente.LanbeNex);

        if (tuerkomponente?.VdsKomponente == true && tuerkomponente.UseKeyUnlockTime)
        {
            throw new TuerkomponenteVdsCertificationDoesNotAllowUseKeyUnlockTime();
        }

        var bdeDateiManager = ApiEnvironment.ResolveService<IBdeDateiManager>();

        var transaction = await DbContext.BeginTransactionIfNeededAsync();
        try
        {
            // EMA defaults are applied to the incoming entity before it is either merged into a
            // defective record or added as a new one.
            SetEmaConfigDefaultValues(tuerkomponente);

            // Berechtigungen aus entfernter Komponente löschen
            var berechtManager = new BerechtigungenManager(ApiEnvironment);

            // A defective record with the same KomponentenId and LanbeNex is reused: the new
            // values are copied onto it and its id is set again, so later updates target the
            // existing row. Its old permissions are removed only on request.
            var defekteTuerkomponente = await FindDefekteTuerkomponenteAsync(tuerkomponente.KomponentenId, tuerkomponente.LanbeNex);

            if (defekteTuerkomponente != null)
            {
                var id = defekteTuerkomponente.Id;
                defekteTuerkomponente.CopyFromEntity(tuerkomponente);
                tuerkomponente = defekteTuerkomponente;
                tuerkomponente.Id = id;

                if (deletePermissionsOfExistingTuerkomponente)
                {
                    await berechtManager.BerechtigungenEntfernenAsync(id);
                }
            }
            else
            {
                await AddAsync(tuerkomponente, principal);
            }

            var generalIdentmediumWorker = ApiEnvironment.ResolveService<IBerechtigungenGeneralIdentmediumWorker>();
            // The general locking of identification media is applied to the component as a list
            // with one entry.
            await generalIdentmediumWorker.GeneralSchliessmediumSperrungFuerNeueTuerkomponentenAsync(new List<Tuerkomponente>
            {
                tuerkomponente
            });

            if (copyPermissionsFromTuerkomponenteId != null)
            {
                // Berechtigungen von anderer Tuerkomponente kopieren
                // Tuerkomponente von der die Rechte kopiert werden sollen
                var kopiereVonTuerkomponente = await GetByIdAsync(copyPermissionsFromTuerkomponenteId.Value) ?? throw new ObjectNotFound();

                // Kopieren der Rechte           
                await TuerkomponenteRechteKopierenAsync(kopiereVonTuerkomponente, tuerkomponente, new List<uint>(), transparentSchreiben: false);
            }

            // Programming returns the component, which replaces the local reference, so the
            // updates below save the programmed state. The user passed here comes from
            // ApiEnvironment, not from the principal.
            tuerkomponente = await TuerkomponenteProgrammierenViaWhCommAsync(ApiEnvironment.GetUser(), principal.UserSessionId, tuerkomponente, onProgressStep);

            // Aktionen loggen
            if (defekteTuerkomponente != null)
            {
                // Reactivation clears Defekt only after programming has succeeded and records a
                // ReactivateTuerkomponente history event. A newly added component instead gets its
                // BDE protocol updated through SetProtokollVerworfen.
                tuerkomponente.Defekt = false;
                await UpdateAsync(tuerkomponente.Id, tuerkomponente, withTransaction: false, principal: principal, specialFlag: false);
                await AddSchliessungenHistorieAsync(TuerkomponentenSchliessungenHistorieDTO.EventTypen.ReactivateTuerkomponente, tuerkomponente, _timeProvider.GetUtcNow().UtcDateTime, principal);
            }
            else
            {
                await UpdateAsync(tuerkomponente.Id, tuerkomponente, withTransaction: false, principal: principal, specialFlag: false);
                // bde daten verwerfen
                await bdeDateiManager.SetProtokollVerworfen(tuerkomponente.KomponentenId, false);
            }

            if (transaction != null)
                await transaction.CommitAsync();
        }
        catch (Exception e)
        {
            if (transaction != null)
                await transaction.RollbackAsync();
            ExceptionHandler.HandleException(e);
            throw;
        }
        finally
        {
            if (transaction != null)
                await transaction.DisposeAsync();
        }

        // For a reactivated component this is the id of the existing defective record, not a new
        // one.
        return tuerkomponente.Id;
    }

    public async Task TuerkomponenteBerechtigungenProgrammieren(Tuerkomponente tuerkomponente)
    {
        // Uses the user and session of the current environment rather than a principal passed by
        // the caller.
        var benutzer = ApiEnvironment.GetUser();
        var sessionId = ApiEnvironment.GetUserSessionId();

        // Tuerkomponente programmieren
        await TuerkomponenteBerechtigungenTransparentProgrammierenAsync(benutzer, sessionId, tuerkomponente);
    }

    public async Task TuerkomponenteParameterProgrammieren(Tuerkomponente tuerkomponente)
    {
        // Only CommProgAdaptError is translated into TuerkomponenteParameterNotProgrammed; any
        // other exception passes through unchanged.
        try
        {
            await TuerkomponenteParameterTransparentProgrammierenAsync(ApiEnvironment.GetUser(), ApiEnvironment.GetUserSessionId(), tuerkomponente);
        }
        catch (CommProgAdaptError)
        {
            throw new TuerkomponenteParameterNotProgrammed();
        }
    }
}
