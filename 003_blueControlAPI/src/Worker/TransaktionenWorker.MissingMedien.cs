/*
 * Turns door-component data into transaction records and stores them. Each method collects its
 * records in a local list and then saves them in a single _transaktionManager.AddRangeAsync call
 * with the current user principal. The first method creates one "down" record per medium for each
 * online component that has an actor. The second method decides, from the component's kind and
 * from what changed between the old and new entity, which helper builders to call. It releases
 * some of the built records, may notify the change worker, and saves the batch only when something
 * was collected.
 */
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using Microsoft.Extensions.Configuration;
using Google.Protobuf.WellKnownTypes;
using Google.Protobuf;
using Newtonsoft.Json;
using Microsoft.Extensions.Options;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Datamodell;

namespace blueControlAPI.Worker
{
    /// <summary>
    /// Klasse für Transaktion
    /// </summary>
    public partial class TransaktionenWorker
    {
        /// <summary>
        /// Erstellt Transaktionen für eine neue Komponente mit bereits zugeordneten Medien, falls eine neue Komponente hinzugefügt wird
        /// und sie bereits Medien hat.
        /// </summary>
        /// <param name="identmedien">Die zugeordneten Medien der Komponente.</param>
        /// <param name="tuerkomponenten">Die Komponenten, für die die Transaktionen erstellt werden sollen.</param>
        /// <param name="closeTransaktion">Flag, ob die Komponente neu gestartet wird oder vom Netz getrennt wird.</param>
        /// <param name="withTransaction">Flag ob ein DBTransaktion gestartet werden soll.</param>
        /// <returns>Liste der erfolgreich erstellten Transaktionen.</returns>
        public async Task<List<Transaktion>> CreateDownMissingMedienTransactionsAsync(
            IReadOnlyCollection<Schliessmedium> identmedien,
            IReadOnlyCollection<Tuerkomponente> tuerkomponenten,
            bool closeTransaktion,
            bool withTransaction = false)
        {
            // Null or empty input on either side returns an empty list at once, and AddRangeAsync
            // is never called.
            if (identmedien == null || identmedien.Count <= 0 || tuerkomponenten == null || tuerkomponenten.Count <= 0)
            {
                return new List<Transaktion>();
            }

            List<Transaktion> transaktionen = new List<Transaktion>();

            // Only online components get transactions; offline ones are skipped without any
            // lookup.
            foreach (var komponente in tuerkomponenten)
            {
                if (!komponente.OnlineKomponente)
                    continue;

                // The actor comes from the first entry of an already loaded AktorenList; only if
                // that list is missing or empty is it looked up by component id.
                long? aktorId = null;
                if (komponente.AktorenList != null && komponente.AktorenList.Count > 0)
                {
                    aktorId = komponente.AktorenList[0].Id;
                }
                else
                {
                    var aktor = await _aktorenManager.GetByTuerkomponenteIdAsync(komponente.Id, 1);
                    aktorId = aktor?.Id;
                }

                // A component with no resolvable actor produces no transactions at all.
                if (!aktorId.HasValue)
                {
                    continue;                    
                }                

                // When closeTransaktion is set, the sender carries the close marker; otherwise it
                // is an empty string.
                var close = closeTransaktion ? TransaktionsdatenClose : string.Empty;
                // erstelle für jedes Medium die Down Transaktion
                foreach (var medium in identmedien)
                {
                    // withTransaction is passed as false here, so the caller's flag affects only
                    // the final save; changeSchliessmediumId ties each record to its medium.
                    var transResult = await ErzeugeTransaktionAsync<TransaktionsArt>(
                        aktorId!.Value,
                        komponente,
                        neuerStatus: TransaktionsTyp.DownSchliessmediumKomplett,
                        transaktionsart: TransaktionsArt.Default,
                        aId: medium.AId!,
                        sender: close,
                        withTransaction: false,
                        unterscheideTransaktionFuerMedien: true,
                        changeSchliessmediumId: medium.Id
                    );

                    // A null result for one medium skips only that medium; the remaining media and
                    // components continue.
                    if (transResult == null)
                        continue;

                    UpdateStatusIfOnlineKomponente(komponente, transResult);

                    transaktionen.Add(transResult);
                }
            }

            // The whole batch is saved at once, even if it is empty. Example: 2 online components
            // with actors and 3 media give up to 6 records in one AddRangeAsync call.
            await _transaktionManager
                 .AddRangeAsync(transaktionen, _httpContextHelper.GetUserPrincipal(), withTransaction);

            return transaktionen;
        }
    
