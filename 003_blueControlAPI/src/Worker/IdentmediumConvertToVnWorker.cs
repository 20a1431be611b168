using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace blueControlAPI.Worker
{
    /// <summary>
    /// Worker-Klasse für die Konvertierung von Identmedien von der alten Offline-Welt in das virtuelle Netzwerk.
    /// </summary>
    public class IdentmediumConvertToVnWorker : IIdentmediumConvertToVnWorker
    {
        private IApiEnvironment _apiEnvironment;
        private readonly IBerechtigungenManager _berechtigungenManager;
        private readonly ISchliessmedienManager _identmedienManager;
        private readonly MainMessageBroker _messageBroker;
        private readonly ITransaktionenManager _transaktionenManager;
        private readonly ITuerkomponentenManager _tuerkomponentenManager;
        private readonly TimeProvider _timeProvider;

        /// <summary>
        /// Die Mindestversion der Tür­kom­po­nenten-Firmware, für die das Flag zum Ignorieren der TK-Berechtigung gesetzt werden kann.
        /// Diese Firmware-Version unterstützt wieder Einzelschließungen.
        /// </summary>
        public static readonly VersionTriplet MinOfflineTuerkomponenteFirmwareForTkBerechtigungIgnorierenFlag = new(1, 1, 0);

        // Map an einer zentralen Stelle halten, um von Offline- auf VN-Berechtigungsart zu konvertieren.
        // So bleibt die Logik gekapselt, und falls neue Berechtigungsarten dazu kommen, müssen entsprechende Stellen nicht mehrfach angepasst werden.
        private static readonly ImmutableDictionary<BerechtigungsArtEinzelschliessung, BerechtigungsArtEinzelschliessung> BerechtigungsartenOfflineToVnMapping = new Dictionary<BerechtigungsArtEinzelschliessung, BerechtigungsArtEinzelschliessung>
        {
            { BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp1, BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp1 },
            { BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp2, BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp2 },
            { BerechtigungsArtEinzelschliessung.EinzelschliessungOffLineZp3, BerechtigungsArtEinzelschliessung.EinzelschliessungVnZp3 },
            { BerechtigungsArtEinzelschliessung.EmaBerechtigungOffline, BerechtigungsArtEinzelschliessung.EmaBerechtigungVn },
            { BerechtigungsArtEinzelschliessung.NegativschliessungOffLine, BerechtigungsArtEinzelschliessung.NegativschliessungVn },
            { BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp1, BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp1 },
            { BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp2, BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp2 },
            { BerechtigungsArtEinzelschliessung.GruppenberechtigungOffLineZp3, BerechtigungsArtEinzelschliessung.GruppenberechtigungVnZp3 }
        }.ToImmutableDictionary();

        /// <summary>
        /// Initialisiere eine neue Instanz des <see cref="IdentmediumConvertToVnWorker"/> Typs.
        /// </summary>
        /// <param name="apiEnvironment">BlueControl API-Umgebung.</param>
        public IdentmediumConvertToVnWorker(IApiEnvironment apiEnvironment)
        {
            _apiEnvironment = apiEnvironment;
            _berechtigungenManager = _apiEnvironment.ResolveService<IBerechtigungenManager>();
            _identmedienManager = _apiEnvironment.ResolveService<ISchliessmedienManager>();
            _messageBroker = _apiEnvironment.ResolveService<MainMessageBroker>();
            _transaktionenManager = _apiEnvironment.ResolveService<ITransaktionenManager>();
            _tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
            _timeProvider = _apiEnvironment.ResolveService<TimeProvider>();
        }

        /// <summary>
        /// Prüft zu konvertierende Identmedien auf Einhaltung der Vorbedingungen für die Konvertierung.
        /// </summary>
        /// <inheritdoc />
        public async Task<CheckIdentmedienConvertToVnPreconditionsDTO> CheckPreconditionsAsync()
        {
            var minFirwareVersion = MinOfflineTuerkomponenteFirmwareForTkBerechtigungIgnorierenFlag;

            // Alle Tür­kom­po­nen­ten ermitteln, die in Betrieb und nicht defekt sind und eine Firmware-Version unterhalb der konfigurierten Mindestversion haben.
            var outdatedFirmwareTuerkomponenten = _tuerkomponentenManager.BuildNotDefectOfflineTuerkomponenteWithFirmwareBelowPredicate(minFirwareVersion);
            // Only the WHU-IDs are loaded. They are all that is needed to look up the released
            // updates.
            List<long> tuerkomponentenWhUids = await _tuerkomponentenManager.EntityDbSet.Where(outdatedFirmwareTuerkomponenten).Select(tk => tk.LanbeNex).ToListAsync();
            // Wenn es keine Tür­kom­po­nen­ten gibt, die ein Firmware-Update benötigen, dann ist dieses nicht erforderlich.
            if (tuerkomponentenWhUids.Count == 0)
            {
                // There is no outdated component, so the conversion needs no update and can
                // proceed.
                return CheckIdentmedienConvertToVnPreconditionsDTO.FirmwareupdateNotNecessary();
            }

            // Die Firmwarestände, die aktuell bereits zur Installation freigegeben sind.
            Dictionary<long, VersionTriplet> availableTuerkomponentenFirmwareupdates = GetLatestAvailableFirmwareupdates(tuerkomponentenWhUids);

            // Wenn alle relevanten Tür­kom­po­nen­ten bereits mit einer passenden Mindestversion freigegeben sind, ist kein (weiteres) Update nötig.
            if (tuerkomponentenWhUids.All(lanbenex => availableTuerkomponentenFirmwareupdates.TryGetValue(lanbenex, out VersionTriplet availableFwVersion) && availableFwVersion >= minFirwareVersion))
            {
                return CheckIdentmedienConvertToVnPreconditionsDTO.FirmwareupdateAvailableForInstallation();
            }

            // Wenn es noch nicht zur Installation freigegeben Firmwareupdates gibt,
            // dann wird geprüft, ob dieses erstmal zum Download angeboten wird.
            var firmwareDownloadService = _apiEnvironment.ResolveService<IFirmwareupdateDownloadService>();
            string downloadFilename = firmwareDownloadService.GetUpdateFilename(KnownFirmwareupdateBundle.IdentmediumConvertToVn);
            (bool available, Uri downloadUrl) = await firmwareDownloadService.IsUpdateFileAvailableForDownloadAsync(downloadFilename);
            // The download URL is passed on in both cases, so the client can show it even when the
            // file is not available.
            return available
                ? CheckIdentmedienConvertToVnPreconditionsDTO.FirmwareupdateAvailableForDownload(downloadUrl.AbsoluteUri)
                : CheckIdentmedienConvertToVnPreconditionsDTO.FirmwareupdateUnavailableAndDownloadNotPossible(downloadUrl.AbsoluteUri);
        }

        /// <summary>
        /// Ermittelt für die angegebenen Tür­kom­po­nen­ten-WHU-IDs die jeweils aktuell bereitstehenden Firmware-Updates und gibt diese als Dictionary zurück.
        /// </summary>
        /// <param name="tuerkomponentenWhUids">WHU-IDs der relevanten Tür­kom­po­nen­ten.</param>
        private Dictionary<long, VersionTriplet> GetLatestAvailableFirmwareupdates(IReadOnlyCollection<long> tuerkomponentenWhUids)
        {
            var firmwareupdatesManager = _apiEnvironment.ResolveService<IFirmwareupdatesManager>();
            var firmwareupdatesForTuerkomponenten = firmwareupdatesManager.GetFirmwareupdatesForTuerkomponentenWhUids(tuerkomponentenWhUids).Select(it => new
            {
                tuerkomponentenWhUids = it.Item1.LanbeNex,
                Firmwareupdate = new VersionTriplet(it.Item2.FwVersionMajor, it.Item2.FwVersionMinor, it.Item2.FwVersionPatch)
            });

            var latestFirmwareupdates = new Dictionary<long, VersionTriplet>();
            foreach (var itm in firmwareupdatesForTuerkomponenten)
            {
                // Only the highest version per WHU-ID is kept. Example: updates 1.0.5 and 1.1.0
                // for the same component give 1.1.0.
                if (!latestFirmwareupdates.TryGetValue(itm.tuerkomponentenWhUids, out VersionTriplet tmpHighestVersion) || tmpHighestVersion < itm.Firmwareupdate)
                {
                    latestFirmwareupdates[itm.tuerkomponentenWhUids] = itm.Firmwareupdate;
                }
            }
            return latestFirmwareupdates;
        }

        /// <inheritdoc />
        public async Task<IdentmedienConvertToVnResultDTO> ConvertToVnAsync(List<(Schliessmedium schliessmedium, SchliessmediumDTO dto)> identmedien)
        {
            // The step total is the requested count, including media that are removed later.
            // CurrentStep can therefore end below the total, and FinishProgressAndSendAsync marks
            // the progress as finished anyway.
            var progress = new ProgressStep(identmedien.Count, 0, _apiEnvironment.Loc.ValueForKey(L10n.IdentmedienFuerVirtuellesNetzwerkAktivieren));
            await SendProgressAsync(progress);

            // The ID set is taken before unsuitable media are removed.
            // RemoveAndCountInapplicableIdentmedien removes the same IDs from it, so it stays in
            // step with the list.
            var identmedienIds = identmedien.Select(im => im.Item1.Id).ToHashSet();

            var result = new IdentmedienConvertToVnResultDTO
            {
                IdentmedienConversionRequestedCount = identmedien.Count,
                Preconditions = await CheckPreconditionsAsync()
            };
            // Any firmware result other than Ok stops the run before anything is changed. All
            // requested media are then reported as not converted, and the progress is still closed
            // so clients do not wait.
            if (result.Preconditions.Firmwareupdate != CheckIdentmedienConvertToVnPreconditionsDTO.OfflineTuerkomponentenFirmwareupdate.NotNecessary)
            {
                result.IdentmedienNotConvertedForOtherReasonsCount = result.IdentmedienConversionRequestedCount;
                await FinishProgressAndSendAsync(progress);
                return result;
            }
            // Defect, locked and Aufbuchung counts are only gathered once the firmware check has
            // passed. If it fails, every requested medium is counted under other reasons instead.
            RemoveAndCountInapplicableIdentmedien(identmedien, identmedienIds, result);

            if (identmedien.Count == 0)
            {
                await FinishProgressAndSendAsync(progress);
                return result;
            }

            var offlineEinzelschliessungen = await GetRelevantOfflineEinzelschliessungenAsync(identmedienIds);

            IBlueControlPrincipal principal = _apiEnvironment.GetUserPrincipal();
            var aktionenManager = _apiEnvironment.ResolveService<ISchliessmedienAktionenManager>();
            var systemprotokoll = _apiEnvironment.ResolveService<ISystemprotokollWriter>();

            // The transaction may be null. In that case neither commit nor rollback happens here,
            // and all writes below, including the saved backups, depend on the surrounding
            // context.
            await using var transaction = await _apiEnvironment.DbContext.BeginTransactionIfNeededAsync();
            try
            {
                foreach ((Schliessmedium identmedium, SchliessmediumDTO dto) in identmedien)
                {
                    progress.CurrentStep++;
                    // The placeholder {{lanbenex}} in the localized text is replaced with the WHU-ID
                    // of the current medium.
                    progress.Message = _apiEnvironment.Loc.ValueForKey(L10n.IdentmediumXYFuerVirtuellesNetzwerkAktivieren).Replace("{{lanbenex}}", identmedium.LanbeNex.ToString());
                    await SendProgressAsync(progress);

                    if (offlineEinzelschliessungen.Contains(identmedium.Id))
                    {
                        // The lookup returns an empty sequence for unknown keys. The Contains
                        // check skips the backup and conversion work for media that have no
                        // relevant offline locks.
                        await BackupAndConvertOfflineEinzelschliessungenAsync(offlineEinzelschliessungen[identmedium.Id].ToList(), principal);
                    }

                    // Setze alle für VN relevanten Werte des Identmediums.
                    CopyConvertToVnValuesFromDto(identmedium, dto);

                    // Berechne die zusammengesetzten Identmedien-Daten (Zeitrelevanz, Bits, Gültigkeit nach Zeitprofil, A1, A2)
                    await _identmedienManager.ComplementAndCalculateVnSpecificIdentmediumValuesAsync(identmedium);

                    // Setze die Physische AId auf den nächsten verfügbaren Wert.
                    identmedium.AId = _identmedienManager.GetNextSchliessmediumAId(identmedium);

                    // This flag is only set in memory here. It is written together with all other
                    // media in UpdateRangeAsync after the loop.
                    identmedium.InVnKonvertiert = true;
                    await systemprotokoll.WriteProtokollAsync(SystemEreignisGruppe.Schliessmedien, SystemEreignis.SchliessmediumConvertToVn, identmedium.LanbeNex.ToString(), principal);
                    await aktionenManager.LogAktionAsync(SchliessmediumAktionDTO.Type.ConvertedToVn, identmedium.Id, principal: principal);

                    ++result.IdentmedienConvertedCount;
                }

                // All media are persisted in one call after the loop. Sending to online door
                // components only starts after this, so none are sent if an earlier medium fails.
                await _identmedienManager.UpdateRangeAsync(identmedien.ValueView(im => im.Item1), false, principal);

                foreach ((Schliessmedium identmedium, SchliessmediumDTO _) in identmedien)
                {
                    await _identmedienManager.SendIdentmediumToRelevantOnlineTuerkomponentenAsync(identmedium, true);
                }

                if (transaction != null)
                {
                    await transaction.CommitAsync();
                }
            }
            catch (Exception e)
            {
                if (transaction != null)
                {
                    await transaction.RollbackAsync();
                }

                ExceptionHandler.HandleException(e);
                // The exception is rethrown after the rollback and handling, so the caller sees
                // the failure and receives no partial result.
                throw;
            }

            await FinishProgressAndSendAsync(progress);
            return result;
        }

        /// <summary>
        /// Hole Einzelschließungen für die angegebenen Identmedien, die von der Konvertierung betroffen sind,
        /// also die einen relevanten Berechtigungsart-Wert haben und deren zugehörige Tür­kom­po­nen­ten offline sind.
        /// </summary>
        /// <param name="identmedienIds">Datenbank-IDs der Identmedien.</param>
        private async Task<ILookup<long, Einzelschliessung>> GetRelevantOfflineEinzelschliessungenAsync(HashSet<long> identmedienIds)
        {
            var relevanteBerechtigungsarten = BerechtigungsartenOfflineToVnMapping.Keys.ToImmutableHashSet();
            // A lock is included if either its current or its old permission type is an offline
            // type, and only if its door component is offline. Locks on online components stay
            // untouched.
            var einzelschliessungen = await _berechtigungenManager.EinzelschliessungQueryBase.Where(einzelschliessung =>
                identmedienIds.Contains(einzelschliessung.SchliessmediumId) &&
                    !einzelschliessung.Aktor.Tuerkomponente.OnlineKomponente &&
                    (relevanteBerechtigungsarten.Contains(einzelschliessung.Berechtigungsart) ||
                        (einzelschliessung.BerechtigungsartAlt != null &&
                            relevanteBerechtigungsarten.Contains((BerechtigungsArtEinzelschliessung)einzelschliessung.BerechtigungsartAlt)))
            ).ToListAsync();

            // Grouped by medium ID, so each medium converts only its own locks.
            return einzelschliessungen.ToLookup(einzelschliessung => einzelschliessung.SchliessmediumId, einzelschliessung => einzelschliessung);
        }

        /// <summary>
        /// Sichere Einzelschließungen und passe deren Berechtigungsstatus und Berechtigungsart an und fühmre eine Konvertierung
        /// der Sicherungen aus.
        /// </summary>
        /// <param name="einzelschliessungen">Konvertierte Einzelschließungen.</param>
        /// <param name="principal">Principal (für Audit-Logging).</param>
        private async Task BackupAndConvertOfflineEinzelschliessungenAsync(IReadOnlyList<Einzelschliessung> einzelschliessungen, IBlueControlPrincipal principal)
        {
            // 1. Aktive Einzelschließung sichern
            var einzelschliessungenBackups = CreateEinzelschliessungenBackups(einzelschliessungen);
            await _apiEnvironment.DbContext.EinzelschliessungenBackup.AddRangeAsync(einzelschliessungenBackups);
            // The backups are saved immediately, before the locks are changed. With an open
            // transaction, a later rollback discards them as well.
            await _apiEnvironment.DbContext.SaveChangesAsync(_apiEnvironment.GetUser());

            // 2. Mit Backup verbundene Berechtigung updaten: alte Berechtigungsart im Backup sichern, neue Berechtigungsart setzen (Status ggf. auf Abgeschlossen)
            var nichtAbgeschlosseneBerechtigungIds = new List<long>();
            foreach (Einzelschliessung einzelschliessung in einzelschliessungen)
            {
                // The conversion runs after the backups have been saved, so the backups keep the
                // offline permission types. Types that are not in the mapping, for example types
                // that are already VN, are left unchanged.
                einzelschliessung.Berechtigungsart = ConvertOfflineToVnBerechtigungsart(einzelschliessung.Berechtigungsart);
                einzelschliessung.BerechtigungsartAlt = ConvertOfflineToVnBerechtigungsart(einzelschliessung.BerechtigungsartAlt);
                // Every converted lock ends up Abgeschlossen. Only the IDs of locks that were not
                // Abgeschlossen before are collected, so that only their open transactions are
                // closed in step 3.
                if (einzelschliessung.Status != BerechtigungsStatus.Abgeschlossen)
                {
                    einzelschliessung.Status = BerechtigungsStatus.Abgeschlossen;
                    nichtAbgeschlosseneBerechtigungIds.Add(einzelschliessung.Id);
                }
            }
            await _berechtigungenManager.UpdateRangeAsync(einzelschliessungen, false, principal);

            // 3. Bereits enthaltene Transaktionen auf Abgeschlossen setzen, falls sie noch nicht in diesem Status sind
            var transaktionenToUpdate = await _transaktionenManager.GetByBerechtigungIds(nichtAbgeschlosseneBerechtigungIds).Where(transaktion => transaktion.Transaktionsstatus != TransaktionsStatus.Abgeschlossen).ToListAsync();
            foreach (Transaktion transaktion in transaktionenToUpdate)
            {
                transaktion.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
                // Each transaction gets its own UTC timestamp from the TimeProvider. This lets
                // tests control the time.
                transaktion.Zeitpunktabschluss = _timeProvider.GetUtcNow().UtcDateTime;
            }
            // An empty list skips the update call.
            if (transaktionenToUpdate.Count > 0)
            {
                await _transaktionenManager.UpdateRangeAsync(transaktionenToUpdate, false, principal);
            }
        }

        /// <summary>
        /// Erzeuge Einzelschließung-Backups für die angegebenen Einzelschließungen.
        /// </summary>
        /// <param name="einzelschliessungen">Einzelschließungen, für die Backups erzeugt werden sollen.</param>
        internal List<EinzelschliessungBackup> CreateEinzelschliessungenBackups(IReadOnlyList<Einzelschliessung> einzelschliessungen)
        {
            var einzelschliessungenBackups = new List<EinzelschliessungBackup>(einzelschliessungen.Count);
            foreach (Einzelschliessung einzelschliessung in einzelschliessungen)
            {
                var einzelschliessungBackup = new EinzelschliessungBackup
                {
                    AktorId = einzelschliessung.AktorId,
                    SchliessmediumId = einzelschliessung.SchliessmediumId,
                };

                // Prüfe zunächst, ob die "aktuelle" Berechtigung aktiv ist,
                // Ansonsten steht sie ggf. auf Löschung oder ist bereits abgelaufen.
                if (einzelschliessung.Status == BerechtigungsStatus.Transport || einzelschliessung.Status == BerechtigungsStatus.Abgeschlossen)
                {
                    einzelschliessungBackup.Berechtigungsart = einzelschliessung.Berechtigungsart;
                    einzelschliessungBackup.ZeitprofilBerechtId = einzelschliessung.ZeitprofilBerechtId;
                    einzelschliessungenBackups.Add(einzelschliessungBackup);
                }
                // Alternativ prüfen, ob die betroffene Berechtigung "alt" aktiv ist (noch nicht aktualisiert wurde).
                else if (einzelschliessung.Status == BerechtigungsStatus.Freigegeben
                    && (einzelschliessung.StatusAlt == BerechtigungsStatus.Transport || einzelschliessung.StatusAlt == BerechtigungsStatus.Abgeschlossen)
                )
                {
                    // If the old permission type is null, there is nothing to restore, and this
                    // lock produces no backup.
                    if (einzelschliessung.BerechtigungsartAlt.HasValue)
                    {
                        einzelschliessungBackup.Berechtigungsart = einzelschliessung.BerechtigungsartAlt.Value;
                        einzelschliessungBackup.ZeitprofilBerechtId = einzelschliessung.ZeitprofilBerechtIdAlt;
                        einzelschliessungenBackups.Add(einzelschliessungBackup);
                    }
                }
            }
            return einzelschliessungenBackups;
        }

        /// <summary>
        /// Entfernt die zur Konvertierung ungeeigneten Identmedien aus der Liste (Item1 = Identmedium, Item2 = Identmedium-DTO), zählt in der <paramref name="result"/>-Instanz die Anzahl der jeweiligen Ablehnungsgründe aus und entfernt die entsprechenden Identmedien-Ids aus dem <paramref name="identmedienIds"/>-Parameter.
        /// </summary>
        /// <param name="identmedien">Zu konvertierende Identmedien.</param>
        /// <param name="identmedienIds">IDs der zu konvertierenden Identmedien.</param>
        /// <param name="result">Ergebnis der Konvertierungsoperation, um entsprechende Werte zu erhöhen.</param>
        private static void RemoveAndCountInapplicableIdentmedien(List<(Schliessmedium schliessmedium, SchliessmediumDTO dto)> identmedien, HashSet<long> identmedienIds, IdentmedienConvertToVnResultDTO result)
        {
            // The checks run in a fixed order: defect, then locked, then Aufbuchung. A medium that
            // is both defect and locked counts only as defect, so each removed medium is counted
            // exactly once.
            identmedien.RemoveAll(im =>
            {
                if (im.schliessmedium.Defekt)
                {
                    ++result.IdentmedienDefectCount;
                    identmedienIds.Remove(im.schliessmedium.Id);
                    return true;
                }
                else if (im.schliessmedium.Gesperrt)
                {
                    ++result.IdentmedienLockedCount;
                    identmedienIds.Remove(im.schliessmedium.Id);
                    return true;
                }
                else if (im.schliessmedium.Aufbuchung)
                {
                    ++result.IdentmedienNotConvertedForOtherReasonsCount;
                    identmedienIds.Remove(im.schliessmedium.Id);
                    return true;
                }
                return false;
            });
        }

        /// <summary>
        /// Übernehme die Werte für die VN-Konvertierung aus dem gegebenen DTO in die Identmedien-Instanz.
        /// </summary>
        /// <param name="identmedium">Identmedien-DB-Entität.</param>
        /// <param name="identmediumDto">Identmedien-DTO.</param>
        internal static void CopyConvertToVnValuesFromDto(Schliessmedium identmedium, SchliessmediumDTO identmediumDto)
        {
            identmedium.AufbuchintervallId = identmediumDto.AufbuchintervallId;
            identmedium.Aufbuchungszeitraumvon = identmediumDto.Aufbuchungszeitraumvon;
            identmedium.Aufbuchungszeitraumbis = identmediumDto.Aufbuchungszeitraumbis;
            identmedium.Dfgberechtigt = identmediumDto.Dfgberechtigt;
            // A missing Freigabezeit in the DTO becomes 0 instead of null.
            identmedium.Freigabezeit = identmediumDto.Freigabezeit ?? 0;
            identmedium.GueltigVon = identmediumDto.GueltigVon;
            identmedium.GueltigBis = identmediumDto.GueltigBis;
            // A missing Zeitereignisse value likewise becomes false.
            identmedium.Zeitereignisse = identmediumDto.Zeitereignisse ?? false;
            identmedium.Zeitprofilreferenz1Id = identmediumDto.Zeitprofilreferenz1Id;
            identmedium.Zeitprofilreferenz2Id = identmediumDto.Zeitprofilreferenz2Id;
            identmedium.Zeitprofilreferenz3Id = identmediumDto.Zeitprofilreferenz3Id;
        }

        /// <inheritdoc cref="ConvertOfflineToVnBerechtigungsart(BerechtigungsArtEinzelschliessung)"/>
        internal BerechtigungsArtEinzelschliessung? ConvertOfflineToVnBerechtigungsart(BerechtigungsArtEinzelschliessung? berechtigungsArt)
        {
            if (berechtigungsArt == null)
            {
                return null;
            }

            return ConvertOfflineToVnBerechtigungsart(berechtigungsArt.Value);
        }

        /// <summary>
        /// Konvertiere eine Offline-Berechtigungsart in die entsprechende VN-Berechtigungsart. Ggf. wird die Berechtigungsart unverändert zurückgegeben, wenn keine Konvertierung erforderlich ist.
        /// </summary>
        /// <param name="berechtigungsArt">Zu konvertierende Berechtigungsart.</param>
        internal BerechtigungsArtEinzelschliessung ConvertOfflineToVnBerechtigungsart(BerechtigungsArtEinzelschliessung berechtigungsArt)
        {
            // Unmapped values are returned as they are. Calling this on an already converted VN
            // type is therefore harmless.
            if (!BerechtigungsartenOfflineToVnMapping.TryGetValue(berechtigungsArt, out BerechtigungsArtEinzelschliessung vnBerechtigungsArt))
            {
                // Nicht zu erwarten, aber zur Sicherheit: Die angegebene Berechtigungsart unverändert zurückgeben.
                // Falls es konzeptionell betreffende Berechtigungsarten gibt, müssen diese zu der Mapping-Datenstruktur hinzugefügt werden.
                return berechtigungsArt;
            }
            return vnBerechtigungsArt;
        }

        /// <summary>
        /// Progress an Clients senden.
        /// </summary>
        /// <param name="progress">Aktueller Progress-Status.</param>
        private async Task SendProgressAsync(ProgressStep progress)
        {
            await _messageBroker.SendProgress(progress);
        }

        /// <summary>
        /// Progress als abgeschlossen setzen (mit entsprechender lokalisierter Statusmeldung) und an Clients senden.
        /// </summary>
        /// <param name="progress">Aktueller Progress-Status.</param>
        private async Task FinishProgressAndSendAsync(ProgressStep progress)
        {
            progress.SetFinishedWithMessage(_apiEnvironment.Loc.ValueForKey(L10n.abgeschlossen));
            await SendProgressAsync(progress);
        }
    }
}
