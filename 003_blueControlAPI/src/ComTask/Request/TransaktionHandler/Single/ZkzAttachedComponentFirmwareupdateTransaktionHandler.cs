/*
 * Turns a firmware-update transaction for a door component into one sync request for the
 * component's Zkz. The override first checks the component: it must be present, have a Bauform,
 * and have the ME or S3000 hardware type. It then looks up the firmware package through the
 * firmware manager and maps the component's module address to the LanbeNex of its IO module. Both
 * go to the request factory. A component without a Zkz or module address, and a lookup with no
 * match, are not errors: each is logged and returns a result that marks the transaction finished
 * at once with no requests.
 */
using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single
{
    public partial class ZkzAttachedComponentFirmwareupdateTransaktionHandler(ILogger<ZkzAttachedComponentFirmwareupdateTransaktionHandler> logger) : BaseZkzComTaskSingleTransaktionHandler
    {
        public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.FirmwareupdateVn;
        public override int TransaktionArt => 0;

        protected override Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Transaktion transaktion, Zkz zkz, IZkzManager manager, Tuerkomponente tuerkomponente)
        {
            // A null component throws, whereas a component that merely lacks a Zkz assignment is
            // skipped further down.
            ArgumentNullException.ThrowIfNull(tuerkomponente);

            // This guarantees that `Bauform.Value`, read again when the request is built, cannot
            // throw.
            if (tuerkomponente.Bauform is not { } bauform) throw new ArgumentException($"{nameof(tuerkomponente.Bauform)} of Tuerkomponente {tuerkomponente.Id} cannot be null.", nameof(tuerkomponente));
            // Any other hardware type, including a null type id, throws
            // FwUpdateForDifferentHardwareVersion with the offending type in the message.
            if (tuerkomponente.HardwareversionTypId is not ((int)GlobalEnums.HardwareTyp.ME or (int)GlobalEnums.HardwareTyp.S3000)) throw new FwUpdateForDifferentHardwareVersion($"HW-Typ: {(GlobalEnums.HardwareTyp?)tuerkomponente.HardwareversionTypId}");
            // Both values are needed later: the module address selects the IO module, so a missing
            // one ends the transaction without a request.
            if (tuerkomponente.ZkzId is null || (tuerkomponente.ZkzModulAdresse is null)) {
                LogTuerkomponenteNotAssignedToZkz(tuerkomponente.Id, transaktion.Id, TransaktionsTyp);
                return Task.FromResult(new ComTaskTransaktionHandlerResult
                {
                    MarkTransactionAsFinishedImmediately = true
                });
            }

            // This can throw if the component's hardware or firmware version string does not
            // parse.
            var fw = GetFirmwareupdateToInstall(apiEnvironment, transaktion, tuerkomponente);

            if (fw == null) {
                LogNoMatchingFirmwareupdateFound(tuerkomponente.Id, transaktion.Id, TransaktionsTyp);
                return Task.FromResult(new ComTaskTransaktionHandlerResult { MarkTransactionAsFinishedImmediately = true });
            }

            // The `.Value` is safe because the null check above returned early. Addresses 1 and 2
            // give a null IO-module LanbeNex.
            var ioModuleLanbeNexOfComponent = GetIoModuleLanbeNexByModulAdresse(zkz, tuerkomponente.ZkzModulAdresse.Value);
            // The component's own LanbeNex is cast to uint and sent alongside the IO module's
            // LanbeNex and the raw update data.
            var syncRequest = ComTaskZkzSyncRequestFactory.MakeUpdateAttachedComponentFirmwareRequest(tuerkomponente.Bauform.Value, ioModuleLanbeNexOfComponent, (uint)tuerkomponente.LanbeNex, fw.Updatedaten);
            // The transaction id becomes the request id, tying this request to its transaction.
            syncRequest.RequestId = (ulong)transaktion.Id;

            return Task.FromResult(new ComTaskTransaktionHandlerResult
            {
                SyncRequests = [syncRequest]
            });
        }

        /// <summary>
        /// Parses the component's hardware and firmware versions as triplets and reads the
        /// transaction data as an optional update id. It passes all three to
        /// FindLatestOrPreferredFirmwareupdate and returns its result, which may be null.
        /// </summary>
        private Firmwareupdate? GetFirmwareupdateToInstall(IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente)
        {
            var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();

            if (!VersionTriplet.TryParse(tuerkomponente.Hardwareversion.AsSpan(), out var tuerkomponenteHwVersion))
                throw new HwVersionStringInvalid($"Hardware version string '{tuerkomponente.Hardwareversion}' invalid");
            if (!VersionTriplet.TryParse(tuerkomponente.Firmwareversion.AsSpan(), out var tuerkomponenteFwVersion))
                throw new FwVersionStringInvalid($"Firmware version string '{tuerkomponente.Firmwareversion}' invalid");

            // Data "42" gives update id 42. Null, empty or non-numeric data gives null, so no
            // specific update is requested.
            var updateId = long.TryParse(transaktion.Daten, out var outUpdateId) ? outUpdateId : (long?)null;

            var fw = firmwareupdatesManager.FindLatestOrPreferredFirmwareupdate(tuerkomponenteHwVersion, tuerkomponenteFwVersion, updateId);

            return fw;
        }

        /// <summary>
        /// Find the LANBENEX of the IO module according to the module address of the connected tuerkomponente.
        /// 1 - 2 = no IO module -> null
        /// 3 - 4 = LANBENEX of IO-Modul 1
        /// 5 - 6 = LANBENEX of IO-Modul 2
        /// 7 - 8 = LANBENEX of IO-Modul 3
        /// </summary>
        private static uint? GetIoModuleLanbeNexByModulAdresse(Zkz zkz, int zkzModulAdresse)
        {
            // Addresses start at 1, so 0 or a negative address throws.
            ArgumentOutOfRangeException.ThrowIfLessThan(zkzModulAdresse, 1);

            // The upper bound depends on the Zkz's AusfuehrungCbNr, so a smaller variant rejects
            // addresses that a larger one accepts.
            var maxModulAddress = ZkzManager.GetAnzahlModulAdressen(zkz.AusfuehrungCbNr);
            ArgumentOutOfRangeException.ThrowIfGreaterThan(zkzModulAdresse, maxModulAddress);

            // Each IO module serves two consecutive addresses; for example, address 5 falls into
            // `<= 6` and returns Modul2.LanbeNex. An address above 8 that still passes the maximum
            // check throws ObjectNotFound.
            return zkzModulAdresse switch
            {
                <= 2 => null,
                <= 4 => zkz.Modul1.LanbeNex,
                <= 6 => zkz.Modul2.LanbeNex,
                <= 8 => zkz.Modul3.LanbeNex,
                _ => throw new ObjectNotFound($"LANBENEX of ZKZ {zkz.Id} IO module for door number {zkzModulAdresse} not found")
            };
        }

        [LoggerMessage(Level = LogLevel.Information, Message = "Skipped {transaktionsTyp} transaction {transaktionId} for Tuerkomponente {TuerkomponenteId} because no matching firmware update was found.")]
        private partial void LogNoMatchingFirmwareupdateFound(long tuerkomponenteId, long transaktionId, GlobalEnums.TransaktionsTyp transaktionsTyp);

        /// <summary>
        /// Logged at Warning, unlike the missing-firmware case, which is logged at Information.
        /// </summary>
        [LoggerMessage(Level = LogLevel.Warning, Message = "Skipped {transaktionsTyp} transaction {transaktionId} for Tuerkomponente {TuerkomponenteId} because it is not assigned to a Zkz.")]
        private partial void LogTuerkomponenteNotAssignedToZkz(long tuerkomponenteId, long transaktionId, GlobalEnums.TransaktionsTyp transaktionsTyp);
    }
}
