/*
 * Attaches a TouchTerminal to a Tuerkomponente, removes it again, and checks whether the touch
 * terminal PIN function may be enabled. Attach and remove follow the same path. They load the
 * Tuerkomponente through ITuerkomponentenManager and check its Bauform and current assignment.
 * They build one touch terminal Transaktion, plus an optional locker-names Transaktion for an
 * Aufbuchleser. All writes happen inside one explicit database transaction that ends with
 * SaveChangesAsync and CommitAsync. Firmware checks compare VersionTriplet values against the
 * static minimums. For an Onlineleser, the version is read from the Zkz or from one of its
 * modules, chosen by ZkzModulAdresse.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace blueControlAPI.Worker
{
    public class TouchTerminalWorker
    {
        /// <summary>
        /// Minimum firmware versions for attaching a touch terminal and for its PIN function. An
        /// Aufbuchleser needs 2.1.0 to attach but 2.2.0 for the PIN function, while a Zkz needs
        /// 2.1.0 for both.
        /// </summary>
        internal static readonly VersionTriplet MinimumAufbuchleserFirmwareVersionForTouchTerminal = new VersionTriplet(2, 1, 0);
        internal static readonly VersionTriplet MinimumZkzFirmwareVersionForTouchTerminal = new VersionTriplet(2, 1, 0);
        internal static readonly VersionTriplet MinimumAufbuchleserFirmwareVersionForTouchTerminalPinFunktion = new VersionTriplet(2, 2, 0);
        internal static readonly VersionTriplet MinimumZkzFirmwareVersionForTouchTerminalPinFunktion = new VersionTriplet(2, 1, 0);

        private IApiEnvironment _apiEnvironment;
        private readonly ITuerkomponentenManager _tuerkomponentenManager;

        /// <summary>
        /// Only the Tuerkomponente manager is resolved once here; every other service is resolved
        /// from the environment inside each method call.
        /// </summary>
        public TouchTerminalWorker(IApiEnvironment apiEnvironment)
        {
            this._apiEnvironment = apiEnvironment;
            _tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
        }

        /// <summary>
        /// All validation runs before any Transaktion is built or any entity is touched, so a
        /// rejected request throws without changing state.
        /// </summary>
        public async Task<Tuerkomponente> AttachTouchTerminalAsync(long tuerkomponenteId, TouchTerminalSetDTO touchTerminal)
        {
            Tuerkomponente tuerkomponente = await _tuerkomponentenManager.GetByIdAsync(tuerkomponenteId)
                ?? throw new ObjectNotFound($"{nameof(Tuerkomponente)} {tuerkomponenteId}");
            await ValidateTouchTerminalCanBeAttachedAsync(tuerkomponente);

            touchTerminal.ClearBaseFields();
            touchTerminal.Validate();
            ILanbenexService lanbenexService = _apiEnvironment.ResolveService<ILanbenexService>();
            // A LanbeNex already used by any device is rejected before any work is queued.
            if (await lanbenexService.IsLanbenexInUseAsync(touchTerminal.LanbeNex))
            {
                throw new GeraetWithLanbeNexAlreadyExist();
            }

            IOnlineTuerkomponentenManager onlineManager = _apiEnvironment.ResolveService<IOnlineTuerkomponentenManager>();
            ITuerkomponentenAktionManager tkAM = _apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
            ITransaktionenManager transaktionenManager = _apiEnvironment.ResolveService<ITransaktionenManager>();
            TransaktionenWorker generatorTrans = new TransaktionenWorker(_apiEnvironment);

            // Mapping the request onto the default DTO overlays its mapped values, so fields the
            // request does not map keep their default values.
            TouchTerminalDTO newTouchTerminal = onlineManager.GetDefaultTouchTerminalDTO();
            _apiEnvironment.Mapper.Map(touchTerminal, newTouchTerminal);

            // Uses the first Aktor already loaded on the Tuerkomponente; otherwise it asks the
            // Aktoren manager for one by Tuerkomponente id.
            long aktorId = tuerkomponente.AktorenList is { Count: > 0 }
                ? tuerkomponente.AktorenList[0].Id
                : (await _apiEnvironment.ResolveService<IAktorenManager>().GetByTuerkomponenteIdAsync(tuerkomponenteId, 1)).Id;

            // Capacity 2 matches the most this method can add: the attach Transaktion and, for an
            // Aufbuchleser, the locker-names Transaktion.
            List<Transaktion> transaktionen = new List<Transaktion>(2)
            {
                await generatorTrans.BuildTouchTerminalAttachTransaktionAsync(aktorId, tuerkomponente.ZkzId)
            };
            if (tuerkomponente.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser)
            {
                // The locker-names Transaktion can be null, and in that case only the attach
                // Transaktion is stored.
                transaktionen.AddIfNotNull(await generatorTrans.BuildDownTapLockerNamesTransactionAsync(aktorId, true));
            }
            TransaktionenWorker.TransaktionFreigeben(transaktionen);

            // Because of await using, leaving the method by an exception before CommitAsync
            // disposes the uncommitted transaction, and EF Core rolls it back.
            await using IDbContextTransaction transaction = await _apiEnvironment.DbContext.Database.BeginTransactionAsync();

            TouchTerminal newTouchTerminalDB = _apiEnvironment.Mapper.Map<TouchTerminal>(newTouchTerminal);
            _apiEnvironment.DbContext.Add(newTouchTerminalDB);
            // Setting the navigation lets EF Core fill the Tuerkomponente's foreign key from the
            // newly added TouchTerminal when changes are saved.
            tuerkomponente.TouchTerminal = newTouchTerminalDB;

            await transaktionenManager.AddRangeAsync(transaktionen, _apiEnvironment.GetUserPrincipal(), false);
            await _tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, _apiEnvironment.GetUserPrincipal(), false);

            DateTime utcNow = _apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
            await tkAM.LogOnlineAktionAsync(
                TuerkomponentenAktionDTO.Type.TouchTerminalAttached,
                tuerkomponente.Id,
                utcNow,
                _apiEnvironment.GetUserPrincipal(),
                false);

            // Saving and committing come last, so a failure in any earlier write leaves the
            // database as it was.
            await _apiEnvironment.DbContext.SaveChangesAsync(_apiEnvironment.GetUser());
            await transaction.CommitAsync();

            return tuerkomponente;
        }

        /// <summary>
        /// Rejects a Tuerkomponente with the wrong Bauform or one that already has a TouchTerminal,
        /// then checks the firmware that applies to its Bauform.
        /// </summary>
        private async Task ValidateTouchTerminalCanBeAttachedAsync(Tuerkomponente tuerkomponente)
        {
            ValidateTuerkomponenteBauform(_apiEnvironment, tuerkomponente);

            if (tuerkomponente.TouchTerminalId != null)
            {
                throw new TuerkomponenteTouchTerminalAlreadyAttached();
            }

            // Needs no default case, because ValidateTuerkomponenteBauform has already rejected
            // every other Bauform.
            switch (tuerkomponente.Bauform)
            {
                case TuerkomponenteDTO.Bauformen.Aufbuchleser:
                    // A missing Firmwareversion or one that yields no triplet counts as too old.
                    // For example, 2.0.9 is below 2.1.0 and throws, while 2.1.0 passes.
                    if (tuerkomponente.Firmwareversion == null
                        || tuerkomponente.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet() is not { } firmwareTriplet || firmwareTriplet < MinimumAufbuchleserFirmwareVersionForTouchTerminal)
                    {
                        throw new TuerkomponenteFirmwareTooOldForTouchTerminal();
                    }
                    break;
                case TuerkomponenteDTO.Bauformen.Onlineleser:
                    // The Zkz navigation must be loaded because both the module-address check and
                    // the firmware lookup read from it.
                    await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.Zkz);
                    ValidateZkzModulZuordnung(tuerkomponente);

                    VersionTriplet? zkzModulFirmware = GetZkzModulFirmwareversion(tuerkomponente);
                    if (zkzModulFirmware is null || zkzModulFirmware < MinimumZkzFirmwareVersionForTouchTerminal)
                    {
                        throw new ZkzFirmwareTooOldForTouchTerminal();
                    }
                    break;
            }
        }

        /// <summary>
        /// Unlike the attach check, this does not look at whether a TouchTerminal is attached. Its
        /// exception carries the localized Bauform name, the actual version and the required
        /// version. A null actual version is interpolated as an empty string.
        /// </summary>
        public async Task ValidateTouchTerminalPinCodeCanBeActivatedAsync(Tuerkomponente tuerkomponente)
        {
            ValidateTuerkomponenteBauform(_apiEnvironment, tuerkomponente);

            switch (tuerkomponente.Bauform)
            {
                case TuerkomponenteDTO.Bauformen.Aufbuchleser:
                    VersionTriplet? aufbuchleserFirmware = tuerkomponente.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet();
                    if (aufbuchleserFirmware is null || aufbuchleserFirmware < MinimumAufbuchleserFirmwareVersionForTouchTerminalPinFunktion)
                    {
                        throw new FirmwareTooOldForPinCode(
                            TuerkomponenteDTO.BauformUebersetzen(TuerkomponenteDTO.Bauformen.Aufbuchleser, _apiEnvironment.Loc),
                            $"{aufbuchleserFirmware}",
                            $"{MinimumAufbuchleserFirmwareVersionForTouchTerminalPinFunktion}");
                    }
                    break;
                case TuerkomponenteDTO.Bauformen.Onlineleser:
                    await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.Zkz);
                    ValidateZkzModulZuordnung(tuerkomponente);

                    VersionTriplet? zkzFirmware = GetZkzModulFirmwareversion(tuerkomponente);
                    if (zkzFirmware is null || zkzFirmware < MinimumZkzFirmwareVersionForTouchTerminalPinFunktion)
                    {
                        // For an Onlineleser, the error names the Zkz Bauform, because the version
                        // checked belongs to the Zkz or its module, not the reader.
                        throw new FirmwareTooOldForPinCode(
                            TuerkomponenteDTO.BauformUebersetzen(TuerkomponenteDTO.Bauformen.Zkz, _apiEnvironment.Loc),
                            $"{zkzFirmware}",
                            $"{MinimumZkzFirmwareVersionForTouchTerminalPinFunktion}");
                    }
                    break;
            }
        }

        /// <summary>
        /// Removal checks only the Bauform, that a TouchTerminal is attached and, for an
        /// Onlineleser, that a Zkz and module address are set. It does not check firmware.
        /// </summary>
        public async Task<Tuerkomponente> RemoveTouchTerminalAsync(long tuerkomponenteId)
        {
            Tuerkomponente tuerkomponente = await _tuerkomponentenManager.GetByIdAsync(tuerkomponenteId)
                ?? throw new ObjectNotFound($"{nameof(Tuerkomponente)} {tuerkomponenteId}");
            ValidateTuerkomponenteBauform(_apiEnvironment, tuerkomponente);

            if (tuerkomponente.TouchTerminalId == null)
            {
                throw new TuerkomponenteNoTouchTerminalAttached();
            }
            if (tuerkomponente.Bauform == TuerkomponenteDTO.Bauformen.Onlineleser
                && (tuerkomponente.ZkzId == null || tuerkomponente.ZkzModulAdresse == null))
            {
                throw new TuerkomponenteNeedsZkzAssignment();
            }

            // The TouchTerminal entity must be loaded so it can be deleted. If the id is set but
            // no row loads, the method throws ObjectNotFound.
            await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.TouchTerminal);
            if (tuerkomponente.TouchTerminal == null)
            {
                throw new ObjectNotFound($"{nameof(TouchTerminal)} {tuerkomponente.TouchTerminalId}");
            }

            DateTime utcNow = _apiEnvironment.ResolveService<TimeProvider>().GetUtcNow().UtcDateTime;
            ITransaktionenManager transaktionenManager = _apiEnvironment.ResolveService<ITransaktionenManager>();
            TransaktionenWorker generatorTrans = new TransaktionenWorker(_apiEnvironment);
            ITuerkomponentenAktionManager tkAM = _apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();

            long aktorId = tuerkomponente.AktorenList is { Count: > 0 }
                ? tuerkomponente.AktorenList[0].Id
                : (await _apiEnvironment.ResolveService<IAktorenManager>().GetByTuerkomponenteIdAsync(tuerkomponenteId, 1)).Id;

            List<Transaktion> transaktionen = new List<Transaktion>(2)
            {
                await generatorTrans.BuildTouchTerminalRemoveTransaktionAsync(aktorId, tuerkomponente.ZkzId)
            };
            if (tuerkomponente.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser)
            {
                transaktionen.AddIfNotNull(await generatorTrans.BuildDownTapLockerNamesTransactionAsync(aktorId, true));
            }
            TransaktionenWorker.TransaktionFreigeben(transaktionen);

            // Keeps a reference before the navigation is cleared. The null-forgiving operator
            // relies on the null check just above.
            TouchTerminal touchTerminalDB = tuerkomponente.TouchTerminal!;
            // Clears both the foreign key and the navigation so the updated Tuerkomponente no
            // longer points at the TouchTerminal being deleted.
            tuerkomponente.TouchTerminalId = null;
            tuerkomponente.TouchTerminal = null;

            await using IDbContextTransaction transaction = await _apiEnvironment.DbContext.Database.BeginTransactionAsync();

            // The Tuerkomponente update is registered before the TouchTerminal removal. All of it
            // is written by the single save below and committed together.
            await _tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, _apiEnvironment.GetUserPrincipal(), false);
            _apiEnvironment.DbContext.Remove(touchTerminalDB);
            await transaktionenManager.AddRangeAsync(transaktionen, _apiEnvironment.GetUserPrincipal(), false);
            await tkAM.LogOnlineAktionAsync(
                TuerkomponentenAktionDTO.Type.TouchTerminalRemoved,
                tuerkomponente.Id,
                utcNow,
                _apiEnvironment.GetUserPrincipal(),
                false);

            await _apiEnvironment.DbContext.SaveChangesAsync(_apiEnvironment.GetUser());
            await transaction.CommitAsync();

            return tuerkomponente;
        }

        /// <summary>
        /// Only Onlineleser and Aufbuchleser can carry a touch terminal. The exception names the
        /// actual Bauform and the allowed ones, both localized and joined as
        /// Aufbuchleser/Onlineleser.
        /// </summary>
        private static void ValidateTuerkomponenteBauform(IApiEnvironment apiEnvironment, Tuerkomponente tuerkomponente)
        {
            if (tuerkomponente.Bauform is not (TuerkomponenteDTO.Bauformen.Onlineleser or TuerkomponenteDTO.Bauformen.Aufbuchleser))
            {
                throw new TuerkomponenteBauformMismatch(
                    TuerkomponenteDTO.BauformUebersetzen(tuerkomponente.Bauform, apiEnvironment.Loc),
                    TuerkomponenteDTO.BauformUebersetzen(TuerkomponenteDTO.Bauformen.Aufbuchleser, apiEnvironment.Loc)
                    + "/" + TuerkomponenteDTO.BauformUebersetzen(TuerkomponenteDTO.Bauformen.Onlineleser, apiEnvironment.Loc));
            }
        }

        /// <summary>
        /// Expects the Zkz navigation to be loaded. A null Zkz or a missing module address means
        /// the Tuerkomponente is not assigned to a Zkz.
        /// </summary>
        private static void ValidateZkzModulZuordnung(Tuerkomponente tuerkomponente)
        {
            if (tuerkomponente.Zkz is null || tuerkomponente.ZkzModulAdresse == null)
            {
                throw new TuerkomponenteNeedsZkzAssignment();
            }

            // The number of valid module addresses depends on the Zkz's AusfuehrungCbNr. If that
            // gives 4, addresses 1 to 4 pass, while 0 or 5 throws ZkzModulAdresseOutOfRange.
            int anzahlModulAdressen = ZkzManager.GetAnzahlModulAdressen(tuerkomponente.Zkz.AusfuehrungCbNr);
            if (tuerkomponente.ZkzModulAdresse < 1 || tuerkomponente.ZkzModulAdresse > anzahlModulAdressen)
            {
                throw new ZkzModulAdresseOutOfRange();
            }
        }

        /// <summary>
        /// Maps the module address to the device whose firmware counts. Addresses up to 2 use the
        /// Zkz itself, 3 and 4 use Modul1, 5 and 6 use Modul2, and anything higher uses Modul3. For
        /// example, address 5 reads Modul2. A null address matches none of the relational patterns
        /// and falls to the default case.
        /// </summary>
        private static VersionTriplet? GetZkzModulFirmwareversion(Tuerkomponente tuerkomponente)
        {
            switch (tuerkomponente.ZkzModulAdresse)
            {
                case <= 2:
                    return tuerkomponente.Zkz?.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet();
                case <= 4:
                    return tuerkomponente.Zkz?.Modul1.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet();
                case <= 6:
                    return tuerkomponente.Zkz?.Modul2.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet();
                default:
                    return tuerkomponente.Zkz?.Modul3.As<IOptionalFirmwareversion>().GetFirmwareversionTriplet();
            }
        }
    }
}
