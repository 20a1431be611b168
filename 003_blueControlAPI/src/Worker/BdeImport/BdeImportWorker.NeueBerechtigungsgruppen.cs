/*
 * Helpers for importing a BDE file. They turn the imported permissions into permission groups,
 * check the license and the actuator count per design, fill in battery data and queue follow-up
 * transactions. CreateAllBerechtigungsgruppen groups locking media that open the same door
 * components. CreateNewBerechtigungsgruppenAsync then names those groups with numeric suffixes,
 * gives them temporary negative ids and links actuators and media to them through those ids. It
 * then bulk-inserts the groups and replaces the temporary ids with the ids read from the inserted
 * entities. ExpandBerechtigungenForBe61 has to run before the grouping to affect it.
 */
using AutoMapper;
using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BatterietypDTO;
using static blueControlAPI.Datamodell.DTO.LizenzDTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm.Info;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker.BdeImport;

public partial class BdeImportWorker : IBdeImportWorker
{
    private void CreateTransactionsInBackgroundTask(List<Tuerkomponente> newTuerkomponenten,
        List<Schliessmedium> newSchliessmedien, HashSet<int>? komponentenIdsTeilimport)
    {
        // Offline door components (OnlineKomponente false) count as the autoclosing set.
        HashSet<long> newTkKomponentenMitAutoclosingIds = newTuerkomponenten.Where(tk => !tk.OnlineKomponente)
            .Select(tk => tk.Id).ToHashSet();
        HashSet<long> newTkKomponentenMitTTIds = newTuerkomponenten.Where(tk => tk.TouchTerminalId.HasValue)
            .Select(tk => tk.Id).ToHashSet();
        // Despite the variable name, this set holds Schliessmedium ids, taken from media flagged
        // with Aufbuchung.
        HashSet<long> newTkKomponentenMitDHIds = newSchliessmedien.Where(im => im.Aufbuchung)
            .Select(im => im.Id).ToHashSet();

        // No task is queued when all three sets are empty. A task is queued if at least one set
        // has entries, and the other sets are then passed even if empty.
        if (newTkKomponentenMitAutoclosingIds.Count == 0 &&
            newTkKomponentenMitTTIds.Count == 0 &&
            newTkKomponentenMitDHIds.Count == 0)
        {
            return;
        }

        var bdeTransaktionsBackgroundTask = new CreateBdeTransaktionsBackgroundTask(_apiEnvironment.GetAnlage(),
            newTkKomponentenMitAutoclosingIds, newTkKomponentenMitTTIds, newTkKomponentenMitDHIds,
            komponentenIdsTeilimport);
        // The task is only queued here and runs later. This method neither waits for it nor sees
        // whether it fails.
        _backgroundQueue.Enqueue(bdeTransaktionsBackgroundTask);
    }

    private static void CheckAnzahlAktoren(Bauformen bauform, int anzahlAktoren)
    {
        // Bauform values not listed here pass without any check on the actuator count.
        switch (bauform)
        {
            case Bauformen.MdeS:
            case Bauformen.MdeRs:
            case Bauformen.MdeWs:
            case Bauformen.MdeEs:
            case Bauformen.ZkH5SS:
                // The four MDE forms and ZkH5SS must have exactly one actuator, so 0 or 2 both
                // throw.
                if (anzahlAktoren != 1)
                    throw new BdeNumberOfAktorenIncorrect();
                break;
            case Bauformen.Offlineleser:
                // An Offlineleser needs at least two actuators and has no upper limit.
                if (anzahlAktoren < 2)
                    throw new BdeNumberOfAktorenIncorrect();
                break;
        }
    }

