/*
 * Builds the Tap sync request that sends a firmware image to the touch terminal attached to a door
 * component. The request method first loads the component's terminal reference. A private helper
 * then picks an update from the terminal's current hardware and firmware versions, and it may
 * prefer an update id parsed from the transaction data. If the terminal or a matching update is
 * missing, the handler logs the reason and returns a result that finishes the transaction at once
 * with no request. Otherwise it returns one request carrying the update data, with the transaction
 * id as its request id.
 */
using Microsoft.Extensions.Logging;

using blueControlAPI.ComTask.Request.Factory;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Tap;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single
{
    public partial class TapTouchTerminalFirmwareupdateTransaktionHandler : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
    {
        /// <summary>
        /// The LoggerMessage source generator implements the partial log methods below, and those
        /// methods write through this ILogger field of the class.
        /// </summary>
        private readonly ILogger<TapTouchTerminalFirmwareupdateTransaktionHandler> _logger;

        public TapTouchTerminalFirmwareupdateTransaktionHandler(ILogger<TapTouchTerminalFirmwareupdateTransaktionHandler> logger)
        {
            _logger = logger;
        }

        public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.FirmwareupdateVn;
        public override int TransaktionArt => 1;

        protected override async Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync(
            IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager)
        {
            // The TouchTerminal reference is loaded before the null check, so the check runs
            // against the loaded reference.
            await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.TouchTerminal);

            // A component with no terminal has nothing to update, so the transaction is finished
            // immediately and no sync request is sent.
            if (tuerkomponente.TouchTerminal == null)
            {
                LogTuerkomponenteWithoutAttachedTouchTerminal(tuerkomponente.Id, transaktion.Id, TransaktionsTyp);
                return new ComTaskTransaktionHandlerResult
                {
                    MarkTransactionAsFinishedImmediately = true
                };
            }

            Firmwareupdate firmwareupdate = GetFirmwareupdateToInstall(apiEnvironment, transaktion, tuerkomponente.TouchTerminal);

            // A null here comes either from incomplete version data on the terminal or from the
            // manager finding no suitable update.
            if (firmwareupdate == null)
            {
                LogNoMatchingFirmwareupdateFound(tuerkomponente.Id, transaktion.Id, TransaktionsTyp);
                return new ComTaskTransaktionHandlerResult
                {
                    MarkTransactionAsFinishedImmediately = true
                };
            }

            // The request targets the PinTastatur attached component type and carries the
            // terminal's LanbeNex value together with the raw Updatedaten of the chosen update.
            ComTaskSyncRequest syncRequest = ComTaskTapSyncRequestFactory.MakeUpdateAttachedComponentFirmwareRequest(
                UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType.PinTastatur,
                tuerkomponente.TouchTerminal.LanbeNex,
                firmwareupdate.Updatedaten);
            syncRequest.RequestId = (ulong)transaktion.Id;

            return new ComTaskTransaktionHandlerResult
            {
                SyncRequests = [syncRequest]
            };
        }

        /// <summary>
        /// Returns null unless all six hardware and firmware version fields of the terminal have
        /// values. Transaction data such as "42" becomes preferred id 42, while null or non-numeric
        /// data leaves the preference null.
        /// </summary>
        private Firmwareupdate GetFirmwareupdateToInstall(IApiEnvironment apiEnvironment, Transaktion transaktion, TouchTerminal touchTerminal)
        {
            if (touchTerminal is not
            {
                HardwareversionSystemId: { } systemId,
                HardwareversionTypId: { } typId,
                HardwareversionIteration: { } iteration,
                FirmwareversionMajor: { } major,
                FirmwareversionMinor: { } minor,
                FirmwareversionPatch: { } patch
            })
            {
                return null;
            }

            VersionTriplet currentHardwareversion = new(systemId, typId, iteration);
            VersionTriplet currentFirmwareversion = new(major, minor, patch);
            long? preferredFirmwareupdateId = long.TryParse(transaktion.Daten, out long id) ? id : null;

            IFirmwareupdatesManager manager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
            return manager.FindLatestOrPreferredFirmwareupdate(currentHardwareversion, currentFirmwareversion, preferredFirmwareupdateId);
        }

        /// <summary>
        /// This case is logged at Information level because the terminal exists but no update
        /// applies to it.
        /// </summary>
        [LoggerMessage(
            Level = LogLevel.Information,
            Message = "Skipped {transaktionsTyp} transaction {transaktionId} for TouchTerminal of Tuerkomponente {TuerkomponenteId} because no matching firmware update was found.")]
        partial void LogNoMatchingFirmwareupdateFound(
            long tuerkomponenteId, long transaktionId, GlobalEnums.TransaktionsTyp transaktionsTyp);

        /// <summary>
        /// This case is logged at Warning level because the component no longer has a terminal to
        /// update.
        /// </summary>
        [LoggerMessage(
            Level = LogLevel.Warning,
            Message = "Skipped {transaktionsTyp} transaction {transaktionId}, because Tuerkomponente {TuerkomponenteId} does not have a TouchTerminal attached (anymore).")]
        partial void LogTuerkomponenteWithoutAttachedTouchTerminal(
            long tuerkomponenteId, long transaktionId, GlobalEnums.TransaktionsTyp transaktionsTyp);
    }
}
