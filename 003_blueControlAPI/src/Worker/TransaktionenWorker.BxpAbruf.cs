/*
 * Handles transactions exchanged with a user's programming device (Bxp). It builds open
 * download-permission transactions and bundles open transactions per actuator into command
 * packages for the device, enforcing caps on their number and size. It also fetches data from the
 * device: streaming callbacks store returned transactions, door, component and frontend events,
 * and update-transaction responses. After the stream ends, it processes the collected transactions
 * and returns any still marked as in the device to open, or closes them when their door component
 * is defective. Results are written through the shared `_dbContext`, and a status-change signal
 * goes out after saving.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Bxp;
using Microsoft.EntityFrameworkCore;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker {
    public partial class TransaktionenWorker {
        /// <summary>
        /// Applies device results to ZKZ transactions. Permission downloads are handled with only
        /// local permissions changed; every other type goes to the parameter handler. All collected
        /// changes are saved at the end.
        /// </summary>
        private async Task<TransaktionVerarbeitungResponse> VerarbeiteZkzTransaktionenAsync(IReadOnlyList<Transaktion> listTransaktionen)
        {
            TransaktionVerarbeitungResponse response = new TransaktionVerarbeitungResponse
            {
                TransaktionFehler = 0,
                TransaktionFehlerText = null,
                AnzahlAbgeschlossen = 0
            };
            // An empty list returns zero counts without touching the database and without sending
            // a signal.
            if(listTransaktionen.Count == 0)
                return response;
            List<Berechtigung> berechtUpdateList = new List<Berechtigung>();
            // Filled by the permission handler. It is used only after saving to refresh the lock
            // state of these locking-media ids.
            HashSet<long> smIdsmitSperrTransaktionenList = new HashSet<long>();
            // Sorting by Id makes the reported error deterministic. With codes 0, 5, 7 in Id
            // order, the check below records 5, because it keeps taking codes until one is
            // nonzero.
            listTransaktionen = listTransaktionen.OrderBy(t => t.Id).ToList();
            foreach (Transaktion transEntry in listTransaktionen)
            {
                if(response.TransaktionFehler == 0)
                {
                    response.TransaktionFehler = transEntry.Fehlercode;
                    response.TransaktionFehlerText = transEntry.Fehlertext;
                }

                // Each handler receives the current response and returns the updated one, so
                // counts accumulate across the loop.
                response = transEntry.Transaktionstyp switch {
                    TransaktionsTyp.DownBerechtigung => await TransaktionVerarbeitungRespBerechtigungAsync(transEntry, smIdsmitSperrTransaktionenList, berechtUpdateList, response, TransaktionsTransport.Programmiergeraet, changeOnlyLocalPermissions: true),
                    _ => TransaktionVerarbeitungRespParameter(transEntry, response),
                };
            }

            if(berechtUpdateList.Count > 0)
            {
                // A permission touched by several transactions is updated once, and the first
                // occurrence wins.
                berechtUpdateList = berechtUpdateList.DistinctBy(it => it.Id).ToList();
                await _berechtManager.UpdateRangeAsync(berechtUpdateList, true, _apiEnvironment.GetUserPrincipal());
            }
            // Permissions are updated first, then the transactions are saved, and only then are
            // lock states recomputed, so the recomputation sees the stored results.
            _dbContext.Transaktionen.UpdateRange(listTransaktionen);
            await _dbContext.SaveChangesAsync(_apiEnvironment.GetUser());
            await SperrstatusAktualisierenAsync(smIdsmitSperrTransaktionenList);

            // The signal goes out only when at least one transaction was completed.
            if (response.AnzahlAbgeschlossen != 0) {
                await _apiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();// signal change
            }

            return response;
        }
        /// <summary>
        /// An empty id collection returns an empty list without querying.
        /// </summary>
        private async Task<List<Tuerkomponente>> ReadTuerkomponentenByIdFilterAsync(IReadOnlyCollection<long> tuerkomponentenIds, IReadOnlyCollection<TuerkomponenteDTO.Bauformen> bauformen = null, IReadOnlyCollection<TuerkomponenteDTO.Bauformen> excludedBauformen = null) {
            return tuerkomponentenIds.Count > 0 ? await ReadTuerkomponentenByIdFilterAsync(IdFilter.FromList(tuerkomponentenIds), bauformen, excludedBauformen) : [];
        }
        /// <summary>
        /// `IdFilter.None` yields an empty list. With filter type `All`, defective components are
        /// dropped. The include filter needs a non-null `Bauform` in the list, while the exclude
        /// filter keeps components whose `Bauform` is null. For example, with exclusion of {A},
        /// components with B or null remain.
        /// </summary>
        private async Task<List<Tuerkomponente>> ReadTuerkomponentenByIdFilterAsync(IdFilter tuerkomponentenIdFilter, IReadOnlyCollection<TuerkomponenteDTO.Bauformen> bauformen = null, IReadOnlyCollection<TuerkomponenteDTO.Bauformen> excludedBauformen = null)
            => tuerkomponentenIdFilter == IdFilter.None ? [] : await _dbContext.Tuerkomponenten.IfWhere(tuerkomponentenIdFilter.FilterType == IdFilter.Type.All, () => it => it.Defekt == false).ApplyIdFilter(it => it.Id, tuerkomponentenIdFilter).IfNotEmptyThenWhere(bauformen, ids => it => it.Bauform != null && ids.Contains(it.Bauform.Value)).IfNotEmptyThenWhere(excludedBauformen, ids => it => it.Bauform == null || ids.Contains(it.Bauform.Value) == false).ToListAsync();

        private async Task<List<Zkz>> ReadZkzsByIdFilterAsync(IReadOnlyCollection<long> zkzIds, bool onlyActive = false) {
            if(zkzIds.Count <= 0)
                return [];
            return await ReadZkzsByIdFilterAsync(IdFilter.FromList(zkzIds), onlyActive);
        }

        /// <summary>
        /// Same pattern as the component query. `IdFilter.None` gives an empty list, and
        /// `onlyActive` adds the `Aktiv` condition.
        /// </summary>
        private async Task<List<Zkz>> ReadZkzsByIdFilterAsync(IdFilter zkzIdFilter, bool onlyActive = false)
            => zkzIdFilter == IdFilter.None ? [] : await _dbContext.Zkz.ApplyIdFilter(it => it.Id, zkzIdFilter).IfWhere(onlyActive, () => zkz => zkz.Aktiv == true).ToListAsync();

        /// <summary>
        /// Builds an open permission-download transaction. An older open or failed transaction for
        /// the same actor, ZKZ and permission is removed from the context, but that removal is not
        /// saved here. The new transaction is only returned, not added to the context, and the
        /// signal is sent before anything is stored.
        /// </summary>
        public async Task<Transaktion> ErzeugeDownBerechtigungTransaktionAsync<TTransaktionArt>(Einzelschliessung berechtigung, long? aktorId, long? zkzId, TTransaktionArt transaktionsArt, long aId = 0, int gruppe = 0, bool preCacheAenderungenErhoehen = true) where TTransaktionArt : struct, Enum, IConvertible {
            ArgumentNullException.ThrowIfNull(berechtigung);

            // The actuator falls back to the permission's own actuator only when no ZKZ target is
            // given. With a ZKZ the passed actuator, possibly null, stays.
            if(zkzId is null) {
                aktorId ??= berechtigung.AktorId;
            }
            // An `aId` of 0 means the caller gave none, so the permission's change number is used,
            // or 0 if it has none.
            if(aId == 0) {
                aId = berechtigung.Aenderungsnummer ?? 0;
            }
            string data = berechtigung.SchliessmediumId.ToString();
            long identmediumId = berechtigung.SchliessmediumId;
            // Keeps the permission's change number in step with the transaction. For example,
            // stored 3 with `aId` 5 sets and persists 5; equal values skip the update.
            if(berechtigung.Aenderungsnummer != aId) {
                berechtigung.Aenderungsnummer = aId;
                await _berechtManager.UpdateAsync(berechtigung.Id, berechtigung, true, _apiEnvironment.GetUserPrincipal());
            }

            Transaktion transaktion = await _dbContext.Transaktionen.FirstOrDefaultAsync(p => p.AktorId == aktorId && p.ZkzId == zkzId && p.BerechtigungId == berechtigung.Id && (p.Transaktionsstatus == TransaktionsStatus.Offen || p.Transaktionsstatus == TransaktionsStatus.Abgeschlossenfehlerhaft));
            if(transaktion is not null) {
                _dbContext.Transaktionen.Remove(transaktion);
            }

            // The generic enum is reduced to its integer through `IConvertible`, since the entity
            // stores the raw value.
            int transaktionsArtRawValue = transaktionsArt.ToInt32(null);
            Transaktion newTransaktion = ErzeugeOffeneTransaktion(TransaktionsTyp.DownBerechtigung, aId, data, gruppe, berechtRef: berechtigung.Id, identmediumId: identmediumId, aktorId: aktorId, zkzId: zkzId, artTransRawValue: transaktionsArtRawValue);

            if(preCacheAenderungenErhoehen)
            {
                await _apiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();// signal change
            }
            return newTransaktion;
        }

        /// <summary>
        /// Online components get no transactions. For the others, one complete-download transaction
        /// is created per actuator, null results are skipped, and all are stored in a single
        /// `AddRangeAsync` call that honours `withTransaction`.
        /// </summary>
        public async Task<List<Transaktion>> ErzeugeDownBerechtigungKomplettTransaktionenAsync(Tuerkomponente tuerkomponente, List<AktorDTO> aktoren, bool withTransaction = true) {
            if(tuerkomponente.OnlineKomponente == true) {
                return [];
            }

            List<Transaktion> transaktionen = new List<Transaktion>();
            foreach(AktorDTO aktor in aktoren) {
                Transaktion transaktion = await ErzeugeTransaktionAsync(aktor.Id, tuerkomponente, tuerkomponente.ZkzId, TransaktionsTyp.DownBerechtigungKomplett, TransaktionsArt.Default, preCacheAenderungenErhoehen: true);
                if(transaktion is not null) {
                    transaktionen.Add(transaktion);
                }
            }

            if(transaktionen.Count > 0) {
                await _transaktionManager.AddRangeAsync(transaktionen, _apiEnvironment.GetUserPrincipal(), withTransaction);
            }

            return transaktionen;
        }

        /// <summary>
        /// Creator and approver are both the current user, with one shared UTC timestamp. The
        /// status starts as `Offen`, and the object is not attached to the context.
        /// </summary>
        private Transaktion ErzeugeOffeneTransaktion(TransaktionsTyp typTrans, long aId, string data, int gruppe, long? berechtRef, long? identmediumId, long? aktorId, long? zkzId, int artTransRawValue = 0) {
            long REF_USER_ID = _apiEnvironment.GetUserId();
            DateTime timestamp = _timeProvider.GetUtcNow().UtcDateTime;
            Transaktion transaktion = new Transaktion {
                ErstelltBenutzerId = REF_USER_ID,
                Zeitpunkterzeugt = timestamp,
                BenutzergenehmigtId = REF_USER_ID,
                Zeitpunktgenehmigt = timestamp,
                Transaktionstyp = typTrans,
                BerechtigungId = berechtRef,
                SchliessmediumId = identmediumId,
                AktorId = aktorId,
                ZkzId = zkzId,
                TransaktionsArt = artTransRawValue,
                Transaktionsgruppe = gruppe,
                Aid = aId,
                Daten = data,
                Transaktionsstatus = TransaktionsStatus.Offen
            };

            return transaktion;
        }

        /// <summary>
        /// Groups device commands by actuator id. The `SortedList` returns components ordered by
        /// actuator id, and later transactions for the same actuator append to its existing command
        /// list.
        /// </summary>
        private async Task<IReadOnlyList<PgKomponente>> TransaktionenToSendListAsync(List<Transaktion> listTransaktionen) {
            SortedList<long, PgKomponente> lstComponents = new SortedList<long, PgKomponente>();
            ITuerkomponentenManager tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();

            TransaktionenDatenWorker transDatenWorker = new TransaktionenDatenWorker(_mapper);
            foreach(Transaktion trans in listTransaktionen) {
                // exclude same transaktions in transport
                if(CheckIfSameTransaktionInTransport(trans) == false) {
                    (bool ok, List<PgCommand> cmdList) = await transDatenWorker.ErzeugeCommandDatenAsync(_apiEnvironment, trans, tuerkomponentenManager, 1800);
                    // Transactions whose command generation fails are skipped. Those whose
                    // actuator has no door component lose their commands.
                    if(ok == true) {
                        long aktorId = (long)trans.AktorId;
                        if(lstComponents.TryGetValue(aktorId, out PgKomponente pgComponent)) {
                            pgComponent.CommandList.AddRange(cmdList);
                        } else {
                            TuerkomponenteDTO tuerkomponenteDTO = tuerkomponentenManager.GetByAktorId(aktorId);
                            if(tuerkomponenteDTO is not null) {
                                // The component's values are cast to `uint` for the device
                                // package.
                                pgComponent = new PgKomponente(aktorId, (uint)tuerkomponenteDTO.LanbeNex, (uint)tuerkomponenteDTO.KomponentenId, TransaktionenDatenWorker.GetTuerKompBezeichnung(_dbContext, tuerkomponenteDTO), cmdList);
                                lstComponents.Add(aktorId, pgComponent);
                            }
                        }
                    }
                }
            }
            // Caps apply after grouping: at most 2000 components and 20000 commands in total. Each
            // exception carries the offending count as text.
            if(lstComponents.Count > 2000L) {
                throw new TransaktionMaxNumberOfComponentsReached(lstComponents.Count.ToString());
            }
            int cmdCount = lstComponents.Values.Select(comp => comp.CommandList.Count).Sum();
            if(cmdCount > 20000L) {
                throw new TransaktionMaxNumberOfCommandsReached(cmdCount.ToString());
            }

            return lstComponents.Values.AsReadOnlyList();
        }
        private async Task SendProgressViaSignalRAsync(ProgressStep progressStep) {
            await _messageBroker.SendProgress(progressStep);
        }
        /// <summary>
        /// The current user must have a Bxp, or `NoProgrammiergeraetAssigned` is thrown before any
        /// fetch. `readEventCount` sums stored door, component and frontend events plus stored
        /// update responses. Door-event completion notices add nothing to it.
        /// </summary>
        public async Task<(TransaktionVerarbeitungResponse transDetail, int readEventCount)> FetchAndProcessTransactionsFromBxpAsync(bool skipProgTransaktionen, bool skipUpdateTransaktionen) {
            List<Transaktion> listTransaktionen = [];
            List<Tuerkomponente> listTuerKomponenten = [];
            EventWorker commEventWorker = new EventWorker(_apiEnvironment);
            int readEventCount = 0;
            Benutzer user = _apiEnvironment.GetUser();
            ProgrammiergeraetDTO userBxp = await _programmiergeraeteManager.GetBxpForUserAsync(user) ?? throw new NoProgrammiergeraetAssigned();
            // The callbacks only collect into the local lists and the counter. Processing waits
            // until `FetchTransactionData` has finished, so the returned transactions and
            // components are handled in one batch.
            await _commTransWorker.FetchTransactionData(user, _apiEnvironment.GetUserSessionId(), skipProgTransaktionen, skipUpdateTransaktionen, async cmdAndCompTrans => {
                (List<Transaktion> trans, List<Tuerkomponente> tuerkomp) = await StoreCmdAndCompTransaktionenAsync(cmdAndCompTrans);
                listTransaktionen.AddRange(trans);
                listTuerKomponenten.AddRange(tuerkomp);
            }, async doorEvents => {
                readEventCount += await commEventWorker.StoreDoorEventsAsync(doorEvents.Event, doorEvents.Lanbenex);
            }, async doorEvents => {
                await commEventWorker.ReadAllDoorEventsCompletedAsync(doorEvents.Event, doorEvents.Lanbenex);
            },
            async componentenEvents => {// stream part
                readEventCount += await commEventWorker.StoreComponentEventsAsync(componentenEvents.Time.ToDateTimeUtc(), componentenEvents.ComponentId, componentenEvents.ComponentEvent);
            }, async frontendEvents => {// stream part
                readEventCount += await commEventWorker.StoreFrontendEventsAsync(frontendEvents);
            }, async comUpdTrans => {
                // Update responses are stored against this user's device number.
                readEventCount += await StoreCmdUpdateTransactionResponsesAsync(userBxp.LanbeNex, comUpdTrans);
            }, SendProgressViaSignalRAsync);// stream part

            // Runs before the leftover check below, so transactions completed in this fetch are no
            // longer `ImPg`.
            TransaktionVerarbeitungResponse verarbeitungResp = await VerarbeiteTransaktionenAsync(listTransaktionen, listTuerKomponenten, TransaktionsTransport.Programmiergeraet, true);

            // Transactions still `ImPg` for this device after processing were not answered by it.
            List<Transaktion> transToCheck = _dbContext.Transaktionen
                .Include(t => t.Aktor)
                .ThenInclude(a => a.Tuerkomponente)
                .Where(transaction => transaction.Transaktionsstatus == TransaktionsStatus.ImPg && transaction.Transport == TransaktionsTransport.Programmiergeraet && transaction.TransportiertId == userBxp.LanbeNex)
                .ToList();
            if(transToCheck.Count > 0) {
                foreach(Transaktion transaction in transToCheck) {
                    // A missing actuator or component counts as not defective and leads to
                    // reopening. Transactions for defective components are closed instead of
                    // reopened.
                    if(transaction?.Aktor?.Tuerkomponente?.Defekt == true) {
                        transaction.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
                        continue;
                    }
                    transaction.Transaktionsstatus = TransaktionsStatus.Offen;
                    // Reopened ids are reported to the caller through the response.
                    verarbeitungResp.OffenTransaktionIds.Add(transaction.Id);
                }
                // Saved and signalled only when at least one leftover transaction was found.
                _dbContext.Transaktionen.UpdateRange(transToCheck);
                await _dbContext.SaveChangesAsync(_apiEnvironment.GetUser());
                await _apiEnvironment.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();// signal change
            }
            return (verarbeitungResp, readEventCount);
        }
    }
}