    private async Task SetBatteriedatenAsync(IReadOnlyList<BatteryParameters> batteryTable,
        Tuerkomponente tuerkomponente, BdeTuerkomponente bdeItem)
    {
        // Importing resets the remaining capacity to 100 and takes the last battery change date
        // from the BDE record.
        tuerkomponente.BatterieRestkapazitaet = 100;
        tuerkomponente.BatterieLetzterWechsel = bdeItem.Batteriewechsel;

        // The in-memory table is searched first, matching type id, table version and component
        // type together. The comm worker lookup only runs when no row matches or the matching row
        // has a null entry.
        BatteryTableEntry batteryTableEntry = batteryTable.FirstOrDefault(e =>
            e.Id == bdeItem.BmBatterieTypeId && e.TableVersion == bdeItem.BmTableversion &&
            e.CompType == (uint)bdeItem.BmComponentType)?.BatteryTableEntry ??
                                              await _commTuerkomponentenWorker.FindBatteryTableEntryAsync(
                                                  bdeItem.BmBatterieTypeId, bdeItem.BmTableversion,
                                                  _mapper.Map<CommTuerkomponenteDTO>(tuerkomponente));

        _commTuerkomponentenWorker.SetBatteryTypeInTuerkomponente(batteryTableEntry, tuerkomponente);
        TuerkomponentenManager.UpdateParsedVersions(tuerkomponente);
        // Every hardware and firmware version field must be non-null at this point, because
        // casting a null int? to int throws InvalidOperationException.
        var newerBatteryTypes = BatterietypenManager.GetNewerBatteryParameters(
            batteryTable,
            BatteryParameters.FromBatteryTableEntry(batteryTableEntry),
            tuerkomponente.KomponentenTyp,
            new VersionTriplet((int)tuerkomponente.HardwareversionSystemId!,
                (int)tuerkomponente.HardwareversionTypId!,
                (int)tuerkomponente.HardwareversionIteration!),
            new VersionTriplet((int)tuerkomponente.FirmwareversionMajor!, (int)tuerkomponente.FirmwareversionMinor!,
                (int)tuerkomponente.FirmwareversionPatch!));
        if (newerBatteryTypes.Count > 0)
        {
            // When newer battery types exist, the last element of the returned list becomes the
            // new type, and the largest UpdateTiming among all of them is stored.
            tuerkomponente.NeueBatterietypId = newerBatteryTypes[^1].Id;
            tuerkomponente.BatterieTypUpdateTiming = newerBatteryTypes.Max(bp => bp.UpdateTiming);
        }
    }

    private async Task CheckBdeLizenzAsync(BdeDateiheader.BasicLicenceVersions basicLicenceVersion)
    {
        // A Basic file only fits a Basic site. An Advanced or Ultimate file fits an Advanced
        // or Ultimate site. Any other header value is rejected.
        bool license = basicLicenceVersion switch
        {
            BdeDateiheader.BasicLicenceVersions.Basic => (await _anlagenInfo.GetBasislizenzAsync()) ==
                                                         Basislizenzen.Basic,
            BdeDateiheader.BasicLicenceVersions.Advanced or BdeDateiheader.BasicLicenceVersions.Ultimate => (await
                _anlagenInfo.GetBasislizenzAsync()) is Basislizenzen.Advanced or Basislizenzen.Ultimate,
            _ => false
        };
        if (!license)
            throw new BdeIncompatibleLicenseException();
    }

    private async Task<int> GetBerechtigungsgruppenCounterAsync(string berechtigungsgruppenPrefix,
        string prefixSeparator)
    {
        // Only names that equal the prefix exactly or continue with prefix plus separator are
        // loaded, so "Halle" does not pick up "Hallenbad".
        List<string> gruppenbezeichnungen = await _apiEnvironment.DbContext.Berechtigungsgruppen.Where(ber =>
                ber.Gruppenbezeichnung.StartsWith(berechtigungsgruppenPrefix) &&
                (ber.Gruppenbezeichnung.Equals(berechtigungsgruppenPrefix) ||
                 ber.Gruppenbezeichnung.StartsWith(berechtigungsgruppenPrefix + prefixSeparator)))
            .Select(ber => ber.Gruppenbezeichnung).ToListAsync();

        // ReSharper disable once MergeIntoPattern
        return gruppenbezeichnungen.Select(gruppenbezeichnung =>
        {
            // The part after the prefix is trimmed at the end, so a bare prefix with trailing
            // blanks also counts as number 1.
            ReadOnlySpan<char> remainingSuffix =
                gruppenbezeichnung.AsSpan(berechtigungsgruppenPrefix.Length).TrimEnd();
            if (remainingSuffix.Length == 0)
            {
                return 1;
            }

            // Only the text after the last separator is parsed. For example, "Halle_2_5" yields 5
            // and "Halle_x" yields null, which Max ignores.
            int lastIndex = remainingSuffix.LastIndexOf(prefixSeparator.AsSpan());
            ReadOnlySpan<char> lastPart = lastIndex >= 0
                ? remainingSuffix.Slice(lastIndex + prefixSeparator.Length)
                : remainingSuffix;

            // Example with prefix "Halle": names "Halle", "Halle_3" and "Halle_x" map to 1, 3 and
            // null, so the result is 3. With no parsable name, Max on int? gives null, hence 0.
            return int.TryParse(lastPart, out int suffix) ? suffix : (int?)null;
        }).Max() ?? 0;
    }

