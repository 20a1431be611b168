/*
 * Builds and queues device transactions for door components and control units (zkz): switching
 * days, booking calendars, battery settings, delivery-state resets, info reads, init and backup
 * commands, and complete medium downloads. Component methods read the components by id, limited to
 * certain forms, and look up each component's actor, skipping any component without one. They then
 * call ErzeugeTransaktionAsync and collect the non-null results, and save them as one batch
 * through _transaktionManager.AddRangeAsync under the current user principal. The zkz Build
 * methods only return their lists and leave saving to the caller, except where
 * ErzeugeSwUmschalttageTransaktionenAsync saves them together with its component transactions.
 */
using System;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static blueControlAPI.Helper.Extensions.EnumExtensions;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        public async Task<bool> ErzeugeSwUmschalttageTransaktionenAsync(IdFilter tuerkomponentenIdFilter, IdFilter zkzIdFilter, bool withTransaction = false)
        {
            var transaktionen = new List<Transaktion>();

            // Only components of the Onlineleser form are read here, so other forms in the filter
            // get no switching-day transaction.
            var tuerkomponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIdFilter, null, new[]
            {
                TuerkomponenteDTO.Bauformen.Onlineleser
            });

            foreach(var tuerkomponente in tuerkomponenten)
            {

                var tuerkomponenteAktor = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id);
                // A missing actor and an actor with id 0 both come out as 0, and both skip the
                // component, because each transaction is addressed to an actor.
                var tuerkomponenteAktorId = tuerkomponenteAktor?.Id ?? 0;
                if (tuerkomponenteAktorId == 0)
                    continue;

                var transaktionTuerkomponente = await ErzeugeTransaktionAsync(
                    tuerkomponenteAktorId,
                    tuerkomponente,
                    null,
                    TransaktionsTyp.DownUmschalttag,
                    TransaktionsTyp.Default);

                // The && short-circuits, so the status update runs only for a real transaction,
                // and a transaction is kept only when UpdateStatusIfOnlineKomponente returns true.
                if(transaktionTuerkomponente is not null && UpdateStatusIfOnlineKomponente(tuerkomponente, transaktionTuerkomponente))
                {
                    transaktionen.Add(transaktionTuerkomponente);
                }
            }

            // The zkz transactions come from the IdFilter overload directly, so the
            // empty-collection shortcut of the public overload does not apply here. They do not go
            // through the online-status check.
            var zkzTransaktionen = await BuildSwUmschalttageTransactionsForZkzsAsync(zkzIdFilter);
            foreach(var transaktion in zkzTransaktionen)
            {
                // Each zkz transaction is released with TransaktionFreigeben before it joins the
                // batch.
                TransaktionFreigeben(transaktion);
                transaktionen.Add(transaktion);
            }

            // If neither components nor control units gave a transaction, nothing is saved and
            // false is returned.
            if (transaktionen.Count == 0)
                return false;

            // Component and zkz transactions are saved in one call. withTransaction is passed
            // through to the manager unchanged.
            await _transaktionManager.AddRangeAsync(transaktionen, this._apiEnvironment.GetUserPrincipal(), withTransaction);
            return true;
        }

        public async Task<List<Transaktion>> BuildSwUmschalttageTransactionsForZkzsAsync(IReadOnlyCollection<long> zkzIds)
        {
            // An empty id collection returns a new empty list without reading any control units.
            if (zkzIds.Count <= 0)
                return [];

            return await this.BuildSwUmschalttageTransactionsForZkzsAsync(IdFilter.FromList(zkzIds));
        }

        private async Task<List<Transaktion>> BuildSwUmschalttageTransactionsForZkzsAsync(IdFilter zkzIdFilter)
        {
            // onlyActive: false is passed through to the control-unit read.
            var zkzs = await ReadZkzsByIdFilterAsync(zkzIdFilter, false);
            // The capacity matches the number of control units read, which is the most
            // transactions this loop can add.
            var transactions = new List<Transaktion>(zkzs.Count);

            foreach (var zkz in zkzs)
            {
                // Control-unit transactions carry actor id 0 and no component. They are addressed
                // only by the zkz id.
                var zkzTransaktion = await ErzeugeTransaktionAsync(0, tuerkomponente: null, zkz.Id, TransaktionsTyp.DownUmschalttag, TransaktionsTyp.Default);
                // ErzeugeTransaktionAsync may return null, as the null checks elsewhere in this
                // class show, so results are added through AddIfNotNull.
                transactions.AddIfNotNull(zkzTransaktion);
            }

            return transactions;
        }

        public async Task<int> ErzeugeAufbuchkalenderTransaktionenAsync(bool onlyIfNeeded = false)
        {
            // The manager is resolved from the API environment on each call rather than held in a
            // field.
            var onlineTuerkomponenten = this._apiEnvironment.ResolveService<IOnlineTuerkomponentenManager>();
            var aufbuchleser = onlineTuerkomponenten.GetAktiveAufbuchleser().ToList();
            // The ids go into a hash set, so a reader listed twice is counted once, and the
            // pruning step can remove ids in place.
            var tuerkomponentenIdSet = aufbuchleser.Select(x => x.Id).ToHashSet();

            // With onlyIfNeeded, readers already synced this year are removed from the set before
            // any transaction is built.
            if (onlyIfNeeded)
                this.RemoveRecentlySyncedTuerkomponenten(aufbuchleser, tuerkomponentenIdSet);

            // When no reader is left after pruning, 0 is returned and the overload below is never
            // called.
            if (tuerkomponentenIdSet.Count <= 0)
                return 0;

            // Returns the number of booking-calendar transactions that the collection overload
            // saved.
            return await this.ErzeugeAufbuchkalenderTransaktionenAsync(tuerkomponentenIdSet);
        }

        /// <summary>
        /// Takes out of tuerkomponentenIds every reader whose actor has a booking-calendar
        /// transaction this year in state OnlineInUebertragung, OnlineUebertragungAbgeschlossen or Abgeschlossen. Transactions in any
        /// other state keep the reader in the set.
        /// </summary>
        private void RemoveRecentlySyncedTuerkomponenten(List<TuerkomponenteDTO> aufbuchleser, HashSet<long> tuerkomponentenIds)
        {
            // Maps each actor back to its reader so that a transaction row, which only knows its
            // actor, can be matched to a reader id in the set.
            var aktorIdToTuerkomponenteId = new Dictionary<long, long>();
            var aktorIds = new List<long>();

            foreach(var tuerkomponente in aufbuchleser)
            {
                foreach (var aktor in tuerkomponente.AktorenList)
                {
                    // Dictionary.Add throws ArgumentException if the same actor id shows up twice,
                    // whether under one reader or under two.
                    aktorIdToTuerkomponenteId.Add(aktor.Id, tuerkomponente.Id);
                    aktorIds.Add(aktor.Id);
                }
            }

            // Readers without actors cannot have actor transactions, so the set stays as it is.
            if (aktorIds.Count < 1)
                return;

            // Midnight UTC on January 1 of the current year, taken from the injected time
            // provider. Transactions created before that do not count as synced.
            var syncStartOfYear = new DateOnly(_timeProvider.GetUtcNow().Year, 1, 1).ToDateTime(TimeOnly.MinValue, DateTimeKind.Utc);
            // One query covers all actors. It is filtered to booking-calendar downloads created
            // since the start of the year.
            var dtos = this._transaktionManager.GetItemsByAktorAndType(aktorIds, TransaktionsTyp.DownAufbuchkalender, minErstelltDatum: syncStartOfYear);
            foreach(var dto in dtos)
            {
                // The ! and .Value throw if a row has no actor id, and the indexer throws if the
                // actor id is not one of the ids queried.
                var tuerkomponenteId = aktorIdToTuerkomponenteId[dto.AktorId!.Value];
                switch (dto.Transaktionsstatus)
                {
                    case TransaktionsStatus.OnlineInUebertragung:
                    case TransaktionsStatus.OnlineUebertragungAbgeschlossen:
                    case TransaktionsStatus.Abgeschlossen:
                        // Several transactions can point to the same reader, so Contains guards
                        // against removing it twice.
                        if (tuerkomponentenIds.Contains(tuerkomponenteId))
                        { 
                            tuerkomponentenIds.Remove(tuerkomponenteId);
                            // Stops scanning once every reader has been removed, since there is
                            // nothing left to prune.
                            if (tuerkomponentenIds.Count < 1) 
                                return; 
                        }
                        // Statuses not listed fall out of the switch, and the loop goes on with
                        // the reader still in the set.
                        continue;
                }
            }
        }


        public async Task<int> ErzeugeAufbuchkalenderTransaktionenAsync(IReadOnlyCollection<long> tuerkomponentenIds, bool withTransaction = false)
        {
            var listTransaktionen = new List<Transaktion>();
            // Only Aufbuchleser components are read, so ids of other forms are ignored.
            var tuerkomponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIds, new[]
            {
                TuerkomponenteDTO.Bauformen.Aufbuchleser,
            });

            foreach (var tuerkomponente in tuerkomponenten)
            {
                var tuerkomponenteAktor = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id);
                var tuerkomponenteAktorId = tuerkomponenteAktor?.Id ?? 0;

                if (tuerkomponenteAktorId == 0)
                    continue;
                // Builds a booking-calendar download for the actor. It passes the default type,
                // zero numbers, empty data and false for the trailing arguments.
                var transaktionTuerkomponente = await ErzeugeTransaktionAsync(
                    tuerkomponenteAktorId,
                    tuerkomponente,
                    null,
                    TransaktionsTyp.DownAufbuchkalender,
                    TransaktionsArt.Default,
                    0,
                    "",
                    0,
                    false);

                // As with switching days, the transaction is kept only if
                // UpdateStatusIfOnlineKomponente accepts it.
                if (transaktionTuerkomponente is not null && UpdateStatusIfOnlineKomponente(tuerkomponente, transaktionTuerkomponente))
                {
                    listTransaktionen.Add(transaktionTuerkomponente);
                }
            }
            // Returns 0 without saving when no transaction was built, so the result is always the
            // number of rows saved.
            if (listTransaktionen.Count == 0)
                return 0;

            await _transaktionManager.AddRangeAsync(listTransaktionen, this._apiEnvironment.GetUserPrincipal(), withTransaction);
            return listTransaktionen.Count;
        }

        public async Task<bool> ErzeugeBatterieParameterTransaktionenAsync(IReadOnlyCollection<long> tuerkomponentenIds, bool withTransaction = false)
        {
            // Components are read with no form restriction, so any component can get a battery
            // command.
            var tuerkomponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIds);
            // Returns before allocating when none of the ids matched a component.
            if (tuerkomponenten.Count < 1)
                return false;

            var listTransaktionen = new List<Transaktion>(tuerkomponenten.Count);
            foreach (var tuerkomponente in tuerkomponenten)
            {
                // Only components with a pending new battery type get a command. The rest are
                // skipped before the actor lookup.
                if (!tuerkomponente.NeueBatterietypId.HasValue)
                    continue;

                var tuerkomponenteAktor = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id);
                var tuerkomponenteAktorId = tuerkomponenteAktor?.Id ?? 0;
                if (tuerkomponenteAktorId == 0)
                    continue;

                // The battery-config transaction is given the current and the new battery type,
                // the actor and the change number. A missing Aenderungsnummer is sent as 0.
                var transaktionTuerkomponente = await CreateDownKomponenteTransactionAsync(
                    tuerkomponente,
                    DownKomponenteTransaktionsArt.BatteryConfig,
                    tuerkomponente.BatterietypId,
                    tuerkomponente.NeueBatterietypId,
                    tuerkomponenteAktorId,
                    tuerkomponente.Aenderungsnummer ?? 0);

                // No online-status step is applied here, so every non-null battery transaction is
                // saved.
                if (transaktionTuerkomponente is not null)
                {
                    listTransaktionen.Add(transaktionTuerkomponente);
                }
            }

            if (listTransaktionen.Count == 0)
                return false;

            await _transaktionManager.AddRangeAsync(listTransaktionen, this._apiEnvironment.GetUserPrincipal(), withTransaction);
            return true;
        }

        public async Task<bool> ErzeugeResetCinDeStTransaktionenAsync(IReadOnlyCollection<long> tuerkomponentenIds, bool withTransaction = false)
        {
            var listTransaktionen = new List<Transaktion>();

            // Both reader forms are read for the reset to delivery state.
            var tuerkomponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIds, null, new[]
            {
                TuerkomponenteDTO.Bauformen.Aufbuchleser,
                TuerkomponenteDTO.Bauformen.Onlineleser,
            });

            foreach (var tuerkomponente in tuerkomponenten)
            {
                var tuerkomponenteAktor = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id);
                var tuerkomponenteAktorId = tuerkomponenteAktor?.Id ?? 0;
                if (tuerkomponenteAktorId == 0)
                    continue;
                // A DownKomponente transaction of kind KomponenteInDeliveryState is built for the
                // actor, and no online-status update follows.
                var transaktionTuerkomponente = await ErzeugeTransaktionAsync(
                    tuerkomponenteAktorId,
                    tuerkomponente,
                    null,
                    TransaktionsTyp.DownKomponente,
                    DownKomponenteTransaktionsArt.KomponenteInDeliveryState,
                    0,
                    "",
                    0,
                    false);

                if (transaktionTuerkomponente is not null)
                {
                    listTransaktionen.Add(transaktionTuerkomponente);
                }
            }

            if (listTransaktionen.Count == 0)
                return false;

            await _transaktionManager.AddRangeAsync(listTransaktionen, this._apiEnvironment.GetUserPrincipal(), withTransaction);
            return true;
        }

        public async Task<bool> ErzeugeReadComponentInfoTransaktionAsync(IReadOnlyCollection<long> tuerkomponentenIds, bool withTransaction = false)
        {
            // Both reader forms are read, but the loop below narrows the Onlineleser ones further.
            var tuerkomponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIds, new[]
            {
                TuerkomponenteDTO.Bauformen.Aufbuchleser,
                TuerkomponenteDTO.Bauformen.Onlineleser,
            });

            var listTransaktion = new List<Transaktion>();
            foreach (var tuerkomponente in tuerkomponenten)
            {
                // An Aufbuchleser is always accepted. Any other component has to be an Onlineleser
                // with both a ZkzId and a ZkzModulAdresse.
                if(tuerkomponente.Bauform != TuerkomponenteDTO.Bauformen.Aufbuchleser)
                {
                    if (tuerkomponente?.Bauform is not TuerkomponenteDTO.Bauformen.Onlineleser ||
                        !tuerkomponente.ZkzId.HasValue ||
                        !tuerkomponente.ZkzModulAdresse.HasValue)
                        continue;
                }

                var tuerkomponenteAktor = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id);
                // Skips components whose actor cannot be found, checked here by null rather than
                // by id 0.
                if (tuerkomponenteAktor is null)
                    continue;
                // The component's ZkzId is passed along, and for an Aufbuchleser it may be null.
                var transaktionTuerkomponente = await ErzeugeTransaktionAsync(
                    tuerkomponenteAktor.Id,
                    tuerkomponente,
                    tuerkomponente.ZkzId,
                    TransaktionsTyp.ReadKomponenteVn,
                    TransaktionsArt.Default);

                if (transaktionTuerkomponente is not null)
                {
                    // The status update's result is discarded, so the transaction is kept whether
                    // or not it returns true.
                    _ = UpdateStatusIfOnlineKomponente(tuerkomponente, transaktionTuerkomponente);
                    listTransaktion.Add(transaktionTuerkomponente);
                }
            }

            // Unlike the other batch methods, AddRangeAsync is called even with an empty list, and
            // the return value only reports whether anything was queued.
            await _transaktionManager.AddRangeAsync(listTransaktion, this._apiEnvironment.GetUserPrincipal(), withTransaction);
            return listTransaktion.Count != 0;
        }

        public async Task<List<Transaktion>> BuildBackupZkzConfigTransactionsAsync(IReadOnlyCollection<long> zkzIds)
        {
            // Control units are read with the same false flag as the switching-day read. The
            // returned backup transactions are not saved here.
            var zkzs = await ReadZkzsByIdFilterAsync(zkzIds, false);
            var transactions = new List<Transaktion>(zkzs.Count);

            foreach(var zkz in zkzs)
            {
                var zkzTransaktion = await ErzeugeTransaktionAsync(0, tuerkomponente: null, zkz.Id, TransaktionsTyp.ZkzBackupConfig, TransaktionsArt.Default);
                transactions.AddIfNotNull(zkzTransaktion);
            }

            return transactions;
        }

        public async Task<List<Transaktion>> BuildReadZkzInfoTransactionsAsync(IReadOnlyCollection<long> zkzIds)
        {
            // One ZkzReadInfo transaction is built per control unit read. Saving them is left to
            // the caller.
            var zkzs = await ReadZkzsByIdFilterAsync(zkzIds, false);
            var transactions = new List<Transaktion>(zkzs.Count);

            foreach (var zkz in zkzs)
            {
                var zkzTransaktion = await ErzeugeTransaktionAsync(0, tuerkomponente: null, zkz.Id, TransaktionsTyp.ZkzReadInfo, TransaktionsArt.Default);
                transactions.AddIfNotNull(zkzTransaktion);
            }

            return transactions;
        }

        public async Task<bool> ErzeugeComponentInitTransaktionAsync(IReadOnlyCollection<long> tuerkomponentenIds, bool withTransaction = false)
        {
            // Only Aufbuchleser components are read for component initialisation.
            var tuerkomponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIds, [
                TuerkomponenteDTO.Bauformen.Aufbuchleser,
            ]);

            var listTransaktion = new List<Transaktion>();
            foreach (var tuerkomponente in tuerkomponenten)
            {
                var tuerkomponenteAktor = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id);
                if (tuerkomponenteAktor is null)
                    continue;

                var transaktionTuerkomponente = await ErzeugeTransaktionAsync(
                    tuerkomponenteAktor.Id,
                    tuerkomponente,
                    null,
                    TransaktionsTyp.InitKomponenteVn,
                    TransaktionsArt.Default);

                if (transaktionTuerkomponente is not null)
                {
                    // As in the component-info read, the status update's result is ignored and the
                    // transaction is kept.
                    _ = UpdateStatusIfOnlineKomponente(tuerkomponente, transaktionTuerkomponente);
                    listTransaktion.Add(transaktionTuerkomponente);
                }
            }

            // Saved even when the list is empty. The bool tells the caller whether any init
            // transaction was queued.
            await _transaktionManager.AddRangeAsync(listTransaktion, this._apiEnvironment.GetUserPrincipal(), withTransaction);
            return listTransaktion.Count != 0;
        }

        public async Task<List<Transaktion>> BuildInitComponentTransactionsForZkzsAsync(IReadOnlyCollection<long> zkzIds, bool initMasterData, bool initEventLists)
        {
            var transactions = new List<Transaktion>(zkzIds.Count);
            // Two two-character flags are joined into one data string. For example, initMasterData
            // true and initEventLists false give "01" + "00" = "0100".
            var data = (initMasterData ? "01" : "00") + (initEventLists ? "01" : "00");

            // The ids are used as given, without reading the control units first, so each id is
            // passed straight to ErzeugeTransaktionAsync.
            foreach (var zkzId in zkzIds)
            {
                var zkzTransaktion = await ErzeugeTransaktionAsync(0, tuerkomponente: null, zkzId, TransaktionsTyp.InitKomponenteVn, TransaktionsArt.Default, data: data);
                transactions.AddIfNotNull(zkzTransaktion);
            }

            return transactions;
        }

        /// <summary>
        /// Single-medium overload. The components are read by id.
        /// </summary>
        public async Task<List<Transaktion>> ErzeugeStammdatenTransaktionAsync(
            IReadOnlyCollection<long> tuerkomponentenIds,
            Schliessmedium identmedium,
            bool closeTransaktion,
            bool withTransaction = false)
            => await ErzeugeStammdatenTransaktionAsync(await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIds), [identmedium], closeTransaktion, withTransaction);

        /// <summary>
        /// Queues one complete medium download (DownSchliessmediumKomplett) per medium for each
        /// component that has an actor, and saves them. With closeTransaktion the data is "close"
        /// and online components get the transactions released.
        /// </summary>
        public async Task<List<Transaktion>> ErzeugeStammdatenTransaktionAsync(
            IReadOnlyCollection<Tuerkomponente> tuerkomponenten,
            IReadOnlyCollection<Schliessmedium> identmedien,
            bool closeTransaktion,
            bool withTransaction = false)
        {
            // The capacity is the number of components times the number of media. For example, 3
            // components and 4 media give room for 12.
            var transaktionen = new List<Transaktion>(tuerkomponenten.Count * identmedien.Count);
            foreach (var tuerkomponente in tuerkomponenten)
            {
                // The actor is looked up once per component and shared by all media for that
                // component.
                var aktor = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id);
                if (aktor is null)
                    continue;

                foreach (var identmedium in identmedien)
                {
                    // The medium's AId and Id go into the transaction. The data is
                    // TransaktionsdatenClose only when closeTransaktion is set, and empty
                    // otherwise.
                    var transaktion = await ErzeugeTransaktionAsync(aktor.Id, tuerkomponente, null,
                        TransaktionsTyp.DownSchliessmediumKomplett, TransaktionsArt.Default, identmedium.AId,
                        closeTransaktion ? TransaktionsdatenClose : string.Empty, 0, false, identmedium.Id);
                    if (transaktion is null)
                        continue;

                    // The online-status update happens only for close transactions, and its result
                    // is ignored.
                    if (closeTransaktion)
                        _ = UpdateStatusIfOnlineKomponente(tuerkomponente, transaktion);
                    transaktionen.Add(transaktion);
                }
            }

            // Saves only when something was built. The returned list is the same collection that
            // was handed to AddRangeAsync, and it may be empty.
            if (transaktionen.Count > 0)
                await _transaktionManager.AddRangeAsync(transaktionen, _apiEnvironment.GetUserPrincipal(), withTransaction);
            return transaktionen;
        }
    }
}