        /// <summary>
        /// Erstellt die übermittelten Up Daten an den DB Dienst.
        /// </summary>
        /// <param name="kompEntityNeu">Die aktualisierte Türkomponente.</param>
        /// <param name="kompEntityAlt">Optionale alte Türkomponente.</param>
        /// <param name="withTransaction">Flag ob ein DBTransaktion gestartet werden soll.</param>
        /// <returns>True falls erfoglreich, sonst False.</returns>
        public async Task<bool> CreateTransactionsInDbFromKomponentenChanges(Tuerkomponente kompEntityNeu, bool withTransaction, Tuerkomponente? kompEntityAlt = null) 
        {
            // A null new entity throws before any lookup, so the later null checks on
            // kompEntityNeu always see a value.
            ArgumentNullException.ThrowIfNull(kompEntityNeu);

            List<Transaktion> transaktionen = [];

            // Holen des Aktor
            var aktor = await _aktorenManager.GetByTuerkomponenteIdAsync(kompEntityNeu.Id, 1);
            // The variable holds the actor id and stays null when no actor exists; several
            // branches below depend on that.
            var transaktionId = aktor?.Id;
            // A missing change number is treated as 0 for all builders.
            int aenderungsnummer = kompEntityNeu.Aenderungsnummer ?? 0;

            // Component-value down transactions need an actor, and they are skipped for an online
            // component whose Bauform is Onlineleser or Aufbuchleser; those kinds are handled by
            // their own branches below.
            if (transaktionId != null 
                && !(kompEntityNeu != null 
                && kompEntityNeu.OnlineKomponente 
                && kompEntityNeu.Bauform is Tuerkomponente.Bauformen.Onlineleser or Tuerkomponente.Bauformen.Aufbuchleser)) 
            {
                // The iterator is drained completely, so every changed value yields its record
                // before the next branch runs.
                await foreach (var transaction in CreateDownKomponenteTransactionsForChangedValuesAsync(kompEntityAlt, kompEntityNeu, (long)transaktionId, aenderungsnummer))
                    transaktionen.Add(transaction);
            }           

            // Änderungen für Anzeigenamen von Schrankschlössern
            if(TuerkomponentenManager.IsAufbuchleser(kompEntityNeu))
            {
                // Wird nur für Schlossbedienung benötigt
                await foreach (var transaction in CreateTapTransactionsForChangedValuesAsync(kompEntityAlt, kompEntityNeu, transaktionId, aenderungsnummer).Where(t => t.Bauform == Tuerkomponente.Bauformen.Aufbuchleser))
                    transaktionen.Add(transaction);

				// Locker-name transactions depend on the firmware version, so all three version
				// parts must be present.
				if (kompEntityNeu is not null && kompEntityNeu.FirmwareversionMajor is not null && kompEntityNeu.FirmwareversionMinor is not null && kompEntityNeu.FirmwareversionPatch is not null)
                {
                    if (new VersionTriplet((int)kompEntityNeu.FirmwareversionMajor!, (int)kompEntityNeu.FirmwareversionMinor!, (int)kompEntityNeu.FirmwareversionPatch!) >= TuerkomponentenManager.MinimumAufbuchleserFirmwareversionForLockerNames)
                    {
                        // Send when the component is new (no old entity), or when the firmware
                        // changed from below the minimum to at or above it. Example: old below
                        // minimum, new at minimum gives send; both above gives no send. An old
                        // entity with a missing version part also gives no send.
                        bool sendTransaktion = false;
                        //kompEntityAlt wird befüllt, nachdem der Worker ausgeführt wurde, daher für Erstellung eine neue Komponente beachten
                        if (kompEntityAlt is null)
                        {
                            sendTransaktion = true;
                        }
                        else if(kompEntityAlt.FirmwareversionMajor is not null && kompEntityAlt.FirmwareversionMinor is not null && kompEntityAlt.FirmwareversionPatch is not null)
                        {
                            if(kompEntityNeu.FirmwareversionMajor != kompEntityAlt.FirmwareversionMajor
                                || kompEntityNeu.FirmwareversionMinor != kompEntityAlt.FirmwareversionMinor
                                || kompEntityNeu.FirmwareversionPatch != kompEntityAlt.FirmwareversionPatch)
                            {
                                if(new VersionTriplet((int)kompEntityAlt.FirmwareversionMajor!, (int)kompEntityAlt.FirmwareversionMinor!, (int)kompEntityAlt.FirmwareversionPatch!) < TuerkomponentenManager.MinimumAufbuchleserFirmwareversionForLockerNames)
                                {
                                    sendTransaktion = true;
                                }
                            }
                        }
                        if(sendTransaktion && transaktionId is not null)
                        {
                            // Built with the actor id; a null result adds nothing.
                            var sendLockerNameTransaction = await BuildDownTapLockerNamesTransactionAsync((long)transaktionId, false);
                            if (sendLockerNameTransaction != null)
                            {
                                // Released before it is added, so it is saved in its released
                                // state.
                                TransaktionFreigeben(sendLockerNameTransaction);
                                
                                transaktionen.Add(sendLockerNameTransaction);
                            }                               
                        }
                    }
                }
            }

            // Änderungen bei den Onlinelesern
            if(kompEntityNeu is not null && kompEntityNeu.OnlineKomponente && kompEntityNeu.Bauform is Tuerkomponente.Bauformen.Onlineleser && kompEntityNeu.ZkzId is not null && kompEntityNeu.ZkzModulAdresse is not null) 
            {
                // Applies only to online readers with both a ZkzId and a module address; only
                // records whose Bauform is Onlineleser are kept.
                await foreach (var transaction in BuildOnlineleserTransactionsForChangedValuesAsync(kompEntityAlt, kompEntityNeu, transaktionId, aenderungsnummer).Where(t => t.Bauform == Tuerkomponente.Bauformen.Onlineleser))
                    transaktionen.Add(transaction);
            }

			// Änderungen für freie Schrankwahl
			if (kompEntityNeu.MitFreierSchrankwahl && (kompEntityAlt?.FreieSchrankwahlModeCbNr).GetValueOrDefault() != kompEntityNeu.FreieSchrankwahlModeCbNr.GetValueOrDefault()) 
            {
                // The free-locker-selection mode number is compared with null read as 0. Example:
                // no old entity and a new value of 2 triggers this branch; null on both sides does
                // not. All built records are released before they are added.
                var transactions = await BuildDownTapLockerNamesTransactionsAsync();
                TransaktionFreigeben(transactions);
                transaktionen.AddRange(transactions);
            }

			// Änderungen für TouchTerminal
			if (kompEntityNeu is not null && kompEntityNeu.TouchTerminal is not null && kompEntityNeu.TouchTerminal.PinCodeActive && transaktionId is not null)
            {
                // This branch runs only when an actor was found for the component, so the cast
                // of transaktionId is safe.
                var transaction = await BuildDownTouchTerminalConfigTransaktionAsync((long)transaktionId, kompEntityNeu.ZkzId);
                // The single touch-terminal config record is released and then added like the
                // others.
                TransaktionFreigeben(transaction);
                transaktionen.AddRange(new Transaktion[] { transaction });
            }

			// Returning false here means nothing is saved and no notification is sent.
			if (transaktionen.Count == 0)
                return false;

            // AenderungsWorker Trigger auslösen, wenn eine Transaktion erstellt werden soll, die durch den Websocket verschickt wird.
            if(kompEntityNeu.Bauform != Tuerkomponente.Bauformen.Aufbuchleser)
            {
            // The change notification goes out before the save, and only for components that are
            // not Aufbuchleser and have no ZkzId.
            if (kompEntityNeu.ZkzId is null)
                    await _httpContextHelper.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();
            }            

            // The collected records are saved under the caller's withTransaction flag, and the
            // method then reports true.
            await _transaktionManager.AddRangeAsync(transaktionen, _httpContextHelper.GetUserPrincipal(), withTransaction);
            return true;
        }    
    }
}