    /// <summary>
    /// Erstellt alle benötigten Daten für die Berechtigungsgruppe.
    /// Was bedeutet, dass Berechtigungsgruppen basierend auf ihren Aktoren und Schliessmedien erstellt werden.
    /// </summary>
    /// <returns>
    /// Ein Tupel für jede Berechtigungsgruppe.
    /// Item1 = BdeGroupId<br/>
    /// Item2 = Berechtigte Aktoren (BdeKomponente.Id's)<br/>
    /// Item3 = Berechtigte Schließmedien (BdeSchliessmedium.Id's), nach Bezeichnung gruppiert<br/>
    /// </returns>
    private List<(int bdeGroupId, HashSet<int> komponentenIds, Dictionary<string, HashSet<int>>
        schliessmedienIdsCategorizedByBezeichnung)> CreateAllBerechtigungsgruppen(BdeImportDaten importDaten)
    {
        LogBeginMethod(nameof(CreateAllBerechtigungsgruppen));
        List<(int, HashSet<int> komponentenIds, Dictionary<string, HashSet<int>> schliessmedienIdsCategorizedByBezeichnung
            )> result = [];
        // The lookup collects the door component ids for each Schliessmedium id, so each key holds
        // the full set of components that one medium may open.
        var berechtigungenLookup = importDaten.UploadDaten.BdeKomponentenberechtigungen
            .ToLookup(b => b.SchliessmedienId, b => b.TuerkomponentenId);
        // Group ids are handed out from 1 in the order in which a new component set first appears.
        int uniqueBerechtigungenGroupCount = 1;
        foreach (var komponentenberechtigungen in berechtigungenLookup)
        {
            var schliessmediumId = komponentenberechtigungen.Key;
            // Duplicate permissions for the same medium and component collapse in the set.
            var berechtigungenFuerIdentmedium = komponentenberechtigungen.ToHashSet();
            // The category key joins Beschreibung1 and Beschreibung2 and trims the result. A
            // medium without a matching BdeSchliessmedium lands in the empty-string category.
            string creatorBezeichnung = importDaten.UploadDaten.BdeSchliessmedien.TryGetFirst(
                im => im.SchliessmediumId == schliessmediumId,
                out var bezeichnung)
                ? $"{bezeichnung.Beschreibung1.AsSpan().TrimStart()}{bezeichnung.Beschreibung2.AsSpan().TrimEnd()}"
                    .Trim()
                : string.Empty;
            // Media with equal component sets share a group, regardless of order. For example, A
            // {1,2} and B {2,1} go to group 1, and C {3} becomes group 2. Each medium scans all
            // groups found so far. The tuple is a copy, but its dictionary and sets are shared
            // references, so the changes below reach the entry in result.
            if (result.TryGetFirst(entry => entry.komponentenIds.SetEquals(berechtigungenFuerIdentmedium), out var eintrag))
            {
                if (eintrag.schliessmedienIdsCategorizedByBezeichnung.TryGetValue(creatorBezeichnung,
                        out var schliessmedienId))
                {
                    schliessmedienId.Add(schliessmediumId);
                }
                else
                {
                    eintrag.schliessmedienIdsCategorizedByBezeichnung.Add(creatorBezeichnung, [schliessmediumId]);
                }
            }
            else
            {
                result.Add((uniqueBerechtigungenGroupCount++, berechtigungenFuerIdentmedium,
                    new Dictionary<string, HashSet<int>> { { creatorBezeichnung, [schliessmediumId] } }));
            }
        }

        LogEndMethod(nameof(CreateAllBerechtigungsgruppen));
        return result;
    }

    /// <summary>
    /// Expands the <see cref="BdeImportDaten"/> so that BE61 is permitted on OD61 as well
    /// </summary>
    private static void ExpandBerechtigungenForBe61(BdeImportDaten importDaten)
    {
        // Maps each BE61 component id to its TuerkomponentenId2 partner. ToDictionary throws if
        // two BE61 rows share a TuerkomponentenId.
        Dictionary<int, int> be61OD61Map = importDaten.UploadDaten.BdeTuerkomponenten
            .Where(tk => tk.BmComponentType == ComponentType.Be61)
            .ToDictionary(tk => tk.TuerkomponentenId, tk => tk.TuerkomponentenId2);

        if (be61OD61Map.Count < 1)
            return;

        MutableListSegment<BdeKomponentenberechtigung> berechtigungen =
            new(importDaten.UploadDaten.BdeKomponentenberechtigungen);
        foreach (var berechtigung in berechtigungen)
        {
            // Each permission on a BE61 gets a copy for the partner component, with the same
            // medium and Berechtigungsart.
            if (be61OD61Map.TryGetValue(berechtigung.TuerkomponentenId, out int od61KomponentenId))
            {
                BdeKomponentenberechtigung od61Berechtigung = new()
                {
                    SchliessmedienId = berechtigung.SchliessmedienId, TuerkomponentenId = od61KomponentenId,
                    Berechtigungsart = berechtigung.Berechtigungsart
                };

                berechtigungen.AddAfterSegment(od61Berechtigung);
            }
        }
    }

