/*
 * Creates the database records for the locking media and door components of a BDE upload, in two
 * flows of the same shape. Each flow walks the upload items, skips those known from a former
 * import, builds the entities in memory and gathers the persons or doors they need. It then saves
 * those persons or doors in chunks, copies their Ids onto the media or components, saves the media
 * or components in chunks and writes history rows for each chunk. Items whose two description
 * fields are both blank go to the depot and get no person or door. Progress runs through the
 * shared progressStep, whose total is estimated first and recomputed once the real counts are
 * known.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.SignalR.Progress;

namespace blueControlAPI.Worker.BdeImport
{
    public partial class BdeImportWorker : IBdeImportWorker
    {
        /// <summary>
        /// Writes the settings back only when they exist and at least one auto-increment flag
        /// (person number or door number) is set; in every other case nothing is stored.
        /// </summary>
        private async Task ActivateInkrementSystemeinstellungenAsync(SystemeinstellungenDTO systemeinstellungen)
        {
            if (systemeinstellungen != null && (systemeinstellungen.PersonalnummerAutoIncrement || systemeinstellungen.TuernummerAutoIncrement))
            {
                await _systemeinstellungenManager.UpdateAsync(systemeinstellungen.Id, systemeinstellungen, false, _apiEnvironment.GetUserPrincipal(), false);
            }
        }

        private async Task<List<Schliessmedium>> AddIdentmedienAsync(BdeImportDaten importDaten, HashSet<int> whSchliessmediumIdsFromFormerBdeImport, SystemeinstellungenDTO systemeinstellungen, IBlueControlPrincipal principal, ProgressStep progressStep)
        {
            // An upload with no media list, or an empty one, yields an empty list, and no progress
            // is sent.
            if (importDaten.UploadDaten == null ||
                             importDaten.UploadDaten.BdeSchliessmedien == null ||
                             importDaten.UploadDaten.BdeSchliessmedien.Count == 0)
            {
                return [];
            }

            LogBeginMethod(nameof(AddIdentmedienAsync));
            var neueIdentmedien = new List<Schliessmedium>();
            var neueProgrammierkarten = new List<Programmierkarte>();
            var neuePersonen = new List<Person>();
            var schliessmedienHelper = new SchliessmedienHelper(_apiEnvironment);
            // Taken once, so every battery history row written for this import carries the same
            // event time.
            var importTime = _timeProvider.GetUtcNow().UtcDateTime;

            // First estimate of four steps per item, less one for each depot item, since depot
            // items need no person. Example: 10 items, 2 of them depot, give 40 - 2 = 38.
            progressStep.TotalSubSteps = importDaten.UploadDaten.BdeSchliessmedien.Count * 4 - importDaten.UploadDaten.BdeSchliessmedien.Count(SendToDepot);
            progressStep.CurrentSubStep = 0;
            await _messageBroker.SendProgress(progressStep);

            foreach (var bdeItem in importDaten.UploadDaten.BdeSchliessmedien)
            {
                progressStep.CurrentSubStep++;
                // Auftragsnummer falls back to 0 when it is missing.
                var schliessmedium = CreateSchliessmedium(bdeItem, importDaten.UploadDaten?.Auftragsnummer ?? 0);
                // An item that yields no locking medium is tried as a programming card instead;
                // when that also returns null, the item is dropped.
                if (schliessmedium == null)
                {
                    var programmierkarte = CreateProgrammierkarte(bdeItem);
                    if (programmierkarte != null)
                    {
                        neueProgrammierkarten.Add(programmierkarte);
                    }
                }
                else
                {
                    // Media whose WH id came from a former BDE import are skipped, so a repeated
                    // upload adds no duplicates. Programming cards get no such check here.
                    if (!whSchliessmediumIdsFromFormerBdeImport.Contains(schliessmedium.WHSchliessmediumId))
                    {
                        var isBasicLizenz = await _anlagenInfo.IsBasicLizenzAsync();
                        // The top-up settings and the validity window from the item's start and
                        // end seconds are applied only outside the basic licence; with a basic
                        // licence the new medium keeps the values CreateSchliessmedium gave it.
                        if (!isBasicLizenz)
                        {
                            schliessmedium.Aufbuchung = true;
                            schliessmedium.AufbuchberechtigungId = 1;
                            schliessmedium.AufbuchintervallId = 5;
                            schliessmedium.Zeitereignisse = true;

                            schliessmedium.Aufbuchungszeitraumvon = WhCommHelper.GetDateTimeFromSeconds2019(bdeItem.GueltigAbUint);
                            schliessmedium.Aufbuchungszeitraumbis = WhCommHelper.GetDateTimeFromSeconds2019(bdeItem.GueltigBisUint);

                            // Runs after both window bounds are set, because it works on the
                            // interval and validity already on the medium.
                            schliessmedienHelper.CheckAufbuchIntervallAndSetGueltigkeit(schliessmedium);
                        }

                        var depot = SendToDepot(bdeItem);
                        if (!depot)
                        {
                            // Gets the current count and the list of persons created so far in
                            // this import, so several items can share a person found there.
                            schliessmedium.Person = GetOrCreatePerson(importDaten, bdeItem, neuePersonen.Count, systemeinstellungen, neuePersonen);
                        }
                        schliessmedium.Depot = depot;

                        neueIdentmedien.Add(schliessmedium);

                        // Progress goes out only when the counter hits a multiple of 100 on this
                        // branch; skipped items and cards send none.
                        if (progressStep.CurrentSubStep % 100 == 0)
                        {
                            await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(2));
                        }
                    }
                }
            }

            // neue total steps festlegen
            progressStep.TotalSubSteps = importDaten.UploadDaten.BdeSchliessmedien.Count + neuePersonen.Count + neueIdentmedien.Count * 2 + neueProgrammierkarten.Count * 2;
            // The loop has already counted one step per upload item, so the new total leaves
            // exactly the steps added below: one per person, two per medium and two per card.
            // Example: 10 items giving 3 persons, 8 media and 1 card make 10 + 3 + 16 + 2 = 31.
            await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(2));

            if (neuePersonen.Count > 0)
            {
                // Chunk size is a share of the list length, rounded up and held between
                // MinChunkSize and MaxChunkSize, so small and large imports both save in bounded
                // batches.
                var personenChunkSize = Math.Clamp((int)Math.Ceiling(neuePersonen.Count * TargetChunkSizePercentage), MinChunkSize, MaxChunkSize);

                foreach (var chunkItems in neuePersonen.Chunk(personenChunkSize))
                {
                   // Persons are saved before any medium, so that the media can be linked to them
                   // by Id below.
                   await _personManager.AddRangeAsync(chunkItems, principal,false);

                    foreach (var item in chunkItems)
                    {
                        LogPerson(item.Id);
                    }

                    progressStep.CurrentSubStep += chunkItems.Length;
                    await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(2));
                }

                // Runs only after all person chunks were saved, so the Id read here is the one
                // present after saving; media without a person keep their PersonId.
                foreach (var item in neueIdentmedien)
                {
                    var person = item.Person;
                    if (person != null)
                    {
                        item.PersonId = person.Id;
                    }
                }
            }

            if (neueIdentmedien.Count > 0)
            {
                // Switched on only around the saving of media and switched off again once the last
                // chunk is done.
                _schliessmedienManager.SetBdeImportWithPreProgramming(true);

                var identmedienChunkSize = Math.Clamp((int)Math.Ceiling(neueIdentmedien.Count * TargetChunkSizePercentage), MinChunkSize, MaxChunkSize);
                // Chunk count is used only for logging.
                var chunkCount = PagingInfo.GetPageCount(identmedienChunkSize, neueIdentmedien.Count);

                foreach (var (chunkIndex, chunkItems) in neueIdentmedien.Chunk(identmedienChunkSize).Index())
                {
                    LogIdentmedienChunks(chunkIndex+1, chunkCount, chunkItems.Length,chunkItems.Select(ident => ident.WHSchliessmediumId).ToList());

                    await _schliessmedienManager.AddRangeAsync(chunkItems, principal,false);
                    // Written after the chunk was saved, since each history row takes the medium's
                    // Id.
                    await AddIdentmedienAkkuHistorieAsync(chunkItems, importTime, principal);
   
                    LogEndAdding($"identmedien chunk {chunkIndex + 1} of {chunkCount} (size {chunkItems.Length})", nameof(AddIdentmedienAsync));

                    // Two steps per medium, covering the save and its battery history, to match
                    // the two per medium in the recomputed total.
                    progressStep.CurrentSubStep += chunkItems.Length * 2;
                    await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(2));
                }

                _schliessmedienManager.SetBdeImportWithPreProgramming(false);
            }

            if (neueProgrammierkarten.Count > 0)
            {
                var programmierkartenChunkSize = Math.Clamp((int)Math.Ceiling(neueProgrammierkarten.Count * TargetChunkSizePercentage), MinChunkSize, MaxChunkSize);
                var chunkCount = PagingInfo.GetPageCount(programmierkartenChunkSize, neueProgrammierkarten.Count);

                foreach (var (chunkIndex, chunkItems) in neueProgrammierkarten.Chunk(programmierkartenChunkSize).Index())
                {

                    // Cards use the same chunk logging as locking media, with their WH id.
                    LogIdentmedienChunks(chunkIndex + 1, chunkCount, chunkItems.Length, chunkItems.Select(ident => ident.WHSchliessmediumId).ToList());

                    await _programmierkartenManager.AddRangeAsync(chunkItems, principal, false);

                    LogEndAdding($"identmedien chunk {chunkIndex + 1} of {chunkCount} (size {chunkItems.Length})", nameof(AddIdentmedienAsync));

                    // Two steps per card as in the recomputed total, though only one save is made
                    // here.
                    progressStep.CurrentSubStep += chunkItems.Length * 2;
                    await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(2));
                }
            }
            LogEndMethod(nameof(AddIdentmedienAsync));
            return neueIdentmedien;
        }

        /// <summary>
        /// True only when both description fields are null, empty or whitespace; such media get no
        /// person. Also used as the method group for counting depot items.
        /// </summary>
        private static bool SendToDepot(BdeSchliessmedium bdeItem)
        {
            return string.IsNullOrWhiteSpace(bdeItem.Beschreibung1) && string.IsNullOrWhiteSpace(bdeItem.Beschreibung2);
        }

        private async Task AddIdentmedienAkkuHistorieAsync(IReadOnlyList<Schliessmedium> identmedien, DateTime eventTime, IBlueControlPrincipal principal)
        {
            // Only active keys with a known remaining battery capacity give a row; null entries
            // are ignored.
            var identmedienAkkuHistorie = identmedien
                .Where(im => im != null && im.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel && im.AkkuRestkapazitaetProzent.HasValue)
                .Select(im => new SchliessmediumAkkuHistorie
                {
                    SchliessmediumId = im.Id,
                    EventErzeugt = eventTime,
                    RestkapazitaetProzent = im.AkkuRestkapazitaetProzent!.Value
                })
                .ToList();

            // Returns early so the manager is never called with an empty list.
            if (identmedienAkkuHistorie.Count == 0)
            {
                return;
            }

            LogBeginAdding("SchliessmedienAkkuHistorie");
            await _schliessmedienAkkuHistorieManager.AddRangeAsync(identmedienAkkuHistorie, principal,false);
            LogEndAdding("SchliessmedienAkkuHistorie", nameof(AddIdentmedienAkkuHistorieAsync));
        }

        private async Task<List<Tuerkomponente>> AddTuerkomponentenAsync(BdeImportDaten importDaten, Dictionary<int, BdeExistingTuerkomponenteInfo> komponentenIdsFromFormerBdeImport, IBlueControlPrincipal principal, ProgressStep progressStep)
        {
            // A missing import, upload or component list, or an empty list, yields an empty list,
            // and no progress is sent.
            if (importDaten is null ||
                importDaten.UploadDaten is null ||
                importDaten.UploadDaten.BdeTuerkomponenten is null ||
                importDaten.UploadDaten.BdeTuerkomponenten.Count == 0)
            {
                return [];
            }

            LogBeginMethod(nameof(AddTuerkomponentenAsync));
            var neueTuerkomponenten = new List<Tuerkomponente>();
            var neueTueren = new List<Tuer>();
            // The battery table is loaded once and converted once, then reused for every
            // component.
            var batteriTableEntries = (await _batteryManager.GetBatteryTableAsync()).Select(BatteryParameters.FromBatteryTableEntry).ToList();

            // Same first estimate as for media: four steps per component, less one per depot
            // component, which needs no door.
            progressStep.TotalSubSteps = importDaten.UploadDaten.BdeTuerkomponenten.Count * 4 - importDaten.UploadDaten.BdeTuerkomponenten.Count(SendToDepot);
            progressStep.CurrentSubStep = 0;
            await _messageBroker.SendProgress(progressStep);

            foreach (var bdeItem in importDaten.UploadDaten!.BdeTuerkomponenten)
            {
                progressStep.CurrentSubStep++;

                // Components whose id is a key of the former-import map are skipped, so they are
                // not created twice.
                if (!komponentenIdsFromFormerBdeImport.ContainsKey(bdeItem.TuerkomponentenId))
                {
                    var tuerkomponente = await CreateTuerkomponenteAsync(batteriTableEntries, importDaten, bdeItem);

                    var insDepot = SendToDepot(bdeItem);
                    if (!insDepot)
                    {
                        // Gets the current count and the list of doors created so far, so
                        // components of one door can share it.
                        tuerkomponente.Tuer = await GetOrCreateTuerAsync(importDaten, bdeItem, neueTueren.Count, neueTueren);
                    }
                    tuerkomponente.Depot = insDepot;

                    neueTuerkomponenten.Add(tuerkomponente);

                    // A Be61 item gives a second component, which takes the depot flag and door of
                    // the first; both are counted in the recomputed total.
                    if (bdeItem.BmComponentType == BatterietypDTO.ComponentType.Be61)
                    {
                        // ggf. handelt es sich um eine doppeltürige Anlage, für die der neuen Tuerkomponente noch eine weitere Türkomponente angehängt werden muss
                        var doppelttuerkomponente = CreateTuerkomponenteBe61(bdeItem, tuerkomponente);
                        // Set after the first component's depot flag and door are final, so the
                        // two always match.
                        doppelttuerkomponente.Depot = tuerkomponente.Depot;
                        doppelttuerkomponente.Tuer = tuerkomponente.Tuer;
                        neueTuerkomponenten.Add(doppelttuerkomponente);
                    }

                    if (progressStep.CurrentSubStep % 100 == 0)
                    {
                        await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(2));
                    }
                }
            }

            // neue total steps festlegen
            progressStep.TotalSubSteps = importDaten.UploadDaten.BdeTuerkomponenten.Count + neueTueren.Count + neueTuerkomponenten.Count * 2;
            // One step per upload item is already counted, plus one per new door and two per new
            // component, the Be61 extras included. Example: 5 items, 2 new doors, 6 components
            // give 5 + 2 + 12 = 19.
            await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(2));

            if (neueTueren.Count > 0)
            {
                var tuerenChunkSize = Math.Clamp((int)Math.Ceiling(neueTueren.Count * TargetChunkSizePercentage), MinChunkSize, MaxChunkSize);

                foreach (var chunkItems in neueTueren.Chunk(tuerenChunkSize))
                {
                    // Doors are saved before components so their Ids can be copied onto the
                    // components below.
                    await _tuerenManager.AddRangeAsync(chunkItems, principal,false);

                    foreach (var item in chunkItems)
                    {
                        LogTuer(item.Id);
                    }


                    progressStep.CurrentSubStep += chunkItems.Length;
                    await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(2));
                }

                // Runs after all door chunks were saved; components without a door keep their
                // TuerId.
                foreach (var item in neueTuerkomponenten)
                {
                    var tuer = item.Tuer;
                    if (tuer != null)
                    {
                        item.TuerId = tuer.Id;
                    }
                }
            }

            if (neueTuerkomponenten.Count > 0)
            {
                var tuerkomponentenChunkSize = Math.Clamp((int)Math.Ceiling(neueTuerkomponenten.Count * TargetChunkSizePercentage), MinChunkSize, MaxChunkSize);
                var chunkCount = PagingInfo.GetPageCount(tuerkomponentenChunkSize, neueTuerkomponenten.Count);
                // One time for all chunks, used as the event time of every history row of this
                // import.
                var tkImportTime = _timeProvider.GetUtcNow().UtcDateTime;

                foreach (var (chunkIndex, chunkItems) in neueTuerkomponenten.Chunk(tuerkomponentenChunkSize).Index())
                {
                    var kompIds = chunkItems.Select(tk => tk.KomponentenId).ToList();

                    LogTuerkomponenten(chunkIndex+1, chunkCount, chunkItems.Length, kompIds);

                    await _tuerkomponentenManager.AddRangeAsync(chunkItems, principal,false);
                    // Follows the save because each history row takes the component's Id.
                    await AddTuerkomponentenHistorieAsync(chunkItems, tkImportTime, principal);
     
                    LogEndAdding($"tuerkomponenten chunk {chunkIndex + 1} of {chunkCount} (size {chunkItems.Length})", nameof(AddTuerkomponentenAsync));

                    // Two steps per component, covering the save and its history, matching the
                    // recomputed total.
                    progressStep.CurrentSubStep += chunkItems.Length * 2;
                    await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(2));
                }
            }
            LogEndMethod(nameof(AddTuerkomponentenAsync));
            return neueTuerkomponenten;
        }

        /// <summary>
        /// Same rule as for media: both descriptions blank puts the component in the depot without
        /// a door.
        /// </summary>
        private static bool SendToDepot(BdeTuerkomponente bdeItem)
        {
            return string.IsNullOrWhiteSpace(bdeItem.Beschreibung1) && string.IsNullOrWhiteSpace(bdeItem.Beschreibung2);
        }

        private async Task AddTuerkomponentenHistorieAsync(IReadOnlyList<Tuerkomponente> tuerkomponenten, DateTime eventTime, IBlueControlPrincipal principal)
        {
            // Batterie
            LogBeginAdding("TuerkomponentenBatterieHistorie");
            // One battery row per component: event time is the last battery change when known,
            // else the import time; capacity defaults to 100 and the three warning flags start
            // false.
            var tuerkomponentenBatterieHistorie = tuerkomponenten.Select(tk => new TuerkomponentenBatterieHistorie
            {
                TuerkomponenteId = tk.Id,
                Tuerkomponente = tk,
                EventErzeugt = tk.BatterieLetzterWechsel ?? eventTime,
                Restkapazitaet = tk.BatterieRestkapazitaet ?? 100,
                InnenwiderstandKritisch = false,
                LebensdauerUeberschritten = false,
                KapazitaetVerbraucht = false,
                BatterietypId = tk.BatterietypId
            }).ToList();

            await _tuerkomponentenBatterieHistorieManager.AddRangeAsync(tuerkomponentenBatterieHistorie, principal,false);
            LogEndAdding("TuerkomponentenBatterieHistorie", nameof(AddTuerkomponentenHistorieAsync));

            // Schliessungen

            LogBeginAdding("TuerkomponentenSchliessungenHistorie");
            // One closing-count row per component, typed as a BDE import, starting both counters
            // at zero.
            var tuerkomponentenSchliessungenHistorie = tuerkomponenten.Select(tk => new TuerkomponentenSchliessungenHistorie
            {
                TuerkomponenteId = tk.Id,
                Tuerkomponente = tk,
                EventErzeugt = eventTime,
                EventTyp = TuerkomponentenSchliessungenHistorieDTO.EventTypen.BDEImport,
                Anzahlschliessungen = 0,
                Batterieanzahlschliessungen = 0,
            }).ToList();

            await _tuerkomponentenSchliessungenHistorieManager.AddRangeAsync(tuerkomponentenSchliessungenHistorie, principal, false);
            LogEndAdding("TuerkomponentenSchliessungenHistorie", nameof(AddTuerkomponentenHistorieAsync));
        }
    }
}
