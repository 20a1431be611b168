/*
 * Decides whether a firmware update fits a device, finds which update to install, and turns update
 * progress into localized progress steps. The lookup methods take the update set that FwUpdatesFor
 * yields for a hardware and firmware version pair, and return either a preferred update id, if
 * that set contains it, or the latest one. The CheckUpdateApplicable overloads accept devices,
 * communication DTOs, strings or parsed triplets and all rest on two private tests: the hardware
 * triplet must exactly match a compatibility entry, and the update's version must be newer than
 * the installed firmware. A failed check throws FwUpdateForDifferentHardwareVersion or
 * FwUpdateAlreadyApplied instead of returning false, so a normal return means the update may
 * proceed. The progress helpers rescale step counters when several updates run one after another.
 */
using blueControl;
using blueControl.Interceptors;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Main;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm.Common;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class FirmwareupdatesManager
    {
        #region Multiple Firmwareupdates

        /// <summary>
        /// Looks up the Tuerkomponente update first, then the Steuereinheit update, and returns
        /// both ids in that order. If either Steuereinheit version is null, the second lookup is
        /// skipped and its id is null. The same preferred id is offered to both lookups, so it can
        /// be returned for both sides when both update sets contain it.
        /// </summary>
        public async Task<(long? tuerkomponenteFirmwareupdateId, long? steuereinheitFirmwareupdateId)> FindLatestFirmwareupdateIdsToApplyInOrderAsync(
            VersionTriplet hardwareVersionTuerkomponente,
            VersionTriplet firmwareVersionTuerkomponente,
            VersionTriplet hardwareVersionSteuereinheit,
            VersionTriplet firmwareVersionSteuereinheit,
            long? preferredFirmwareupdateId)
        {
            var tuerkomponenteFirmwareupdateId = await FindLatestOrPreferredFirmwareupdateIdAsync(hardwareVersionTuerkomponente, firmwareVersionTuerkomponente, preferredFirmwareupdateId);
            if (hardwareVersionSteuereinheit is null || firmwareVersionSteuereinheit is null)
            {
                return (tuerkomponenteFirmwareupdateId, null);
            }
            var steuereinheitFirmwareupdateId = await FindLatestOrPreferredFirmwareupdateIdAsync(hardwareVersionSteuereinheit, firmwareVersionSteuereinheit, preferredFirmwareupdateId);
            return (tuerkomponenteFirmwareupdateId, steuereinheitFirmwareupdateId);
        }

        /// <summary>
        /// The preferred id wins only when the update set for these versions contains it. Otherwise
        /// the latest update from that set is chosen, and null comes back when
        /// GetLatestFirmwareIdAndVersionAsync finds nothing.
        /// </summary>
        public async Task<long?> FindLatestOrPreferredFirmwareupdateIdAsync(
            VersionTriplet hardwareVersion,
            VersionTriplet firmwareVersion,
            long? preferredFirmwareupdateId)
        {
            var tuerkomponenteFirmwareupdates = FwUpdatesFor(hardwareVersion, firmwareVersion);
            if (preferredFirmwareupdateId.HasValue)
            {
                var preferredFwId = preferredFirmwareupdateId.Value;
                // AnyAsync is the EF Core async operator, so this membership test runs against the
                // query from FwUpdatesFor rather than against a loaded list.
                var isPreferredFirmwareInCurrFirmwareupdates = await tuerkomponenteFirmwareupdates.AnyAsync(fw => fw.Id == preferredFwId);
                if (isPreferredFirmwareInCurrFirmwareupdates)
                {
                    return preferredFirmwareupdateId;
                }
            }
            var result = await GetLatestFirmwareIdAndVersionAsync(tuerkomponenteFirmwareupdates);
            return result?.FirmwareupdateId;
        }

        /// <summary>
        /// Same lookup as above without a preferred id, but it returns the version along with the
        /// id, or null when no update is found.
        /// </summary>
        public async Task<(long Id, VersionTriplet Version)?> FindLatestFirmwareupdateInfoAsync(VersionTriplet hardwareVersion, VersionTriplet firmwareVersion)
        {
            var tuerkomponenteFirmwareupdates = FwUpdatesFor(hardwareVersion, firmwareVersion);
            var result = await GetLatestFirmwareIdAndVersionAsync(tuerkomponenteFirmwareupdates);
            return result;
        }
        #endregion

        #region Controller-Methods

        /// <summary>
        /// Passes if at least one compatibility entry has HwVersionSystemId 0 and a type id equal
        /// to the component's own hardware type or its Steuereinheit type. An empty collection
        /// always throws.
        /// </summary>
        public void CheckHardwareTyp(ICollection<FirmwareupdateKompatibilitaet> firmwareupdateKompatibilitaeten, Tuerkomponente tuerkomponente)
        {
            if (!firmwareupdateKompatibilitaeten.Any(fwk => fwk.HwVersionSystemId == 0 &&
                                                           (fwk.HwVersionTypId == tuerkomponente.HardwareversionTypId ||
                                                            fwk.HwVersionTypId == tuerkomponente.HardwareversionTypIdSteuereinheit)))
            {
                // The message casts every entry's HwVersionTypId to HardwareTyp. Values with no
                // named enum member print as plain numbers. The list is built with ", " as
                // separator and "HW-Typen: " as prefix.
                throw new FwUpdateForDifferentHardwareVersion(firmwareupdateKompatibilitaeten.ToStringWithSeparator((sb, fwk) =>
                    sb.Append($"{(Helper.GlobalEnums.HardwareTyp)fwk.HwVersionTypId}"), ", ", "HW-Typen: "));
            }
        }

        /// <summary>
        /// Same rule as the Tuerkomponente overload, with a single hardware type to match.
        /// </summary>
        public void CheckHardwareTyp(ICollection<FirmwareupdateKompatibilitaet> firmwareupdateKompatibilitaeten, TouchTerminal touchTerminal)
        {
            if (!firmwareupdateKompatibilitaeten.Any(fwk => fwk.HwVersionSystemId == 0 && fwk.HwVersionTypId == touchTerminal.HardwareversionTypId))
            {
                throw new FwUpdateForDifferentHardwareVersion(firmwareupdateKompatibilitaeten.ToStringWithSeparator((sb, fwk) => sb.Append($"{(Helper.GlobalEnums.HardwareTyp)fwk.HwVersionTypId}"), ", ", "HW-Typen: "));
            }
        }

        /// <summary>
        /// The ZKZ unit matches through its own type or the type of any of its three modules that
        /// has one. Modul1 to Modul3 are read directly, so they must not be null.
        /// </summary>
        public void CheckHardwareTyp(ICollection<FirmwareupdateKompatibilitaet> firmwareupdateKompatibilitaeten, IZkzVersionInfos zkz)
        {
            if (!firmwareupdateKompatibilitaeten.Any(fwk => fwk.HwVersionSystemId == 0 &&
                                                          (fwk.HwVersionTypId == zkz.HardwareversionTypId ||
                                                          (zkz.Modul1.HardwareversionTypId.HasValue && fwk.HwVersionTypId == zkz.Modul1.HardwareversionTypId) ||
                                                          (zkz.Modul2.HardwareversionTypId.HasValue && fwk.HwVersionTypId == zkz.Modul2.HardwareversionTypId) ||
                                                          (zkz.Modul3.HardwareversionTypId.HasValue && fwk.HwVersionTypId == zkz.Modul3.HardwareversionTypId))))
            {
                throw new FwUpdateForDifferentHardwareVersion(firmwareupdateKompatibilitaeten.ToStringWithSeparator((sb, fwk) => sb.Append($"{(Helper.GlobalEnums.HardwareTyp)fwk.HwVersionTypId}"), ", ", "HW-Typen: "));
            }
        }

        /// <summary>
        /// Distinct works on the anonymous type's value equality. For example, entries
        /// (0,5,iteration 1) and (0,5,iteration 2) collapse to (0,5) and that pair is returned.
        /// Entries (0,5) and (0,6) make SingleOrDefault throw InvalidOperationException. An empty
        /// input returns null.
        /// </summary>
        public (int hwVersionSystemId, int hwVersionTypId)? GetHardwareTyp(IEnumerable<FirmwareupdateKompatibilitaet> firmwareupdateKompatibilitaeten)
        {
            var result = firmwareupdateKompatibilitaeten.Select(fwk => new { fwk.HwVersionSystemId, fwk.HwVersionTypId }).Distinct().SingleOrDefault();
            return result is null ? null : (result.HwVersionSystemId, result.HwVersionTypId);
        }

        /// <summary>
        /// When the component reports both Steuereinheit versions, the five-argument overload
        /// decides and may pick the Steuereinheit. Otherwise only the component's own versions are
        /// checked, and isUpdateForSteuereinheit is false. Null component versions are passed on as
        /// empty strings.
        /// </summary>
        public (bool isUpdateForSteuereinheit, VersionTriplet tuerkomponenteHWVersion, VersionTriplet tuerkomponenteFWVersion) CheckUpdateApplicable(Tuerkomponente tuerkomponente, Firmwareupdate firmwareupdate)
        {
            if (tuerkomponente is not null && tuerkomponente.HardwareversionSteuereinheit is not null && tuerkomponente.FirmwareversionSteuereinheit is not null)
            {
                return CheckUpdateApplicable(tuerkomponente.Hardwareversion ?? "", tuerkomponente.Firmwareversion ?? "", tuerkomponente.HardwareversionSteuereinheit, tuerkomponente.FirmwareversionSteuereinheit, firmwareupdate);
            }
            else
            {
                (var hardwareVersion, var firmwareVersion) = CheckUpdateApplicable(tuerkomponente.Hardwareversion ?? "", tuerkomponente.Firmwareversion ?? "", firmwareupdate);
                return (false, hardwareVersion, firmwareVersion);
            }
        }

        /// <summary>
        /// The property pattern needs all six nullable version parts to have values, and a null
        /// terminal also fails it. Either case throws with no message. The hardware triplet is
        /// (SystemId, TypId, Iteration) and the firmware triplet is (Major, Minor, Patch).
        /// </summary>
        public void CheckUpdateApplicable(TouchTerminal touchTerminal, Firmwareupdate firmwareupdate)
        {
            if (touchTerminal is not { HardwareversionSystemId: int hardwareVersionSystemId, HardwareversionTypId: int hardwareVersionTypId, HardwareversionIteration: int hardwareVersionIteration, FirmwareversionMajor: int firmwareVersionMajor, FirmwareversionMinor: int firmwareVersionMinor, FirmwareversionPatch: int firmwareVersionPatch })
            {
                throw new FwUpdateForDifferentHardwareVersion();
            }
            CheckUpdateApplicable(new VersionTriplet(hardwareVersionSystemId, hardwareVersionTypId, hardwareVersionIteration), new VersionTriplet(firmwareVersionMajor, firmwareVersionMinor, firmwareVersionPatch), firmwareupdate);
        }

        /// <summary>
        /// Approves the update if the main unit or any module has matching hardware and firmware
        /// older than the update. The hardware test is done across all units first, so a hardware
        /// mismatch takes priority over an already-applied result.
        /// </summary>
        public void CheckUpdateApplicable(IZkzVersionInfos zkz, Firmwareupdate firmwareupdate)
        {
            bool HardwareVersionApplicableForZkzModule(IZkzModulVersionInfos zkzModule)
            {
                // A module with a null or unparseable hardware version counts as not matching
                // instead of throwing.
                return zkzModule.Hardwareversion is not null && VersionTriplet.TryParse(zkzModule.Hardwareversion, out var hwVersion) && IsUpdateForHardwareVersion(firmwareupdate, hwVersion);
            }

            bool FirmwareVersionApplicableForZkzModule(IZkzModulVersionInfos zkzModule)
            {
                return zkzModule.Firmwareversion is not null && VersionTriplet.TryParse(zkzModule.Firmwareversion, out var fwVersion) && !IsFirmwareupdateAlreadyApplied(fwVersion, firmwareupdate);
            }

            var hwVersionApplicable = VersionTriplet.TryParse(zkz.Hardwareversion, out var hardwareVersion) && IsUpdateForHardwareVersion(firmwareupdate, hardwareVersion);
            var hwVersionApplicable1 = HardwareVersionApplicableForZkzModule(zkz.Modul1);
            var hwVersionApplicable2 = HardwareVersionApplicableForZkzModule(zkz.Modul2);
            var hwVersionApplicable3 = HardwareVersionApplicableForZkzModule(zkz.Modul3);
            if (!hwVersionApplicable && !hwVersionApplicable1 && !hwVersionApplicable2 && !hwVersionApplicable3)
            {
                throw new FwUpdateForDifferentHardwareVersion();
            }

            // Module firmware only counts when that module's hardware matched. Example: the update
            // is (2,1,0), the main firmware is (2,1,0) and Modul1 has matching hardware with
            // firmware (2,0,5). Then fwApplicable1 is true and nothing is thrown.
            var fwApplicable = VersionTriplet.TryParse(zkz.Firmwareversion, out var firmwareVersion) && !IsFirmwareupdateAlreadyApplied(firmwareVersion, firmwareupdate);
            var fwApplicable1 = hwVersionApplicable1 && FirmwareVersionApplicableForZkzModule(zkz.Modul1);
            var fwApplicable2 = hwVersionApplicable2 && FirmwareVersionApplicableForZkzModule(zkz.Modul2);
            var fwApplicable3 = hwVersionApplicable3 && FirmwareVersionApplicableForZkzModule(zkz.Modul3);
            if (!fwApplicable && !fwApplicable1 && !fwApplicable2 && !fwApplicable3)
            {
                // Unlike the other overloads, this exception carries the update's own version,
                // because several unit versions could be involved.
                throw new FwUpdateAlreadyApplied(new VersionTriplet(firmwareupdate.FwVersionMajor, firmwareupdate.FwVersionMinor, firmwareupdate.FwVersionPatch).ToString());
            }
        }

        /// <summary>
        /// VersionsFromGrpc turns the DTO into triplets. The void check throws on failure, and the
        /// parsed versions are returned for the caller to use.
        /// </summary>
        public (VersionTriplet tuerkomponenteHWVersion, VersionTriplet tuerkomponenteFWVersion) CheckUpdateApplicable(CommInfoDTO info, Firmwareupdate firmwareupdate)
        {
            var (hardwareVersion, firmwareVersion) = VersionsFromGrpc(info);
            CheckUpdateApplicable(hardwareVersion, firmwareVersion, firmwareupdate);
            return (hardwareVersion, firmwareVersion);
        }

        public (VersionTriplet tuerkomponenteHWVersion, VersionTriplet tuerkomponenteFWVersion) CheckUpdateApplicable(WhComm.Common.Version version, Firmwareupdate firmwareupdate)
        {
            var (hardwareVersion, firmwareVersion) = VersionsFromGrpc(version);
            CheckUpdateApplicable(hardwareVersion, firmwareVersion, firmwareupdate);
            return (hardwareVersion, firmwareVersion);
        }

        /// <summary>
        /// Splits the two DTOs into version strings for the five-argument overload.
        /// </summary>
        public (bool isUpdateForSteuereinheit, VersionTriplet tuerkomponenteHWVersion, VersionTriplet tuerkomponenteFWVersion) CheckUpdateApplicable(CommInfoDTO tuerkomponenteInfo, CommInfoDTO steuereinheitInfo, Firmwareupdate firmwareupdate)
        {
            return CheckUpdateApplicable(tuerkomponenteInfo.HardwareVersion, tuerkomponenteInfo.FirmwareVersion, steuereinheitInfo.HardwareVersion, steuereinheitInfo.FirmwareVersion, firmwareupdate);
        }

        /// <summary>
        /// The Steuereinheit takes precedence. Once its hardware parses and matches, its firmware
        /// alone decides, and a firmware version that cannot be parsed is treated as already
        /// applied, with no fallback to the component. Example: the update is (1,4,0), compatible
        /// with hardware (0,7,2), and the Steuereinheit reports hardware (0,7,2) and firmware
        /// (1,3,0). The result is (true, (0,7,2), (1,3,0)).
        /// </summary>
        public (bool isUpdateForSteuereinheit, VersionTriplet tuerkomponenteHWVersion, VersionTriplet tuerkomponenteFWVersion) CheckUpdateApplicable(string tuerkomponenteHardwareVersion, string tuerkomponenteFirmwareVersion, string steuereinheitHardwareVersion, string steuereinheitFirmwareVersion, Firmwareupdate firmwareupdate)
        {
            if (VersionTriplet.TryParse(steuereinheitHardwareVersion, out var hardwareVersion) && IsUpdateForHardwareVersion(firmwareupdate, hardwareVersion))
            {
                if (!VersionTriplet.TryParse(steuereinheitFirmwareVersion, out var firmwareVersion) || IsFirmwareupdateAlreadyApplied(firmwareVersion, firmwareupdate))
                {
                    throw new FwUpdateAlreadyApplied(steuereinheitFirmwareVersion);
                }
                return (true, hardwareVersion, firmwareVersion);
            }
            // Reached only when the Steuereinheit hardware does not parse or does not match. The
            // component check then throws or returns its versions.
            var (tuerkomponenteHardwareVersion_, tuerkomponenteFirmwareVersion_) = CheckUpdateApplicable(tuerkomponenteHardwareVersion, tuerkomponenteFirmwareVersion, firmwareupdate);
            return (false, tuerkomponenteHardwareVersion_, tuerkomponenteFirmwareVersion_);
        }

        /// <summary>
        /// Hardware that cannot be parsed is reported as a different hardware version, and firmware
        /// that cannot be parsed as already applied. Both exceptions carry the raw input string.
        /// </summary>
        private static (VersionTriplet hardwareVersion, VersionTriplet firmwareVersion) CheckUpdateApplicable(string infoHardwareVersion, string infoFirmwareVersion, Firmwareupdate firmwareupdate)
        {
            if (!VersionTriplet.TryParse(infoHardwareVersion, out var hardwareVersion) || !IsUpdateForHardwareVersion(firmwareupdate, hardwareVersion))
            {
                throw new FwUpdateForDifferentHardwareVersion(infoHardwareVersion);
            }

            if (!VersionTriplet.TryParse(infoFirmwareVersion, out var firmwareVersion) || IsFirmwareupdateAlreadyApplied(firmwareVersion, firmwareupdate))
            {
                throw new FwUpdateAlreadyApplied(infoFirmwareVersion);
            }
            return (hardwareVersion, firmwareVersion);
        }

        /// <summary>
        /// Same two checks for versions that are already parsed. The messages use the triplet's
        /// string form.
        /// </summary>
        private static void CheckUpdateApplicable(VersionTriplet hardwareVersion, VersionTriplet firmwareVersion, Firmwareupdate firmwareupdate)
        {
            if (!IsUpdateForHardwareVersion(firmwareupdate, hardwareVersion))
            {
                throw new FwUpdateForDifferentHardwareVersion($"{hardwareVersion}");
            }
            if (IsFirmwareupdateAlreadyApplied(firmwareVersion, firmwareupdate))
            {
                throw new FwUpdateAlreadyApplied($"{firmwareVersion}");
            }
        }

        /// <summary>
        /// The hardware triplet maps Major to SystemId, Minor to TypId and Patch to Iteration, and
        /// all three must match one entry exactly. For example, (0,7,2) matches an entry (0,7,2)
        /// but not (0,7,3), because no ranges are involved.
        /// </summary>
        private static bool IsUpdateForHardwareVersion(Firmwareupdate firmwareupdate, VersionTriplet hardwareVersion)
        {
            return firmwareupdate.FirmwareupdateKompatibilitaeten.Any(fwk => fwk.HwVersionSystemId == hardwareVersion.Major && fwk.HwVersionTypId == hardwareVersion.Minor && fwk.HwVersionIteration == hardwareVersion.Patch);
        }

        /// <summary>
        /// Uses VersionTriplet's &lt;= operator, so an update whose version equals the installed
        /// firmware counts as applied and is rejected.
        /// </summary>
        private static bool IsFirmwareupdateAlreadyApplied(VersionTriplet currentFirmwareVersion, Firmwareupdate firmwareupdate)
        {
            return new VersionTriplet(firmwareupdate.FwVersionMajor, firmwareupdate.FwVersionMinor, firmwareupdate.FwVersionPatch) <= currentFirmwareVersion;
        }

        /// <summary>
        /// Sends to the message broker's SendProgress by default. Callers with their own sink use
        /// the overload below.
        /// </summary>
        private async Task OnFirmwareUpdateProgressAsync(FirmwareUpdateProgress progress, string messagePrefix, int updatesApplied = 0, int updateCount = 1)
        {
            await OnFirmwareUpdateProgressAsync(_messageBroker.SendProgress, progress, messagePrefix, updatesApplied, updateCount);
        }

        /// <summary>
        /// A null sink turns progress reporting into a no-op. This lets callers disable it without
        /// extra checks.
        /// </summary>
        private async Task OnFirmwareUpdateProgressAsync(Func<ProgressStep, Task>? onUpdateProgressAsync, FirmwareUpdateProgress progress, string messagePrefix, int updatesApplied = 0, int updateCount = 1)
        {
            if (onUpdateProgressAsync is null)
            {
                return;
            }
            // Show type of progress message
            var message = string.IsNullOrEmpty(messagePrefix) ? 
                ApiEnvironment.Loc.ValueForPropertyName(typeof(L10n.TkUpdateProcessSteps), progress.Step.ToStringStep()) : 
                messagePrefix + ": " + ApiEnvironment.Loc.ValueForPropertyName(typeof(L10n.TkUpdateProcessSteps), progress.Step.ToStringStep());
            // The pattern skips the suffix when Version or its Version_ string is null.
            if (progress.Version?.Version_ is string versionStr)
            {
                // Show update file version, if relevant
                message += " - " + versionStr;
            }
            // updatesApplied counts updates already finished, so the first update passes 0.
            int totalSteps = (int)progress.TotalStepCount;
            int currentStep = (int)progress.CurrentStepCount;

            // When performing multiple firmware updates, total and current step counters must account for all updates
            ProgressStep progressStep = updateCount > 1 ? new(totalSteps * updateCount, currentStep + (totalSteps * updatesApplied), message) : new(totalSteps, currentStep, message);
            var subStep = progress.SubProgress;
            if (subStep is not null)
            {
                // Account for update step finishing when sub-step is done
                progressStep = (progressStep with { TotalSubSteps = (int)subStep.StepMaximum, CurrentSubStep = (int)subStep.StepProgress }).CopyWithSubProgressScaledIntoTotal();
            }
            // Awaiting the sink means a slow or failing receiver delays the caller or passes its
            // exception up to it.
            await onUpdateProgressAsync(progressStep);
        }

        #endregion
    }
}