    /// <summary>
    /// Erstellt alle benötigten Berechtigungsgruppen und zeitlichen Zugangsberechtigungen
    /// </summary>
    /// <param name="gruppenberechtigungen">Referenz auf existierende AktorZuBerechtigungsgruppe-Liste</param>
    /// <param name="newBerechtigungen">Referenz auf existierende GruppenschliessungDTO.RequestDTO-Liste</param>
    private async Task CreateNewBerechtigungsgruppenAsync(long auftragsnummer,
        List<(int bdeGroupId, HashSet<int> komponentenIds, Dictionary<string, HashSet<int>>
            schliessmedienIdsCategorizedByBezeichnung)> neueBerechtigungsgruppen, HashSet<int> mergedTkKomponentenIds,
        Dictionary<int, (long Id, long AktorTyp)> tuerkomponenteIdToIds, HashSet<int> mergedWhSchliessmedienIds,
        List<AktorZuBerechtigungsgruppeDTO> gruppenberechtigungen, List<GruppenschliessungDTO> newBerechtigungen,
        IBlueControlPrincipal principal, ProgressStep progressStep)
    {
        LogBeginMethod(nameof(CreateNewBerechtigungsgruppenAsync));

        // Caches the last number used for each name prefix within this import, so repeated
        // prefixes keep counting without querying the database again.
        Dictionary<string, int> berechtigungsgruppenCounterByPrefix = new();
        // Temporary ids run -1, -2, ... and stand in for the group ids in the DTO lists until the
        // real ids are known after the insert.
        long temporaereIdCounter = 0;
        Dictionary<long, Berechtigungsgruppe> neuAngelegteBerechtigungsgruppen = new();

        foreach (var (bdeGroupId, komponentenIds, schliessmedienIdsCategorizedByBezeichnung) in neueBerechtigungsgruppen)
        {
            // Only components that are part of the merged set stay in the group. A group may still
            // be created with no components left.
            IReadOnlySet<int> filteredGroupTkKomponentenIds = komponentenIds.Intersect(mergedTkKomponentenIds).AsReadOnlySet();

            foreach (var (bezeichnungsPrefix, schliessmedienIds) in schliessmedienIdsCategorizedByBezeichnung)
            {
                string gruppenPrefix = bezeichnungsPrefix;
                IReadOnlySet<int> filteredGroupWhSchliessmedienIds =
                    schliessmedienIds.Intersect(mergedWhSchliessmedienIds).AsReadOnlySet();

                // A category whose media all fall outside the merged set produces no group.
                if (filteredGroupWhSchliessmedienIds.Count < 1)
                    continue;

                bool keinPrefix = string.IsNullOrEmpty(gruppenPrefix);
                if (keinPrefix)
                {
                    gruppenPrefix = BerechtigungsgruppenPrefix;
                }

                int counter = await GetBezeichnungsCounterAsync(gruppenPrefix, berechtigungsgruppenCounterByPrefix);

                // Example: if "Halle" does not exist yet, the first group is named "Halle" and the
                // next one in this run "Halle_2". Without a description, the default prefix is
                // always suffixed, starting at "_1" when none exist.
                string groupName = keinPrefix || counter > 1 ? $"{gruppenPrefix}{"_"}{counter}" : gruppenPrefix;

                long temporaereId = --temporaereIdCounter;
                neuAngelegteBerechtigungsgruppen.Add(temporaereId, new Berechtigungsgruppe
                {
                    Gruppenbezeichnung = groupName, BdeAuftragsnummer = auftragsnummer, BdeGroupId = bdeGroupId
                });

                // Only the first remaining medium is logged for the group.
                LogBerechtigungsgruppeIdentmedium(filteredGroupWhSchliessmedienIds.First(), bdeGroupId, temporaereId);

                await AddTkKomponentenToBerechtigungsgruppeAsync(filteredGroupTkKomponentenIds, temporaereId,
                    tuerkomponenteIdToIds, gruppenberechtigungen);

                foreach (int whSchliessmediumId in filteredGroupWhSchliessmedienIds)
                {
                    // A missing medium aborts the method before any group has been inserted,
                    // leaving the DTO lists partly filled with temporary ids.
                    Schliessmedium schliessmedium = await _schliessmedienManager.GetByWhSchliessmediumIdAsync(whSchliessmediumId) ??
                                                    throw new SchliessmediumNotFoundInDb();
                    newBerechtigungen.Add(CreateSchliessmedienBerechtigung(temporaereId, schliessmedium.Id));
                }

                // Send progress every 50th time to avoid flooding the websocket connection and overload the client side js
                progressStep.CurrentSubStep++;
                // The sub-step counts one per category processed, and progress is sent on every
                // 50th.
                if (progressStep.CurrentSubStep % 50 == 0)
                    await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(4));
            }
        }

