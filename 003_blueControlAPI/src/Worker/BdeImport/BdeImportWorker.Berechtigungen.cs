/*
 * Turns the permission rows of a BDE import into authorization groups and stores their
 * door-component and identmedium assignments. AddBerechtigungenAsync drives the flow. It builds
 * the groups and separates those already known from a former import of the same order number. Two
 * helpers then fill shared lists of door-component-to-group and identmedium-to-group rows, which
 * are saved with the import record. Afterwards access is activated on some previously imported
 * door components, and the rows are stored chunk by chunk through StoreBerechtigungAsync and
 * StoreBerechtigungenWithRetryAsync, which resubmits failing rows. One ProgressStep is advanced
 * across these methods and pushed through the message broker after each chunk.
 */
using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.Worker.BdeImport
{
    /// <summary>
    /// Worker for import of BDE files.
    /// </summary>
    public partial class BdeImportWorker : Interface.Worker.IBdeImportWorker
    {

        /// <summary>
        /// Both group helpers below append to the same two lists, newBerechtigungen and
        /// gruppenberechtigungen, so every step after them works on the combined rows of new and
        /// existing groups.
        /// </summary>
        private async Task AddBerechtigungenAsync(
            Datamodell.BDE.BdeImportDaten importDaten,
            List<Datamodell.DbModell.Schliessmedium> neueIdentmedien,
            List<Datamodell.DbModell.Tuerkomponente> neueTuerkomponenten,
            HashSet<int> whSchliessmediumIdsFromFormerBdeImport,
            Dictionary<int, BdeExistingTuerkomponenteInfo> komponentenIdsFromFormerBdeImport,
            Dictionary<int, (long, long)> tuerkomponenteIdToIds,
            Interface.Helper.Authentication.IBlueControlPrincipal principal,
            DateTime startdatum,
            SignalR.Progress.ProgressStep progressStep)
        {
            // Nothing is done when the upload carries no permission rows or when the import
            // brought neither new identmedia nor new door components; the null-conditional checks
            // also cover a missing import, upload or row list.
            if (importDaten?.UploadDaten?.BdeKomponentenberechtigungen == null
                    || importDaten.UploadDaten.BdeKomponentenberechtigungen.Count <= 0
                    || (neueIdentmedien.Count == 0 && neueTuerkomponenten.Count == 0))
            {
                return;
            }
            List<Datamodell.DTO.GruppenschliessungDTO> newBerechtigungen = [];
            List<Datamodell.DTO.AktorZuBerechtigungsgruppeDTO> gruppenberechtigungen = [];

            WriteLog("CreateBerechtigungen Before foreach", startdatum, "AddBerechtigungenAsync");

            // It returns nothing and works on importDaten, so its changes are in place when
            // CreateAllBerechtigungsgruppen reads the same data.
            ExpandBerechtigungenForBe61(importDaten);

            List<(int BdeBerechtigungsgruppeId, HashSet<int> Identmedien, Dictionary<string, HashSet<int>> Türkomponenten)> allBerechtigungsgruppen =
                CreateAllBerechtigungsgruppen(importDaten);
            // gruppenCount counts door-component keys over all groups, not groups: two groups with
            // 3 and 2 keys give 5.
            int gruppenCount = allBerechtigungsgruppen.Sum(g => g.Türkomponenten.Count);

            // Groups from a former import of this order number, keyed by BDE group id; a BDE group
            // whose id is found here is treated as existing, and the lookup is also handed to
            // AddToExistingBerechtigungsgruppenAsync.
            var berechtigungsgruppenFromFormerBdeImportByBdeGroupId =
                (await _berechtigungsgruppenManager.GetBerechtigungsgruppenFromBdeImportAsync(importDaten.UploadDaten.Auftragsnummer)).ToLookup(b => b.BdeGroupId);

            // Welche Schließmittel IDs sind bereits in der Anlage vorhanden?
            HashSet<int> mergedWhSchliessmedienIds = [.. neueIdentmedien.Select(schl => schl.WHSchliessmediumId), .. whSchliessmediumIdsFromFormerBdeImport];
            // Welche TK-IDs sind bereits in der Anlage vorhanden?
            HashSet<int> mergedTkKomponentenIds = [.. neueTuerkomponenten.Select(tk => tk.KomponentenId), .. komponentenIdsFromFormerBdeImport.Keys];

            // Trenne die bereits bestehenden Berechtigungsgruppen von den anzulegenden
            (var bestehendeBerechtigungsgruppen, var neueBerechtigungsgruppen) = allBerechtigungsgruppen.Split(grp => berechtigungsgruppenFromFormerBdeImportByBdeGroupId.Contains(grp.BdeBerechtigungsgruppeId));

            // First progress estimate: two sub-steps per door-component key and two per permission
            // row, e.g. gruppenCount 5 and 40 rows give 90.
            progressStep.TotalSubSteps = gruppenCount * 2 + importDaten.UploadDaten.BdeKomponentenberechtigungen.Count * 2;
            progressStep.CurrentSubStep = 0;
            await _messageBroker.SendProgress(progressStep);

            // Importiere alle Berechtigungen, die in den neue importierten Türkomponenten / Identmedien vorkommen
            // Berechtigungen an neu importierten Identmedien / Türkomponenten müssen in jedem Falle zur neuen Komponente / zum neuen Identmedium hinzugefügt werden
            HashSet<long> tuerkomponentenIdsKomplettimport = [.. neueTuerkomponenten
                .Where(tk => importDaten.UploadDaten.BdeKomponentenberechtigungen
                            .Where(ber => ber.TuerkomponentenId == tk.KomponentenId)
                            .All(ber => neueIdentmedien.Any(im => im.WHSchliessmediumId == ber.SchliessmedienId)))
                .Select(tk => tk.Id)];

            await CreateNewBerechtigungsgruppenAsync(
                importDaten.UploadDaten.Auftragsnummer,
                neueBerechtigungsgruppen,
                mergedTkKomponentenIds,
                tuerkomponenteIdToIds,
                mergedWhSchliessmedienIds,
                gruppenberechtigungen,
                newBerechtigungen,
                principal,
                progressStep);
            await AddToExistingBerechtigungsgruppenAsync(
                importDaten.UploadDaten.Auftragsnummer,
                bestehendeBerechtigungsgruppen,
                mergedTkKomponentenIds,
                tuerkomponenteIdToIds,
                mergedWhSchliessmedienIds,
                berechtigungsgruppenFromFormerBdeImportByBdeGroupId,
                gruppenberechtigungen,
                newBerechtigungen,
                principal,
                progressStep);

            // The collected rows are persisted with the import record before anything is stored
            // through the permission worker further down.
            await _bdeDateiManager.UpdateBdeBerechtigungenAsync(importDaten.UploadDaten.Auftragsnummer, newBerechtigungen, gruppenberechtigungen);

            bool isBasicLizenz = await _anlagenInfo.IsBasicLizenzAsync();

            // Protocolling permissions for identmedia that already existed or came from a former
            // import is skipped under a basic license.
            if (!isBasicLizenz)
            {
                // Protokolliere die Berechtigungen für die vorhandenen bzw. zuvor importierten Identmedien.
                await _bdeDateiManager.ProtokolliereBerechtigungenFuerVorhandeneIdentmedien(
                    importDaten.UploadDaten.Auftragsnummer,
                    neueTuerkomponenten,
                    bestehendeBerechtigungsgruppen,
                    gruppenberechtigungen,
                    whSchliessmediumIdsFromFormerBdeImport,
                    principal);
            }

            WriteLog("CreateBerechtigungen After foreach", startdatum, "AddBerechtigungenAsync");

            // Split the berechtigungen into two lists: one for the door components imported in the current import and the other for existing door components
            (List<Datamodell.DTO.AktorZuBerechtigungsgruppeDTO> gruppenberechtigungenKomplettimport, List<Datamodell.DTO.AktorZuBerechtigungsgruppeDTO> gruppenberechtigungenTeilimport) =
                gruppenberechtigungen.Split(berechtigung => berechtigung.TuerkomponenteId != null && tuerkomponentenIdsKomplettimport.Contains((long)berechtigung.TuerkomponenteId));
            // A door-component row counts as full import when its TuerkomponenteId is in
            // tuerkomponentenIdsKomplettimport, i.e. a new component all of whose BDE rows name a
            // newly imported identmedium (true as well when it has no rows); rows with a null
            // TuerkomponenteId go to the partial list. Identmedium rows are assigned by group id,
            // so one whose group has rows of both kinds lands in both lists.
            List<Datamodell.DTO.GruppenschliessungDTO> newBerechtigungenKomplettimport = [.. newBerechtigungen.Where(nb => gruppenberechtigungenKomplettimport.Any(gb => gb.BerechtigungsgruppeId == nb.BerechtigungsgruppeId))];
            List<Datamodell.DTO.GruppenschliessungDTO> newBerechtigungenTeilimport = [.. newBerechtigungen.Where(nb => gruppenberechtigungenTeilimport.Any(gb => gb.BerechtigungsgruppeId == nb.BerechtigungsgruppeId))];
            // Door components from a former import flagged AufbuchleserOhneZutritt get access
            // switched on, but only those that received at least one door-component-to-group row
            // in this import.
            var tapIdsOhneZutritt = komponentenIdsFromFormerBdeImport.Values
                .Where(tk => tk.AufbuchleserOhneZutritt && gruppenberechtigungen.Exists(gb => gb.TuerkomponenteId == tk.Id))
                .Select(tk => tk.Id)
                .ToHashSet();
            // Second estimate replaces the first: the group phase keeps its weight of gruppenCount
            // * 2 and is marked done, the rest is one sub-step per activation and per stored row.
            // E.g. gruppenCount 3, 2 + 4 full-import rows, 1 + 0 partial rows and 2 activations
            // give 15 with current at 6; the chunk loops then add their item counts up to 15.
            progressStep.TotalSubSteps = gruppenCount * 2
                                         + gruppenberechtigungenKomplettimport.Count + newBerechtigungenKomplettimport.Count
                                         + gruppenberechtigungenTeilimport.Count + newBerechtigungenTeilimport.Count
                                         + tapIdsOhneZutritt.Count;
            progressStep.CurrentSubStep = gruppenCount * 2;
            await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(4));

            await TapZutrittAktivierenAsync(tapIdsOhneZutritt, principal, progressStep);

            // The manager's collect flag is saved, forced on for both store passes and restored in
            // finally even when storing throws.
            var previousCollectGroupsForStatusUpdate = _berechtigungenManager.CollectGroupsForStatusUpdate;
            try
            {
                _berechtigungenManager.CollectGroupsForStatusUpdate = true;

                // Save the berechtigungen associated to door components which were imported (completely) in the current import
                await StoreBerechtigungAsync(gruppenberechtigungenKomplettimport, newBerechtigungenKomplettimport, true, principal, progressStep);

                // Save the berechtigungen associated to door components which were imported (not completely, but partly) in the current import
                await StoreBerechtigungAsync(gruppenberechtigungenTeilimport, newBerechtigungenTeilimport, false, principal, progressStep);

                // Only the outermost collector flushes: if a caller had already switched
                // collecting on, the outstanding group status update is left to that caller.
                if (!previousCollectGroupsForStatusUpdate)
                {
                    await _berechtigungenManager.UpdateOutstandingGroupStatusAsync(principal, false);
                }
            }
            finally
            {
                _berechtigungenManager.CollectGroupsForStatusUpdate = previousCollectGroupsForStatusUpdate;
            }

            WriteLog("CreateBerechtigungen After Zuordnen", startdatum, "AddBerechtigungenAsync");
        }

        /// <summary>
        /// Sets ZutrittAktiv on the given door components and saves them in chunks, adding one
        /// progress sub-step per component.
        /// </summary>
        private async Task TapZutrittAktivierenAsync(HashSet<long> tapIdsOhneZutritt, Interface.Helper.Authentication.IBlueControlPrincipal principal, SignalR.Progress.ProgressStep progressStep)
        {
            if (tapIdsOhneZutritt.Count < 1)
            {
                return;
            }
            // Chunking and progress use the count of the loaded components rather than the count
            // of requested ids.
            var tapsOhneZutritt = await _tuerkomponentenManager.GetByIdsAsync(tapIdsOhneZutritt);
            // Chunk size is a share of the item count, rounded up and clamped to
            // MinChunkSize..MaxChunkSize; for 250 items and a factor of 0.1, Ceiling gives 25
            // before the clamp. StoreBerechtigungAsync sizes its chunks the same way.
            var chunkSize = Math.Clamp((int)Math.Ceiling(tapsOhneZutritt.Count * TargetChunkSizePercentage), MinChunkSize, MaxChunkSize);
            // chunkCount only feeds the log messages; Chunk itself decides the real split, with a
            // shorter last chunk.
            var chunkCount = Helper.PagingInfo.GetPageCount(chunkSize, tapsOhneZutritt.Count);
            foreach ((int chunkIndex, Datamodell.DbModell.Tuerkomponente[] chunkItems) in tapsOhneZutritt.Values.Chunk(chunkSize).Index())
            {
                LogTapsToActivateZugriffChunks(chunkIndex + 1, chunkCount, chunkItems.Length);
                foreach (Datamodell.DbModell.Tuerkomponente tap in chunkItems)
                {
                    tap.ZutrittAktiv = true;
                }
                // Each chunk is saved by one UpdateRangeAsync call after its items were changed in
                // memory.
                await _tuerkomponentenManager.UpdateRangeAsync(chunkItems, false, principal, true);
                LogEndAdding($"access-functionality on virtual-network-hubs chunk {chunkIndex + 1} of {chunkCount} (size {chunkItems.Length})", "TapZutrittAktivierenAsync");
                progressStep.CurrentSubStep += chunkItems.Length;
                await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(4));
            }
        }

        /// <summary>
        /// Stores door-component rows first and identmedium rows second, each sorted and chunked
        /// separately, so a chunk never mixes both kinds; setAbgeschlossen is passed unchanged to
        /// every chunk.
        /// </summary>
        private async Task StoreBerechtigungAsync(
            List<Datamodell.DTO.AktorZuBerechtigungsgruppeDTO> gruppenberechtigungen,
            List<Datamodell.DTO.GruppenschliessungDTO> newBerechtigungen,
            bool setAbgeschlossen,
            Interface.Helper.Authentication.IBlueControlPrincipal principal,
            SignalR.Progress.ProgressStep progressStep)
        {
            if (gruppenberechtigungen.Count > 0)
            {
                int chunkSize = Math.Clamp((int)Math.Ceiling(gruppenberechtigungen.Count * TargetChunkSizePercentage), MinChunkSize, MaxChunkSize);
                int chunkCount = Helper.PagingInfo.GetPageCount(chunkSize, gruppenberechtigungen.Count);
                // Sorting by group id keeps rows of one group next to each other, so they fall
                // into adjacent chunks.
                foreach ((int chunkIndex, Datamodell.DTO.AktorZuBerechtigungsgruppeDTO[] chunkItems) in gruppenberechtigungen.OrderBy(azg => azg.BerechtigungsgruppeId).Chunk(chunkSize).Index())
                {
                    LogDoorComponentToGroupChunks(chunkIndex + 1, chunkCount, chunkItems.Length);
                    // The identmedium list is empty here; the second loop passes the reverse.
                    await StoreBerechtigungenWithRetryAsync(chunkItems, [], setAbgeschlossen, principal);
                    LogEndAdding($"door components to authorization groups chunk {chunkIndex + 1} of {chunkCount} (size {chunkItems.Length})", "StoreBerechtigungAsync");
                    progressStep.CurrentSubStep += chunkItems.Length;
                    await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(4));
                }
            }

            if (newBerechtigungen.Count > 0)
            {
                int chunkSize = Math.Clamp((int)Math.Ceiling(newBerechtigungen.Count * TargetChunkSizePercentage), MinChunkSize, MaxChunkSize);
                int chunkCount = Helper.PagingInfo.GetPageCount(chunkSize, newBerechtigungen.Count);
                // Identmedium rows are ordered by medium id instead, keeping rows of one medium in
                // adjacent chunks.
                foreach ((int chunkIndex, Datamodell.DTO.GruppenschliessungDTO[] chunkItems) in newBerechtigungen.OrderBy(gs => gs.SchliessmediumId).Chunk(chunkSize).Index())
                {
                    LogIdentmediumToGroupChunks(chunkIndex + 1, chunkCount, chunkItems.Length);
                    await StoreBerechtigungenWithRetryAsync([], chunkItems, setAbgeschlossen, principal);
                    LogEndAdding($"identmedia to authorization groups chunk {chunkIndex + 1} of {chunkCount} (size {chunkItems.Length})", "StoreBerechtigungAsync");
                    progressStep.CurrentSubStep += chunkItems.Length;
                    await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(4));
                }
            }
        }

        /// <summary>
        /// Submits the rows to ZuordnenAsync and, while some fail, submits only the failing rows
        /// again. Each round drops the rows without a matching error; the loop ends when a round
        /// reports no error, when a round drops nothing, or when both lists are empty. E.g. 10 rows
        /// with 3 failures: 7 are dropped and the 3 are retried; if all 3 fail again, nothing is
        /// dropped and the method returns.
        /// </summary>
        private async Task StoreBerechtigungenWithRetryAsync(IReadOnlyCollection<Datamodell.DTO.AktorZuBerechtigungsgruppeDTO> listAktorZuGruppenschliessungZuordnung, IReadOnlyCollection<Datamodell.DTO.GruppenschliessungDTO> listIdentmediumZuGruppenschliessungZuordnung, bool setAbgeschlossen, Interface.Helper.Authentication.IBlueControlPrincipal principal)
        {
            int num;
            List<Datamodell.DTO.BerechtigungDTO> berechtigungDtos;
            do
            {
                // Only the actor-to-group and identmedium-to-group lists are filled; the three
                // other inputs are always empty from this path.
                berechtigungDtos = await _berechtigungenZuordnenWorker.ZuordnenAsync(
                    listAktorZuGruppenschliessungsbausteinZuordnung: [],
                    listGruppenschliessungsbausteinZuGruppenschliessungZuordnung: [],
                    listAktorZuGruppenschliessungZuordnung,
                    listIdentmediumZuGruppenschliessungZuordnung,
                    [],
                    principal,
                    setAbgeschlossen: setAbgeschlossen);
                // Every failing result is logged before deciding whether to retry.
                bool hasFehler = false;
                foreach (var berechtigung in berechtigungDtos.Where(b => b.FehlerVerarbeitung is not null))
                {
                    hasFehler = true;
                    LogBerechtigungSpeichernFehler(berechtigung);
                }
                if (!hasFehler)
                {
                    break;
                }

                // RemoveWhere drops rows for which no failing result matches, so only failed rows
                // remain. Actor rows match on AktorId, BerechtigungsgruppeId and
                // BerechtigungsgruppenbausteinId, identmedium rows on SchliessmediumId and
                // BerechtigungsgruppeId, and a result counts only if its runtime type is the
                // matching DTO. If the errors match no row at all, every row is dropped and the
                // while condition ends the loop.
                num = RemoveWhere(ref listAktorZuGruppenschliessungZuordnung,
                    azb => !berechtigungDtos.Exists(
                        b => b.FehlerVerarbeitung is not null 
                             && b is Datamodell.DTO.AktorZuBerechtigungsgruppeDTO aktorZuBerechtigungsgruppeDTO 
                             && aktorZuBerechtigungsgruppeDTO.AktorId == azb.AktorId 
                             && aktorZuBerechtigungsgruppeDTO.BerechtigungsgruppeId == azb.BerechtigungsgruppeId 
                             && aktorZuBerechtigungsgruppeDTO.BerechtigungsgruppenbausteinId == azb.BerechtigungsgruppenbausteinId))
                    + RemoveWhere(ref listIdentmediumZuGruppenschliessungZuordnung,
                        azb => !berechtigungDtos.Exists(
                            b => b.FehlerVerarbeitung is not null 
                                && b is Datamodell.DTO.GruppenschliessungDTO gruppenschliessungDTO 
                                && gruppenschliessungDTO.SchliessmediumId == azb.SchliessmediumId 
                                && gruppenschliessungDTO.BerechtigungsgruppeId == azb.BerechtigungsgruppeId));
                // A round that dropped nothing would send the identical rows again, so the method
                // stops here.
                if (num == 0)
                {
                    return;
                }
            }
            while (listAktorZuGruppenschliessungZuordnung.Count > 0 || listIdentmediumZuGruppenschliessungZuordnung.Count > 0);

            // Rebinds the caller's variable to a new array of the kept items and returns how many
            // were dropped; the passed collection itself is not modified, so the chunk arrays from
            // StoreBerechtigungAsync stay intact.
            static int RemoveWhere<T>(ref IReadOnlyCollection<T> items, Func<T, bool> predicate)
            {
                T[] remaining = [.. items.Where(item => !predicate(item))];
                int removed = items.Count - remaining.Length;
                items = remaining;
                return removed;
            }
        }
    }
}
