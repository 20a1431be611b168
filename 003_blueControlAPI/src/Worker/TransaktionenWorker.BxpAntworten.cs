/*
 * Processes the results that a BXP programming device sends back. Command and component
 * transaction results become status and error updates on stored Transaktion and Tuerkomponente
 * entities. Component firmware update results become action log entries, new version data on the
 * door component, and cleanup of its pending firmware update assignment. The first path saves
 * nothing itself and returns the changed entities to its caller. The second path saves each
 * component through the managers inside one database transaction, which is committed at the end.
 * TransaktionAbschliessen is the shared step that completes a transaction, and two predicates
 * inspect authorization download transactions, loading related references only when needed.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Common;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        /// <summary>
        /// Maps each returned command result onto its stored Transaktion. It returns the changed
        /// transactions together with the door components that were found. The same transaction id
        /// can appear more than once in a response. Its first occurrence is loaded and reset, and
        /// later ones continue on that same instance, so an error set earlier in the batch survives
        /// a later Success or Open result.
        /// </summary>
        private async Task<(List<Transaktion> Transaktionen, List<Tuerkomponente>)> StoreCmdAndCompTransaktionenAsync(SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult transactions)
        {
            var tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
            var transaktionenManager = _apiEnvironment.ResolveService<ITransaktionenManager>();
            // Each transaction is added once, in order of its first appearance in the response.
            var transaktionen = new List<Transaktion>();
            // Gets one entry per component that was found, even if that component had no
            // transaction results. A component listed twice in the response is added twice.
            var tuerkomponenten = new List<Tuerkomponente>();

            foreach (var component in transactions.Components)
            {
                // A component whose LanbeNex has no match is logged and skipped, together with all
                // of its transaction results.
                var tuerkomponente = await tuerkomponentenManager.GetByLanbeNexAsync(component.Lanbenex);

                if (tuerkomponente == null)
                {
                    _apiEnvironment.Log.LogError("No Tuerkomponente found for LanbeNex {LANBENEX}", component.Lanbenex);
                    continue;
                }

                foreach (var cmdTransaction in component.Transactions)
                {
                    // Unknown transaction ids are skipped without a log entry.
                    var transaktion = await transaktionenManager.GetByIdAsync(cmdTransaction.TransactionId);
                    if (transaktion == null)
                    {
                        continue;
                    }
                    // Matching by Id lets a repeated result continue on the instance already
                    // collected rather than on the freshly loaded object.
                    var updatingTransaktion = transaktionen.FirstOrDefault(t => t.Id == transaktion.Id);
                    if (updatingTransaktion != null)
                    {
                        transaktion = updatingTransaktion;
                    }
                    else
                    {
                        // Only the first sighting clears the old error code and text. The status
                        // is kept, so a transaction loaded already in PgFehler stays in PgFehler
                        // on a later Success or Open result.
                        transaktion.Fehlercode = 0;
                        transaktion.Fehlertext = null;
                    }

                    // A defective door component closes every transaction whatever its command
                    // status. Unlike TransaktionAbschliessen, this sets neither Zeitpunktabschluss
                    // nor the component's download and upload times.
                    if (tuerkomponente.Defekt == true)
                    {
                        transaktion.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
                    }
                    else
                        switch (cmdTransaction.CmdStatus)
                        {
                            // A transfer can be confirmed yet still carry a nonzero response code,
                            // status or decryption flag. This guarded case must stay above the
                            // plain Success case, or such results would be marked
                            // completed.
                            case SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult.Types.Transaction.Types.CommandStatus.Success
                            when cmdTransaction.RespCode != 0 || cmdTransaction.RespStatus != 0 || cmdTransaction.RespDecryptionError:
                                _apiEnvironment.Log.LogWarning(
                                    "Transaction with id {transaktionId} failed after successful transfer to component with RespCode: {respCode} ({respCodeText}), RespStatus: {respStatus} ({respStatusText}) and RespDecryptionError: {respDecryptionError}",
                                    transaktion.Id,
                                    cmdTransaction.RespCode,
                                    cmdTransaction.RespCodeText,
                                    cmdTransaction.RespStatus,
                                    cmdTransaction.RespStatusText,
                                    cmdTransaction.RespDecryptionError);
                                (transaktion.Fehlercode, transaktion.Fehlertext) = GetTransaktionFehlercode(cmdTransaction);
                                // The error code and text come from GetTransaktionFehlercode, so a
                                // nonzero RespCode takes precedence over the decryption flag and
                                // RespStatus.
                                transaktion.Transaktionsstatus = TransaktionsStatus.PgFehler;
                                break;
                            case SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult.Types.Transaction.Types.CommandStatus.Success:
                                // Success never overrides an error recorded for this transaction,
                                // whether it was set earlier in this batch or was already stored.
                                if (transaktion.Transaktionsstatus == TransaktionsStatus.PgFehler)
                                    break;
                                // Passing the component also stamps its Letzterdownload and
                                // Letzterupload times.
                                TransaktionAbschliessen(transaktion, tuerkomponente);
                                break;
                            // Undefined has no guard and always becomes PgFehler. The when clause
                            // applies only to the ErrorTransport label. When that transaction
                            // is already PgFehler, it falls through to the case below, which sets
                            // the same fields again.
                            case SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult.Types.Transaction.Types.CommandStatus.Undefined:
                            case SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult.Types.Transaction.Types.CommandStatus.ErrorTransport
                            when transaktion.Transaktionsstatus != TransaktionsStatus.PgFehler:
                                (transaktion.Fehlercode, transaktion.Fehlertext) = GetTransaktionFehlercode(cmdTransaction);
                                transaktion.Transaktionsstatus = TransaktionsStatus.PgFehler;
                                break;
                            // Covers ErrorResponse and any ErrorTransport result whose transaction
                            // is already PgFehler. If the result carries no code, no status and no
                            // decryption flag, Fehlercode ends up 0 and Fehlertext null.
                            case SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult.Types.Transaction.Types.CommandStatus.ErrorResponse:
                            case SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult.Types.Transaction.Types.CommandStatus.ErrorTransport:
                                (transaktion.Fehlercode, transaktion.Fehlertext) = GetTransaktionFehlercode(cmdTransaction);
                                transaktion.Transaktionsstatus = TransaktionsStatus.PgFehler;
                                break;
                            // The transaction moves to ImPg unless it has already failed.
                            case SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult.Types.Transaction.Types.CommandStatus.Open:
                                if (transaktion.Transaktionsstatus == TransaktionsStatus.PgFehler)
                                    break;
                                transaktion.Transaktionsstatus = TransaktionsStatus.ImPg;
                                break;
                            // Any other command status value ends as PgFehler, including values
                            // this switch does not name.
                            default:
                                (transaktion.Fehlercode, transaktion.Fehlertext) = GetTransaktionFehlercode(cmdTransaction);
                                transaktion.Transaktionsstatus = TransaktionsStatus.PgFehler;
                                break;
                        }

                    // A reused instance is already in the list, so Contains keeps each transaction
                    // to a single entry.
                    if (!transaktionen.Contains(transaktion))
                    {
                        transaktionen.Add(transaktion);
                    }
                }

                tuerkomponenten.Add(tuerkomponente);
            }

            return (transaktionen, tuerkomponenten);
        }

        /// <summary>
        /// Picks one error code and text from a command result in a fixed order: RespCode first,
        /// then the decryption flag, then RespStatus. For example, RespCode 0 with
        /// RespDecryptionError true and RespStatus 5 gives the decryption error constant, not 5.
        /// With all three zero or false it returns (0, null).
        /// </summary>
        private static (uint, string) GetTransaktionFehlercode(SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult.Types.Transaction cmdTransaction)
        {
            if (cmdTransaction.RespCode != 0)
            {
                return (cmdTransaction.RespCode, cmdTransaction.RespCodeText);
            }
            else if (cmdTransaction.RespDecryptionError)
            {
                return (TransaktionFehlercodeDecryptionError, TransaktionFehlercodeDecryptionErrorText);
            }
            else if (cmdTransaction.RespStatus != 0)
            {
                return (cmdTransaction.RespStatus, cmdTransaction.RespStatusText);
            }
            else
            {
                return (0, null);
            }
        }

        /// <summary>
        /// Returns true only for a completed authorization download whose Berechtigung has a
        /// Schliessmedium with InVnKonvertiert set. The checks on the transaction's own properties
        /// run first, so references are loaded only when they could change the answer.
        /// </summary>
        private bool IsBerechtigungTransaktionForIdentmediumConvertedToVn(Transaktion transaktion)
        {
            if (transaktion is not
                {
                    Transaktionsstatus: TransaktionsStatus.Abgeschlossen,
                    Transaktionstyp: TransaktionsTyp.DownBerechtigung,
                    BerechtigungId: not null,
                })
            {
                return false;
            }
            // Loads the navigation only if it is not already loaded. A BerechtigungId that points
            // to no row still yields false below.
            _apiEnvironment.DbContext.EnsureReferenceLoaded(transaktion, t => t.Berechtigung);
            if (transaktion.Berechtigung == null)
            {
                return false;
            }
            // The Schliessmedium reference is loaded only after the Berechtigung is known to
            // exist.
            _apiEnvironment.DbContext.EnsureReferenceLoaded(transaktion.Berechtigung, b => b.Schliessmedium);
            var schliessmedium = transaktion.Berechtigung.Schliessmedium;
            // A null Schliessmedium does not match the property pattern, so the result is false.
            return schliessmedium is { InVnKonvertiert: true };
        }

        /// <summary>
        /// Returns true only when the linked Berechtigung is a BerechtigungGhs that is both
        /// Abgeschlossen and Gesperrt. Unlike the check above, this also accepts a transaction
        /// whose status is ImPg.
        /// </summary>
        private bool IsAbgeschlosseneGeneralSperrung(Transaktion transaktion)
        {
            if (transaktion is not
                {
                    Transaktionsstatus: TransaktionsStatus.ImPg or TransaktionsStatus.Abgeschlossen,
                    Transaktionstyp: TransaktionsTyp.DownBerechtigung,
                    BerechtigungId: not null,
                })
            {
                return false;
            }
            _apiEnvironment.DbContext.EnsureReferenceLoaded(transaktion, t => t.Berechtigung);
            if (transaktion.Berechtigung == null)
            {
                return false;
            }
            // All three properties must match at once. For example, a BerechtigungGhs that is
            // Gesperrt but not yet Abgeschlossen gives false.
            return transaktion.Berechtigung is
            {
                Berechtigungsart: BerechtigungsArtEinzelschliessung.BerechtigungGhs,
                Status: BerechtigungsStatus.Abgeschlossen,
                Sperrstatus: BerechtigungsSperrStatus.Gesperrt,
            };
        }

        /// <summary>
        /// Applies one device's firmware update results for every component inside a single
        /// database transaction. It returns how many results the response contained. For each
        /// component it logs actions, copies the reported versions, saves the component, and then
        /// decides whether its pending firmware update assignment is finished.
        /// </summary>
        private async Task<int> StoreCmdUpdateTransactionResponsesAsync(long bxpLanbenex, SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse componentUpdateTransactions)
        {
            // await using disposes the transaction when the method ends. If anything throws before
            // CommitAsync, the changes made for every component are discarded together.
            await using var dbTransaction = await _apiEnvironment.DbContext.Database.BeginTransactionAsync();
            var firmwareupdatesManager = _apiEnvironment.ResolveService<IFirmwareupdatesManager>();
            var firmwareupdateTuerkomponentenManager = _apiEnvironment.ResolveService<IFirmwareupdateTuerkomponentenManager>();
            var tuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
            var aktionenManager = _apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();

            // Grouping by ComponentId means each component is loaded, saved and checked once. The
            // group size is also used by the deletion rule below.
            foreach (var (tuerkomponenteComponentId, updateTransactions) in componentUpdateTransactions.TransactionList.GroupBy(it => it.ComponentId).Select(tr => (tr.Key, tr.AsReadOnlyCollection())))
            {
                var tuerkomponente = await tuerkomponentenManager.GetByKomponentenIdAsync(tuerkomponenteComponentId);

                if (tuerkomponente == null)
                {
                    // Results for a component id with no match are logged and skipped, but they
                    // still count in the returned total.
                    _logger.LogError("No Tuerkomponente found for Component-Id {componentId}", tuerkomponenteComponentId);
                    continue;
                }

                foreach (var updateTransaction in updateTransactions)
                {
                    // Both conditions must hold for this branch. A Success status without
                    // UpdateSuccessful matches neither branch and is ignored, as is any status
                    // other than Success or Error.
                    if (updateTransaction is
                        {
                            Status: SyncBxpResponse.Types.ComponentUpdateTransactionStatus.Success,
                            UpdateSuccessful: true
                        })
                    {
                        {
                            // Control units and motor units get their own action types. Every
                            // other hardware type uses the generic ones.
                            var typ = updateTransaction.Version.HwType switch
                            {
                                blueControlAPI.WhComm.Common.HardwareType.ControlUnit => TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateAuthorized,
                                blueControlAPI.WhComm.Common.HardwareType.MotorUnit => TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateAuthorized,
                                _ => TuerkomponentenAktionDTO.Type.FirmwareUpdateAuthorized,
                            };

                            // Authorization is logged at AuthRespTime and the end of installation
                            // at InfoRespTime, so the two entries carry the device's own
                            // timestamps in that order.
                            await aktionenManager.LogAktionAsync(typ, tuerkomponente, updateTransaction.AuthRespTime.ToDateTimeUtc());
                        }
                        {
                            var typ = updateTransaction.Version.HwType switch
                            {
                                blueControlAPI.WhComm.Common.HardwareType.ControlUnit => TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateInstallationFinished,
                                blueControlAPI.WhComm.Common.HardwareType.MotorUnit => TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateInstallationFinished,
                                _ => TuerkomponentenAktionDTO.Type.FirmwareUpdateInstallationFinished,
                            };

                            await aktionenManager.LogAktionAsync(typ, tuerkomponente, updateTransaction.InfoRespTime.ToDateTimeUtc());
                        }

                        //update door component
                        if (updateTransaction.Version.HwType is HardwareType.ControlUnit or HardwareType.MotorUnit)
                        {
                            // Control unit and motor unit results both write the Steuereinheit
                            // version fields. They are stored only when the component is recorded
                            // as having that unit attached, and are logged and dropped otherwise.
                            if (tuerkomponente.MitAnbindungSteuereinheit == true)
                            {
                                tuerkomponente.HardwareversionSteuereinheit = updateTransaction.Version.HwVersion;
                                tuerkomponente.BootloaderversionSteuereinheit = updateTransaction.Version.BlVersion;
                                tuerkomponente.FirmwareversionSteuereinheit = updateTransaction.Version.FwVersion;
                            }
                            else
                            {
                                _logger.LogError("Received successful door component control/motor unit firmwareupdate transaction from BXP for door component {TuerkomponenteId} without control/motor unit.", tuerkomponente.Id);
                            }
                        }
                        else
                        {
                            // Any other hardware type updates the component's main hardware,
                            // bootloader and firmware version fields.
                            tuerkomponente.Hardwareversion = updateTransaction.Version.HwVersion;
                            tuerkomponente.Bootloaderversion = updateTransaction.Version.BlVersion;
                            tuerkomponente.Firmwareversion = updateTransaction.Version.FwVersion;
                        }
                    }
                    else if (updateTransaction is { Status: SyncBxpResponse.Types.ComponentUpdateTransactionStatus.Error })
                    {
                        _logger.LogError("Received failed firmwareupdate transaction from BXP for door component {TuerkomponenteId}. UpdateFileName {UpdateFileName}", tuerkomponente.Id, updateTransaction.UpdateFileName);

                        // aborted and probably failed
                        // Exception is: control/motor unit update
                        // - Update abort (installation process performed/interrupted on door component)
                        //   1) authorized
                        //   2) aborted
                        // - Update failed (door component rebooted into alternative firmware and returned error_code with info message)
                        //   Note: if rebooted but error_code is null - consider to be as update aborted
                        // So no need to log update failed during download phase as FirmwareUpdateAuthorized is always first log entry for a cmd for all cases (update successful/aborted/failed)
                        if (updateTransaction.AuthRespStatus == 0)
                        {

                            // An authorization entry is written only when authorization itself
                            // returned status 0. An update rejected at that step therefore logs
                            // only the abort.
                            var typ = updateTransaction.Version.HwType switch
                            {
                                blueControlAPI.WhComm.Common.HardwareType.ControlUnit => TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateAuthorized,
                                blueControlAPI.WhComm.Common.HardwareType.MotorUnit => TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateAuthorized,
                                _ => TuerkomponentenAktionDTO.Type.FirmwareUpdateAuthorized,
                            };
                            await aktionenManager.LogAktionAsync(typ, tuerkomponente, updateTransaction.AuthRespTime.ToDateTimeUtc());
                        }

                        {
                            var typ = updateTransaction.Version.HwType switch
                            {
                                blueControlAPI.WhComm.Common.HardwareType.ControlUnit => TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateAborted,
                                blueControlAPI.WhComm.Common.HardwareType.MotorUnit => TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateAborted,
                                _ => TuerkomponentenAktionDTO.Type.FirmwareUpdateAborted,
                            };
                            // The abort time falls back from InfoRespTime to AuthRespTime and then
                            // to the current UTC time, so the entry is written even when the
                            // device reported neither time.
                            await aktionenManager.LogAktionAsync(typ, tuerkomponente, updateTransaction.InfoRespTime?.ToDateTimeUtc() ?? updateTransaction.AuthRespTime?.ToDateTimeUtc() ?? _timeProvider.GetUtcNow().UtcDateTime);
                        }
                    }
                }

                // Runs after all results of this component have been applied and before the
                // version comparison further down, which reads the per-part Major, Minor and Patch
                // fields.
                TuerkomponentenManager.UpdateParsedVersions(tuerkomponente);

                await firmwareupdatesManager.UpdateTuerkomponenteFirmwareupdateAvailableAsync(tuerkomponente);

                // Saves the changed component once per group, after all of its results have been
                // applied.
                await tuerkomponentenManager.UpdateAsync(tuerkomponente.Id, tuerkomponente, false, _apiEnvironment.GetUserPrincipal(), false);

                var fwut = await firmwareupdateTuerkomponentenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id);
                if (fwut != null)
                {
                    // The default keeps the assignment. This covers a group of two or more results
                    // in which at least one did not succeed.
                    var delete = false;

                    // check if the update is successful, so that the running firmware version is equal or larger than fwv in firmwareupdate table
                    // when control/motor unit is successful but door unit is off, the control/motor unit update data should be deleted from the firmwareupgarde_tuerkomponente table
                    if (updateTransactions.Count < 2 || updateTransactions.All(transaction => transaction is { Status: SyncBxpResponse.Types.ComponentUpdateTransactionStatus.Success, UpdateSuccessful: true}))
                    {
                        // Reached for a single result whatever its outcome, or when every result
                        // in the group succeeded. The firmware update and its compatibility list
                        // are loaded on demand.
                        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(fwut, e => e.Firmwareupdate);
                        await _apiEnvironment.DbContext.EnsureCollectionLoadedAsync(fwut.Firmwareupdate, e => e.FirmwareupdateKompatibilitaeten);

                        // check control/motor unit if compatible
                        if (fwut.Firmwareupdate.FirmwareupdateKompatibilitaeten.Any(it => it.HwVersionTypId is 9 or 11 /*steuereinheit/motoreinheit*/))
                        {
                            // Missing version parts count as 0, so a component with no recorded
                            // Steuereinheit version counts as updated only against a 0.0.0 update.
                            VersionTriplet actVersion = new VersionTriplet(tuerkomponente.FirmwareversionMajorSteuereinheit.GetValueOrDefault(), tuerkomponente.FirmwareversionMinorSteuereinheit.GetValueOrDefault(), tuerkomponente.FirmwareversionPatchSteuereinheit.GetValueOrDefault());
                            VersionTriplet updateVersion = new VersionTriplet(fwut.Firmwareupdate.FwVersionMajor, fwut.Firmwareupdate.FwVersionMinor, fwut.Firmwareupdate.FwVersionPatch);
                            // An equal or newer running version counts as finished. For example,
                            // running 2.1.0 against update 2.0.5 sets delete to true, while 2.0.4
                            // sets it to false.
                            delete = actVersion >= updateVersion;
                        }
                        else
                        {
                            // Without a compatibility entry of type 9 or 11, the main firmware
                            // version is compared instead.
                            VersionTriplet actVersion = new VersionTriplet(tuerkomponente.FirmwareversionMajor.GetValueOrDefault(), tuerkomponente.FirmwareversionMinor.GetValueOrDefault(), tuerkomponente.FirmwareversionPatch.GetValueOrDefault());
                            VersionTriplet updateVersion = new VersionTriplet(fwut.Firmwareupdate.FwVersionMajor, fwut.Firmwareupdate.FwVersionMinor, fwut.Firmwareupdate.FwVersionPatch);
                            delete = actVersion >= updateVersion;
                        }
                    }

                    if (delete)
                    {
                        // The deletion is recorded with the AutoGeloescht action type under the
                        // current user principal.
                        await firmwareupdateTuerkomponentenManager.DeleteAsync(fwut, _apiEnvironment.GetUserPrincipal(), aktionstyp: AktionsTyp.AutoGeloescht);
                    }
                    else if (fwut.ProgrammiergeraetId != null)
                    {
                        // programmiergerät nicht mehr verwenden, damit es für die anderen türeinheiten noch verwendet werden kann
                        await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(fwut, e => e.Programmiergeraet);
                        // The device is released only when it is the one that sent this response.
                        // An assignment to any other device is left unchanged.
                        if (fwut.Programmiergeraet?.LanbeNex == bxpLanbenex)
                        {
                            // Both the id and the navigation are cleared, so the saved assignment
                            // no longer references a programming device.
                            fwut.ProgrammiergeraetId = null;
                            fwut.Programmiergeraet = null;
                            await firmwareupdateTuerkomponentenManager.UpdateAsync(fwut.Id, fwut, false, _apiEnvironment.GetUserPrincipal(), false);
                        }
                    }
                }
            }

            // A single commit covers all component groups together.
            await dbTransaction.CommitAsync();

            // Counts every result in the response, including those of skipped components and those
            // with ignored statuses.
            return componentUpdateTransactions.TransactionList.Count;
        }

        /// <summary>
        /// Completes each transaction without a door component, so no component timestamps change.
        /// </summary>
        public void TransaktionAbschliessen(IReadOnlyCollection<Transaktion> transaktionen)
        {
            foreach (var transaktion in transaktionen)
            {
                TransaktionAbschliessen(transaktion);
            }
        }

        /// <summary>
        /// Sets the status to Abgeschlossen and the completion time from the injected time
        /// provider. When a component is given, it also sets that component's last download and
        /// upload times to now, each value reading the clock separately. Nothing is saved here.
        /// </summary>
        public void TransaktionAbschliessen(Transaktion transaktion, Tuerkomponente tuerkomponente = null)
        {
            transaktion.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
            transaktion.Zeitpunktabschluss = _timeProvider.GetUtcNow().UtcDateTime;

            if (tuerkomponente != null)
            {
                tuerkomponente.Letzterdownload = _timeProvider.GetUtcNow().UtcDateTime;
                tuerkomponente.Letzterupload = _timeProvider.GetUtcNow().UtcDateTime;
            }
        }
    }
}