        if (neuAngelegteBerechtigungsgruppen.Count > 0)
        {
            // Calculate the batch size per iteration for bulk insert operation
            int chunkSize = Math.Clamp(
                (int)Math.Ceiling(neuAngelegteBerechtigungsgruppen.Count * TargetChunkSizePercentage), MinChunkSize,
                MaxChunkSize);

            // Do bulk insert for the new berechtigungsgruppen in chunks and send progress actions inbetween
            foreach (Berechtigungsgruppe[] berechtigungsgruppenChunk in neuAngelegteBerechtigungsgruppen.Values.Chunk(chunkSize))
            {
                // The groups are inserted in the order in which they were created.
                await _berechtigungsgruppenManager.AddRangeAsync(berechtigungsgruppenChunk, principal, false);

                // Each inserted group adds one more sub-step on top of the per-category count.
                progressStep.CurrentSubStep += berechtigungsgruppenChunk.Length;
                await _messageBroker.SendProgress(progressStep.CopyWithSubProgressScaledIntoTotal(4));
            }

            // Set the real berechtigungsgruppenIds for the new berechtigungsgruppen
            foreach (AktorZuBerechtigungsgruppeDTO berechtigungsgruppenBerechtigung in gruppenberechtigungen)
            {
                if (neuAngelegteBerechtigungsgruppen.TryGetValue(
                        berechtigungsgruppenBerechtigung.BerechtigungsgruppeId,
                        out Berechtigungsgruppe? berechtigungsgruppe))
                {
                    berechtigungsgruppenBerechtigung.BerechtigungsgruppeId = berechtigungsgruppe.Id;
                }
            }

            // Set the real berechtigungsgruppenIds for the new berechtigungsgruppen
            foreach (GruppenschliessungDTO newBerechtigung in newBerechtigungen)
            {
                if (neuAngelegteBerechtigungsgruppen.TryGetValue(newBerechtigung.BerechtigungsgruppeId,
                        out Berechtigungsgruppe? berechtigungsgruppe))
                {
                    newBerechtigung.BerechtigungsgruppeId = berechtigungsgruppe.Id;
                }
            }
        }

        LogEndMethod(nameof(CreateNewBerechtigungsgruppenAsync));
    }

    private async Task<int> GetBezeichnungsCounterAsync(string gruppenPrefix, Dictionary<string, int> cache)
    {
        if (!cache.TryGetValue(gruppenPrefix, out int counter))
        {
            // Only the first request for a prefix queries the database. The stored value is the
            // highest number already taken, or 0 if none is.
            counter = await GetBerechtigungsgruppenCounterAsync(gruppenPrefix, "_");
        }

        // Storing the incremented value means each later call for the same prefix returns the next
        // number, for example 1, 2, 3 when the database has none.
        cache[gruppenPrefix] = ++counter;
        return counter;
    }

    private async Task AddTkKomponentenToBerechtigungsgruppeAsync(
        IReadOnlyCollection<int> filteredGroupTkKomponentenIds, long berechtigungsgruppenId,
        Dictionary<int, (long Id, long AktorTyp)> tuerkomponenteIdToIds,
        List<AktorZuBerechtigungsgruppeDTO> gruppenberechtigungen)
    {
        // For each component, the first actor found for it gets a link to the group through the
        // temporary group id.
        foreach (int tkKomponentenId in filteredGroupTkKomponentenIds)
        {
            (long Id, long AktorTyp) kompAktorIds =
                await GetFirstAktorByKomponentenIdAsync(tkKomponentenId, tuerkomponenteIdToIds);
            gruppenberechtigungen.Add(CreateAktorBerechtigung(berechtigungsgruppenId, kompAktorIds.AktorTyp,
                kompAktorIds.Id));
        }
    }
}
