/*
 * Reports firmware-update progress to a caller-supplied callback and records door-component
 * actions whenever the update moves to a new step. The two wrappers run the same sequence and
 * differ only in which communication info supplies the hardware type.
 * LogFirmwareUpdateProgressAsync compares the reported step with the previous one, logs completion
 * of the step just left and the start of the step just entered, and picks a motor-unit,
 * control-unit or generic action by hardware type. Each wrapper returns the current step so it can
 * be passed back as previousStep on the next report.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm.Common;
using System;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class FirmwareupdatesManager : BaseDataManager<Firmwareupdate, FirmwareupdateDTO>, IFirmwareupdatesManager
    {
        #region Private methods

        /// <summary>
        /// Takes the hardware type from the control or motor unit info, so its logged actions get
        /// the MotorUnit or ControlUnit variants when that type matches.
        /// </summary>
        private async Task<FirmwareUpdateProgress.Types.Step?> StartVerifytUpdateProgressResAsync(Func<ProgressStep, Task> onUpdateProgress, CommInfoDTO steuerOderEtbMotoreinheitInfo, FirmwareUpdateProgress progress, string firmwareupdateProgressMessagePrefix, int updatesApplied, int updateCount, CommInfoDTO tuerkomponenteInfo, Tuerkomponente tuerkomponente, ITuerkomponentenAktionManager aktionenManager, TimeProvider timeProvider, FirmwareUpdateProgress.Types.Step? previousStep)
        {
            // The callback is awaited before any action is logged, so progress reaches the caller
            // even when logging is skipped.
            await OnFirmwareUpdateProgressAsync(onUpdateProgress, progress, firmwareupdateProgressMessagePrefix, updatesApplied, updateCount);
            await LogFirmwareUpdateProgressAsync(steuerOderEtbMotoreinheitInfo.HardwareType, progress, tuerkomponente, aktionenManager, timeProvider, previousStep);
            return progress.Step;
        }

        /// <summary>
        /// Same sequence as the verify variant, but the hardware type comes from the door-component
        /// info instead.
        /// </summary>
        private async Task<FirmwareUpdateProgress.Types.Step?> StartUpdateProgressResAsync(Func<ProgressStep, Task> onUpdateProgress, CommInfoDTO steuerOderEtbMotoreinheitInfo, FirmwareUpdateProgress progress, string firmwareupdateProgressMessagePrefix, int updatesApplied, int updateCount, CommInfoDTO tuerkomponenteInfo, Tuerkomponente tuerkomponente, ITuerkomponentenAktionManager aktionenManager, TimeProvider timeProvider, FirmwareUpdateProgress.Types.Step? previousStep)
        {
            await OnFirmwareUpdateProgressAsync(onUpdateProgress, progress, firmwareupdateProgressMessagePrefix, updatesApplied, updateCount);
            await LogFirmwareUpdateProgressAsync(tuerkomponenteInfo.HardwareType, progress, tuerkomponente, aktionenManager, timeProvider, previousStep);
            return progress.Step;
        }

        private static async Task LogFirmwareUpdateProgressAsync(HardwareTyp hardwareType, FirmwareUpdateProgress progress, Tuerkomponente? tuerkomponente, ITuerkomponentenAktionManager aktionenManager, TimeProvider timeProvider, FirmwareUpdateProgress.Types.Step? previousStep)
        {
            // A repeated report of the same step, or no component to log against, records nothing.
            // On a first report with previousStep null, the step counts as changed, but the
            // completion switch falls through to None.
            if (progress.Step == previousStep || tuerkomponente is null)
            {
                return;
            }

            // Log the completion of the step that has just been left.
            var aktion = previousStep switch
            {
                FirmwareUpdateProgress.Types.Step.ValidatingUpdateFile => hardwareType switch
                {
                    HardwareTyp.EtbMotoreinheit => TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateVerified,
                    HardwareTyp.Steuereinheit => TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateVerified,
                    _ => TuerkomponentenAktionDTO.Type.FirmwareUpdateVerified,
                },
                FirmwareUpdateProgress.Types.Step.AuthorizeUpdate => hardwareType switch
                {
                    HardwareTyp.EtbMotoreinheit => TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateAuthorized,
                    HardwareTyp.Steuereinheit => TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateAuthorized,
                    _ => TuerkomponentenAktionDTO.Type.FirmwareUpdateAuthorized,
                },
                FirmwareUpdateProgress.Types.Step.UploadUpdate => hardwareType switch
                {
                    HardwareTyp.EtbMotoreinheit => TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateUploadComplete,
                    HardwareTyp.Steuereinheit => TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateUploadComplete,
                    _ => TuerkomponentenAktionDTO.Type.FirmwareUpdateUploadComplete,
                },
                _ => TuerkomponentenAktionDTO.Type.None,
            };

            // Only ValidatingUpdateFile, AuthorizeUpdate and UploadUpdate have completion actions;
            // leaving any other step logs nothing here. Example: previousStep UploadUpdate, new
            // step InstallUpdate, hardware Steuereinheit logs
            // ControlUnitFirmwareUpdateUploadComplete here, then
            // ControlUnitFirmwareUpdateInstallationStarted below.
            if (aktion != TuerkomponentenAktionDTO.Type.None)
            {
                // Both log calls take their timestamp from the supplied TimeProvider as a UTC
                // DateTime, so each action is stamped when it is written.
                await aktionenManager.LogAktionAsync(aktion, tuerkomponente, timeProvider.GetUtcNow().UtcDateTime, null);
            }

            // Log the start of the step that has just been entered.
            aktion = progress.Step switch
            {
                FirmwareUpdateProgress.Types.Step.InstallUpdate => hardwareType switch
                {
                    HardwareTyp.EtbMotoreinheit => TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateInstallationStarted,
                    HardwareTyp.Steuereinheit => TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateInstallationStarted,
                    _ => TuerkomponentenAktionDTO.Type.FirmwareUpdateInstallationStarted,
                },
                FirmwareUpdateProgress.Types.Step.Done => hardwareType switch
                {
                    HardwareTyp.EtbMotoreinheit => TuerkomponentenAktionDTO.Type.MotorUnitFirmwareUpdateInstallationFinished,
                    HardwareTyp.Steuereinheit => TuerkomponentenAktionDTO.Type.ControlUnitFirmwareUpdateInstallationFinished,
                    _ => TuerkomponentenAktionDTO.Type.FirmwareUpdateInstallationFinished,
                },
                _ => TuerkomponentenAktionDTO.Type.None,
            };

            // Only entering InstallUpdate or Done records a start action; Done maps to the
            // installation-finished action.
            if (aktion != TuerkomponentenAktionDTO.Type.None)
            {
                await aktionenManager.LogAktionAsync(aktion, tuerkomponente, timeProvider.GetUtcNow().UtcDateTime, null);
            }
        }

        #endregion
    }
}
