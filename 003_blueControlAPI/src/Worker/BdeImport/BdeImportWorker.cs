/*
 * Reads an uploaded BDE file, checks it and compares it with the plant's data, then imports the
 * reviewed result into the database. UploadBdeFile first requires a decryption key. It then
 * deserializes the JSON and accepts it only if one of two fixed keys verifies the signature. Next
 * it decrypts the locking plan, removes duplicate permissions and unsupported component types,
 * stores the file metadata and returns the comparison result. ImportBdeDatenAsync adds
 * identification media, door components and permissions in that order inside one transaction,
 * reporting progress over SignalR. After the commit it optimizes the database outside any
 * transaction. Both entry points run the licence check.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.BDE;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Json;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.HostedServices.BackgroundTaskQueue;
using blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System.Diagnostics.CodeAnalysis;
using blueControlAPI.WhComm.KeyStorage;
using static blueControlAPI.Helper.GlobalEnums;
using Path = System.IO.Path;

namespace blueControlAPI.Worker.BdeImport;

public partial class BdeImportWorker : IBdeImportWorker
{
    /// <summary>
    /// Source of every service, the DbContext, the mapper, localization and the principal used
    /// below; it is the only field not marked readonly.
    /// </summary>
    private IApiEnvironment _apiEnvironment;
    /// <summary>
    /// Supplies the UTC start timestamp that each WriteLog call in the import receives.
    /// </summary>
    private readonly TimeProvider _timeProvider;
    /// <summary>
    /// The context on which ImportBdeDatenAsync opens its transaction and which is optimized after
    /// the commit.
    /// </summary>
    private readonly ApiDbContext _dbContext;
    private readonly IMapper _mapper;
    private readonly IAktorenManager _aktorenManager;
    private readonly IKryptokeysManager _kryptokeysManager;
    private readonly ITuerkomponentenManager _tuerkomponentenManager;
    private readonly IOnlineTuerkomponentenManager _onlineTuerkomponentenManager;
    private readonly ITuerkomponentenBatterieHistorieManager _tuerkomponentenBatterieHistorieManager;
    private readonly ITuerkomponentenSchliessungenHistorieManager _tuerkomponentenSchliessungenHistorieManager;
    private readonly ISchliessmedienManager _schliessmedienManager;
    private readonly ISchliessmedienAkkuHistorieManager _schliessmedienAkkuHistorieManager;
    private readonly IProgrammierkartenManager _programmierkartenManager;
    private readonly IPersonManager _personManager;
    private readonly ITuerenManager _tuerenManager;
    private readonly IBerechtigungenManager _berechtigungenManager;
    private readonly IBerechtigungsgruppenManager _berechtigungsgruppenManager;
    private readonly IBerechtigungenZuordnenWorker _berechtigungenZuordnenWorker;
    private readonly IStandorteManager _standorteManager;
    private readonly ISystemeinstellungenManager _systemeinstellungenManager;
    private readonly IBatterietypenManager _batteryManager;
    private readonly IBdeDateiManager _bdeDateiManager;
    private readonly ICommTuerkomponentenWorker _commTuerkomponentenWorker;
    private readonly IBackgroundTaskQueue _backgroundQueue;
    private readonly IAnlagenInfo _anlagenInfo;
    private readonly MainMessageBroker _messageBroker;

    /// <summary>
    /// Mutable per-instance state, seeded in the constructor from the Aktoren table.
    /// </summary>
    private long _nextAktornummer;
    private const char AktorIdSeparator = ',';
    private const string BerechtigungsgruppenPrefix = "GR";
    private const string BerechtigungsgruppenPrefixSeparator = "_";
    
    
    /// <summary>
    /// Progress weights per import phase, summed into totalSteps in ImportBdeDatenAsync; only
    /// phases with data count, and the save phase always counts.
    /// </summary>
    private const int ProgressStepsForIdentmedien = 2;
    private const int ProgressStepsForDoorComponents = 2;
    private const int ProgressStepsForAccessRights = 4;
    private const int ProgressStepsForSaveImport = 2;
    
    private const int MinChunkSize = 100;
    private const double TargetChunkSizePercentage = 0.05;
    private const int MaxChunkSize = 1000;
    
    private readonly Microsoft.Extensions.Logging.ILogger _logger;

    #region CONSTRUCTOR

    /// <summary>
    /// ctor
    /// </summary>
    public BdeImportWorker(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        _timeProvider = _apiEnvironment.ResolveService<TimeProvider>();
        _dbContext = _apiEnvironment.DbContext;
        _mapper = _apiEnvironment.Mapper;
        _aktorenManager = _apiEnvironment.ResolveService<IAktorenManager>();
        _kryptokeysManager = _apiEnvironment.ResolveService<IKryptokeysManager>();
        _tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
        _onlineTuerkomponentenManager = _apiEnvironment.ResolveService<IOnlineTuerkomponentenManager>();
        _tuerkomponentenBatterieHistorieManager = _apiEnvironment.ResolveService<ITuerkomponentenBatterieHistorieManager>();
        _tuerkomponentenSchliessungenHistorieManager = _apiEnvironment.ResolveService<ITuerkomponentenSchliessungenHistorieManager>();
        _schliessmedienManager = _apiEnvironment.ResolveService<ISchliessmedienManager>();
        _schliessmedienAkkuHistorieManager = _apiEnvironment.ResolveService<ISchliessmedienAkkuHistorieManager>();
        _programmierkartenManager = _apiEnvironment.ResolveService<IProgrammierkartenManager>();
        _personManager = _apiEnvironment.ResolveService<IPersonManager>();
        _tuerenManager = _apiEnvironment.ResolveService<ITuerenManager>();
        _berechtigungenManager = _apiEnvironment.ResolveService<IBerechtigungenManager>();
        _berechtigungsgruppenManager = _apiEnvironment.ResolveService<IBerechtigungsgruppenManager>();
        _berechtigungenZuordnenWorker = _apiEnvironment.ResolveService<IBerechtigungenZuordnenWorker>();
        _standorteManager = _apiEnvironment.ResolveService<IStandorteManager>();
        _systemeinstellungenManager = _apiEnvironment.ResolveService<ISystemeinstellungenManager>();
        _batteryManager = _apiEnvironment.ResolveService<IBatterietypenManager>();
        _bdeDateiManager = _apiEnvironment.ResolveService<IBdeDateiManager>();
        _commTuerkomponentenWorker = _apiEnvironment.ResolveService<ICommTuerkomponentenWorker>();
        _backgroundQueue = _apiEnvironment.ResolveService<IBackgroundTaskQueue>();
        _anlagenInfo = _apiEnvironment.ResolveService<IAnlagenInfo>();
        _messageBroker = _apiEnvironment.ResolveService<MainMessageBroker>();            

        // The 2000000 passed here is the same boundary ImportBdeDatenAsync uses to keep only
        // imported Aktor ids below 2000000 for the limit check.
        _nextAktornummer = _apiEnvironment.DbContext.Aktoren.GetNextValue(a => a.Aktornummer, 2000000L);
        _logger = _apiEnvironment.ResolveService<Microsoft.Extensions.Logging.ILogger<BdeImportWorker>>();
    }
    #endregion
    #region BDE Uploadmethoden
    /// <summary>
    /// Neue Bde-Datei hochladen und auswerten
    /// </summary>
    public async Task<BdeUploadDaten> UploadBdeFile(IFormFile bdeFile)
    {
        // A missing or zero-length upload is rejected before any key lookup or stream read.
        if (bdeFile == null || bdeFile.Length == 0)
        {
            throw new ObjectIsNull();
        }

        try
        {
            // prüfen ob Entschlüsselungskey vorhanden ist
            var bdeKeyList = await _kryptokeysManager.GetKeysAsync(KeyNo.BdeKey);
            // Every key returned here is later handed to the decryption, so an empty list stops
            // the upload before the file is even read.
            if (bdeKeyList.Count == 0)
            {
                throw new BdeKeysKeyMissing();
            }

            // HINWEIS: Wir erstellen hier bewusst keinen TempFileStorage-Eintrag, da __KEIN__ Dateispeichervorgang stattfindet!
            BdeAufbau? bdeDaten;
            await using (var jsonStream = bdeFile.OpenReadStream())
            {
                // Uses the source-generated serializer context, so only the shape known to
                // BdeImportJsonSerializerContext is read; the result can be null.
                bdeDaten = await System.Text.Json.JsonSerializer.DeserializeAsync(jsonStream, BdeImportJsonSerializerContext.Default.BdeAufbau);
            }

            //Prüfung der Signatur
            if (VerifySignature.VerifySignatureBdeDatei(bdeDaten, "043A51B98D0972CF28C1457F3D739FD99A167A14BF8183BEA9BED6B56F31395CB2FC04A74CAF223E81BBD7EFD70E7A27A5F9309424E3FA03802441BB0C0D68EFF9") == false &&
                VerifySignature.VerifySignatureBdeDatei(bdeDaten, "04FBDE1C19BB5F42363D7F9AFEEC48689EEFF7A9341F74B192D3D8E090C83FFA721F90FAD436F8FF7EDBA0C18E8E1A8FBBBB05A17449D5EE409A1237D13D5C9758") == false)
            {
                // Thrown only when neither of the two embedded verification keys accepts the
                // signature.
                throw new SignaturIsWrong();
            }

            // The property pattern rejects a null result, a missing header or a missing encrypted
            // plan, and binds the header and the encrypted plan to locals for the steps below.
            if (bdeDaten is not { BdeDaten: { BdeDateiheader: { } bdeDateiheader, BdeSchliessplanEnc: { } bdeSchliessplanEnc } })
            {
                throw new ObjectIsNull();
            }


            // The licence is checked against the file's basicLicenceVersion before any decryption
            // or database write.
            await CheckBdeLizenzAsync(bdeDateiheader.basicLicenceVersion);

            //Entschlüsseln
            bdeDaten.BdeDaten.BdeSchliessplan = EntschluesselungSchliessplanDaten(bdeSchliessplanEnc, bdeKeyList);

            //Doppelte Berechtigungseinträge entfernen
            var distinctBerechtigungen = bdeDaten.BdeDaten.BdeSchliessplan.BdeKomponentenberechtigungen
                .DistinctBy(b => new
                {
                    b.SchliessmedienId,
                    b.TuerkomponentenId,
                    b.Berechtigungsart,
                })
                .ToList();
            
            // DistinctBy keeps the first entry for each (SchliessmedienId, TuerkomponentenId,
            // Berechtigungsart) triple. For example, two identical read permissions for medium 5
            // on component 7 become one, while a different Berechtigungsart for the same pair is
            // kept.
            bdeDaten.BdeDaten.BdeSchliessplan.BdeKomponentenberechtigungen = distinctBerechtigungen;

            //Bei Zylinder: Kombis GMS-Mech werden unterstützt, alle anderen Bauformen nicht!
            bdeDaten.BdeDaten.BdeSchliessplan.BdeTuerkomponenten.RemoveAll(e => e.Bauform is Bauformen.Mechanisch or Bauformen.InnenGMS);

            //Meta-Daten der BDE-Datei in die Datenbank speichern    
            var bdeDateiErstellungUtc = bdeDaten.BdeDaten?.BdeDateiheader?.erstellt ?? DateTime.MinValue;
            // If the header has no creation time, DateTime.MinValue is stored instead. The
            // metadata is saved before the comparison, so it is written even if the comparison
            // throws afterwards.
            await _bdeDateiManager.AddOrUpdateBdeDateiAsync(bdeDateiheader.auftragsnummer, bdeDateiErstellungUtc, bdeDaten);
            
            //Schliessplan mit vorhandenen Daten in der Anlage abgleichen
            var uploadDaten = await AbgleichSchliessplanAsync(bdeDaten.BdeDaten?.BdeSchliessplan);

            // Header fields are copied onto the comparison result so that the later import can
            // repeat the licence check and group its former-import lookups by Auftragsnummer.
            uploadDaten.Auftragsnummer = bdeDateiheader.auftragsnummer;
            uploadDaten.BdeDateiVersion = bdeDateiheader.version;
            uploadDaten.BasicLicenceVersion = bdeDateiheader.basicLicenceVersion;
            return uploadDaten;
        }
        catch (Exception e)
        {
            // Every failure in the block, including the checks above, goes through the shared
            // handler and is then rethrown with its stack intact.
            ExceptionHandler.HandleException(e);
            throw;
        }
    }
    #endregion

    #region BDE Datenspeichervorgang
    /// <summary>
    /// Bde-Daten aus Datenbank in Anlage importieren
    /// </summary>
    /// <param name="importDaten"></param>
    /// <param name="principal"></param>
    internal async Task ImportBdeDatenAsync(BdeImportDaten importDaten, IBlueControlPrincipal principal)
    {
        // 'not' binds tighter than 'or': the import is refused when UploadDaten or its
        // BdeAnlagenkopf is null, or when there are neither media nor door components. Permissions
        // alone do not count.
        if (importDaten.UploadDaten is not { BdeAnlagenkopf: not null } or {
                BdeSchliessmedien: { Count: 0 },  
                BdeTuerkomponenten: { Count: 0 }
            })
        {
            throw new BdeSchliessplanIsEmpty();
        }

        // The log scope lasts until the method returns, so it also covers the database
        // optimization after the commit.
        using var scope = _logger.BeginScope("BDE Import für Auftrag '{auftragsnummer}'", importDaten.UploadDaten.Auftragsnummer);

        // The licence is checked again against the stored BasicLicenceVersion, because the licence
        // may differ from the one in place at upload time.
        await CheckBdeLizenzAsync(importDaten.UploadDaten.BasicLicenceVersion);

        if (importDaten.UploadDaten.BdeTuerkomponenten.Count > 0)
        {
            // A target Standort is only required, and looked up, when door components are
            // imported.
            var importStandort = await _standorteManager.GetByIdAsync(importDaten.StandortId);
            if (importStandort == null)
            {
                throw new ObjectNotFound();
            }

            // Takes the highest extracted Aktor id below 2000000, or 0 when there is none. For
            // example, ids 12, 40 and 2000005 give 40.
            var importMaxAktorId = importDaten.UploadDaten.BdeTuerkomponenten
                .SelectMany(ExtractAktorIds)
                .Where(i => i < 2000000L)
                .DefaultIfEmpty(0u)
                .Max();

            var aktorenLimitStatus = await _aktorenManager.GetAktorenLimitStatusAsync();
            // Current is overwritten with the imported maximum before LimitReached is read, so the
            // check is made against the file's ids rather than the stored count.
            aktorenLimitStatus.Current = importMaxAktorId;
            if (aktorenLimitStatus.LimitReached)
            {
                throw MaxNumberOfAktorenReachedCustomExceptionBuilder.Build(_apiEnvironment.Loc, aktorenLimitStatus.Limit);
            }
        }


        // Import

        var startdatum = _timeProvider.GetUtcNow().UtcDateTime;
        WriteLog("Start", startdatum,  nameof(ImportBdeDatenAsync));

        // Only non-empty phases add steps. With media, components and permissions present the
        // total is 2+2+4+2=10; with media only it is 2+0+0+2=4.
        var totalSteps = (importDaten.UploadDaten.BdeSchliessmedien.Count > 0 ? ProgressStepsForIdentmedien : 0)
                       + (importDaten.UploadDaten.BdeTuerkomponenten.Count > 0 ? ProgressStepsForDoorComponents : 0)
                       + (importDaten.UploadDaten.BdeKomponentenberechtigungen.Count > 0 ? ProgressStepsForAccessRights : 0)
                       + ProgressStepsForSaveImport;
        var stepCounter = 0;
        
        try
        {
            
            // Everything up to CommitAsync runs in this transaction. Disposal without a commit, as
            // on an exception, rolls it back.
            await using var transaction = await _dbContext.Database.BeginTransactionAsync();

            // The returned settings are passed into AddIdentmedienAsync and restored by
            // ActivateInkrementSystemeinstellungenAsync before the commit.
            var systemeinstellungen = await DeactivateInkrementSystemeinstellungenAsync();

            WriteLog("Before AddSchließmedien", startdatum, nameof(ImportBdeDatenAsync));
            // Media ids from an earlier import with the same Auftragsnummer are loaded before
            // anything is added, so they reflect the state before this run. They are passed to
            // both the media and the permission steps.
            var whSchliessmediumIdsFromFormerBdeImport = await _schliessmedienManager.GetWhSchliessmediumIdsFromBdeImportAsync(importDaten.UploadDaten.Auftragsnummer);
            ProgressStep progressStep;
            
            //Import Identmedien
            List<Schliessmedium> newSchliessmedien;
            if (importDaten.UploadDaten.BdeSchliessmedien.Count > 0)
            {
                // Each phase first announces its start at the current step count. It then passes
                // the step on so the called method can report within it.
                progressStep = new ProgressStep(totalSteps, stepCounter, _apiEnvironment.Loc.ValueForKey(L10n.BdeImportProgress.ImportIdentmedien));
                await _messageBroker.SendProgress(progressStep);
                
                // Validation runs before any medium is added, so a bad entry aborts the import
                // while the transaction is still open.
                ValidateIdentmedien(importDaten.UploadDaten.BdeSchliessmedien);
                newSchliessmedien = await AddIdentmedienAsync(importDaten, whSchliessmediumIdsFromFormerBdeImport, systemeinstellungen, principal, progressStep);
                stepCounter += ProgressStepsForIdentmedien;
            }
            else
            {
                // An empty list lets the permission, blocking and transaction steps run unchanged
                // when no media are imported.
                newSchliessmedien = [];
            }

            //Import Türkomponenten
            WriteLog("Before AddTuerkomponenten", startdatum, nameof(ImportBdeDatenAsync));
            // Loaded even when no components are imported, because AddBerechtigungenAsync needs
            // the components from the earlier import.
            var komponentenIdsFromFormerBdeImport = await _tuerkomponentenManager.GetTuerkomponentenInfosFromBdeImportAsync(importDaten.UploadDaten.Auftragsnummer);
            List<Tuerkomponente> newTuerkomponenten;
            Dictionary<int, (long tuerId, long komponenteId)> tuerkomponenteIdToIds;
            if (importDaten.UploadDaten.BdeTuerkomponenten.Count > 0)
            {
                progressStep = new ProgressStep(totalSteps, stepCounter, _apiEnvironment.Loc.ValueForKey(L10n.BdeImportProgress.ImportTuerkomponenten));
                await _messageBroker.SendProgress(progressStep);

                ValidateTuerkomponenten(importDaten.UploadDaten.BdeTuerkomponenten);
                newTuerkomponenten = await AddTuerkomponentenAsync(importDaten, komponentenIdsFromFormerBdeImport, principal, progressStep);
                // Maps KomponentenId to (Id, first Aktor Id) for components whose first Aktor is
                // saved. A repeated KomponentenId among them makes ToDictionary throw.
                tuerkomponenteIdToIds = newTuerkomponenten.Where(tk => tk.AktorenList is [{ Id: > 0 }, ..]).ToDictionary(tk => tk.KomponentenId, tk => (tk.Id, tk.AktorenList[0].Id));
                // The counter advances only for phases that ran, which matches how totalSteps was
                // summed.
                stepCounter += ProgressStepsForDoorComponents;
            }
            else
            {
                newTuerkomponenten = [];
                // An empty map keeps the permission step from finding any new component ids.
                tuerkomponenteIdToIds = new Dictionary<int, (long tuerId, long komponenteId)>();
            }


            // 5.5.26_FASTEMIL7-3428(BDE): Teilimport in der Basic-Version
            // In der Basic Version dürfen nur die erste Tür, alle Identmedien und die Berechtigungen für alle Identmedien auf die Tür importiert werden.
            var komponentenIdsTeilimport = await _anlagenInfo.IsBasicLizenzAsync() 
                ? importDaten.UploadDaten.BdeKomponentenberechtigungen
                    .Where(ber => newTuerkomponenten.Any(tk => tk.KomponentenId == ber.TuerkomponentenId)
                        && newSchliessmedien.All(im => im.WHSchliessmediumId != ber.SchliessmedienId))
                    .Select(ber => ber.TuerkomponentenId)
                    .ToHashSet() 
                : [];


            #region Berechtigungen

            WriteLog("Before AddBerechtigungen", startdatum, nameof(ImportBdeDatenAsync));

            if (importDaten.UploadDaten.BdeKomponentenberechtigungen.Count > 0)
            {
                progressStep = new ProgressStep(totalSteps, stepCounter, _apiEnvironment.Loc.ValueForKey(L10n.BdeImportProgress.ImportBerechtigungen));
                await _messageBroker.SendProgress(progressStep);

                // Receives the new entities, the earlier-import ids and the id map built above, so
                // it can resolve file ids to database ids.
                await AddBerechtigungenAsync(importDaten, newSchliessmedien, newTuerkomponenten, whSchliessmediumIdsFromFormerBdeImport, komponentenIdsFromFormerBdeImport, tuerkomponenteIdToIds, principal, startdatum, progressStep);
                
                stepCounter += ProgressStepsForAccessRights;
            }

            #endregion

            // Neue Komponten allgemein sperren
            WriteLog("Before GeneralSperrungen", startdatum, nameof(ImportBdeDatenAsync));
            // Runs after the permissions for the new components, whether or not any were imported.
            await _berechtigungenManager.GeneralSchliessmediumSperrungFuerNeueTuerkomponentenAsync(newTuerkomponenten);

            WriteLog("Before ActivateInkrementSystemeinstellungen", startdatum, nameof(ImportBdeDatenAsync));
            // Restores the settings that were switched off at the start, still inside the
            // transaction.
            await ActivateInkrementSystemeinstellungenAsync(systemeinstellungen);

            WriteLog("Before Systemprotokoll", startdatum, nameof(ImportBdeDatenAsync));
            // Aktion ins Systemprotokoll schreiben
            var protokollWriter = _apiEnvironment.ResolveService<ISystemprotokollWriter>();
            // The log entry is written inside the transaction, so it is rolled back along with
            // everything else if the commit is never reached.
            await protokollWriter.WriteProtokollAsync(
                SystemEreignisGruppe.Benutzer, 
                SystemEreignis.BenutzerBdeImportOk, 
                importDaten.UploadDaten.Auftragsnummer.ToString(),
                principal);

            // Reports the save phase at the current count; the count itself is advanced only after
            // the optimization.
            await _messageBroker.SendProgress(new ProgressStep(totalSteps, stepCounter, _apiEnvironment.Loc.ValueForKey(L10n.BdeImportProgress.ImportSpeichern)));

            WriteLog("Before FwUpdate", startdatum, nameof(ImportBdeDatenAsync));
  
            //Hintergrundjob für FW Update
            var bgFirmwareTask = new UpdateKomponentenFwUpdateAvailableBackgroundTask(_apiEnvironment.GetAnlage(), principal, tuerkomponenten: true, aktiveIdentmedien: true, 
                programmiergeraete: false, zkzs: false);
            // Queued, not awaited, so the import does not wait for the firmware check.
            _backgroundQueue.Enqueue(bgFirmwareTask);

            WriteLog("Before CreateTransaktions", startdatum, nameof(ImportBdeDatenAsync));

            // Transaktionen schreiben
            /* 5.5.26_FASTEMIL7-3411(BDE): Teilimport holt NICHT Offlinebegehungen aus der Basic-Licenz
             * Für eine Türkomponente innerhalb des Teilimports von Berechtigungen müssen die initialen Transaktionen nur für jene 
             * Identmedien erzeugt werden, für die ebenfalls eine Berechtigung erzeugt wird.
             * Mit CreateTransactionsInBackgroundTask(..., komponentenIdsTeilimport) werden daher Transaktionen nur für jene 
             * Berechtigungen erzeugt, welche es sowohl in der Komponente als auch im KeyTransporter gibt.
            */
            CreateTransactionsInBackgroundTask(newTuerkomponenten, newSchliessmedien, komponentenIdsTeilimport);


            WriteLog("Import finished", startdatum, nameof(ImportBdeDatenAsync));
            // The commit is the last step of the try block; a failure before it leaves no imported
            // data.
            await transaction.CommitAsync();
        }
        catch (Exception e)
        {
            // Failures are passed to the shared handler and rethrown. The optimization below then
            // does not run.
            ExceptionHandler.HandleException(e);
            throw;
        }

        // Optimize Database - No Transaction!
        WriteLog("Optimizing database", startdatum,  nameof(ImportBdeDatenAsync));
        // The optimization runs after the commit with no transaction, so a failure here does not
        // undo the import.
        var datenbankOptimieren = _apiEnvironment.Loc.ValueForKey(L10n.DatenbankOptimieren);
        await _messageBroker.SendProgress(new ProgressStep(totalSteps, stepCounter, datenbankOptimieren));
        await _dbContext.OptimizeDatabaseAsync(_apiEnvironment, _logger, _apiEnvironment.GetUserPrincipal(), true,
                    async (curSubStep, totalSubSteps, step) =>
        {
            // Sub-progress from the optimization is scaled into the two save steps. With
            // totalSteps 10 and stepCounter 8, half the sub-steps gives about 9 of 10.
            await _messageBroker.SendProgress(new ProgressStep(totalSteps, stepCounter, datenbankOptimieren, totalSubSteps, curSubStep)
                .CopyWithSubProgressScaledIntoTotal(ProgressStepsForSaveImport));
        });
        // After this the counter equals totalSteps, because each phase added exactly the weight it
        // contributed to the sum.
        stepCounter += ProgressStepsForSaveImport;
        
        // The final report is sent at 100 percent with the completion text.
        await _messageBroker.SendProgress(new ProgressStep(totalSteps, stepCounter, _apiEnvironment.Loc.ValueForKey(L10n.Fertigstellen)));
    }
    #endregion

    #region BDE's
    
    /// <summary>
    /// Runs the full upload pipeline, including the metadata write, and converts the result to the
    /// DTO.
    /// </summary>
    public async Task<BdeUploadDTO> GetBdeDtoFromFile(IFormFile bdeFile)
    {
        var bdeUploadDaten = await UploadBdeFile(bdeFile);
        return GetBdeUploadDto(bdeUploadDaten);
    }
    
    
    public async Task<BdeUploadDTO> GetBdeDtoFromDatabaseAsync(long auftragsnummer)
    {
        // Builds the DTO from stored data for this Auftragsnummer instead of from a new upload.
        var bdeUploadDaten = await GetBdeFromDatabaseAsync(auftragsnummer);
        return GetBdeUploadDto(bdeUploadDaten);
    }
    
    #endregion
}
