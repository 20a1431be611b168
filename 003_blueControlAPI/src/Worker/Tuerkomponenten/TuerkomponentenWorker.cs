/*
 * Works on door components over a communication connection, with the environment, connection,
 * component-communication and firmware-update services kept in protected fields for subclasses. It
 * offers steps that callers combine: raising a connected component's firmware to a minimum version
 * through an update and a reconnect, initializing the component with progress relayed, closing its
 * transactions, and copying battery and lock counters onto the stored entity. Each long-running
 * step takes a ProgressStep, a total step count and a callback. Sub-progress from the underlying
 * call is folded into the step and scaled into the total before it is sent. A report that repeats
 * the last sub-step and sub-total is dropped.
 */
using blueControl.Interceptors;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using static blueControlAPI.Resources.Localization.L10n;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm.Door;
using System;
using System.Threading.Tasks;

namespace blueControlAPI.Worker.Tuerkomponenten
{
    public class TuerkomponentenWorker
    {
        /// <summary>
        /// Set once in the constructor and left protected so derived workers can use the same
        /// service instances.
        /// </summary>
        protected IApiEnvironment ApiEnvironment;
        protected ICommConnectionWorker CommConnectionWorker;
        protected ICommTuerkomponentenWorker CommTuerkomponentenWorker;
        protected IFirmwareupdatesManager FirmwareupdatesManager;

        public TuerkomponentenWorker(IApiEnvironment apiEnvironment, ICommConnectionWorker commConnectionWorker, ICommTuerkomponentenWorker commTuerkomponentenWorker, IFirmwareupdatesManager firmwareupdatesManager)
        {
            ApiEnvironment = apiEnvironment;
            CommConnectionWorker = commConnectionWorker;
            CommTuerkomponentenWorker = commTuerkomponentenWorker;
            FirmwareupdatesManager = firmwareupdatesManager;
        }

        /// <summary>
        /// Besides copying the counters and battery data, this clears any pending battery type
        /// change by setting the timing to no update and the new type id to null, so the stored
        /// entity takes the component's current battery type as final.
        /// </summary>
        protected static void CopyConnectedComponentBatteryAndAccessAttemptsInfosToTuerkomponente(Tuerkomponente tuerkomponente, CommTuerkomponenteDTO connectedComponent)
        {
            tuerkomponente.MitBatteriemanagement = connectedComponent.MitBatteriemanagement;
            tuerkomponente.BatterietypId = connectedComponent.BatterietypId;
            tuerkomponente.BatterieTypUpdateTiming = TuerkomponenteDTO.BatterieTypUpdateTimings.KeinUpdateVorhanden;
            tuerkomponente.NeueBatterietypId = null;
            tuerkomponente.Anzahlschliessungen = connectedComponent.Anzahlschliessungen;
            tuerkomponente.Batterieanzahlschliessungen = connectedComponent.Batterieanzahlschliessungen;
            tuerkomponente.BatterieRestkapazitaet = connectedComponent.BatterieRestkapazitaet;
            tuerkomponente.BatterieLetzterWechsel = connectedComponent.BatterieLetzterWechsel;
            tuerkomponente.BatterieVerfallszeit = connectedComponent.BatterieVerfallszeit;
            tuerkomponente.Hotelversion = connectedComponent.Hotelversion;
        }

        /// <summary>
        /// Returns at once when the component's firmware already meets the minimum. Otherwise it
        /// installs a suitable update, reconnects, reads the version again and writes the new
        /// firmware versions back into connectedComponent for the caller. Every failure path
        /// throws, and none of them returns quietly.
        /// </summary>
        protected async Task EnsureMinimumFirmwareversionOfConnectedComponentAsync(CommTuerkomponenteDTO connectedComponent, VersionTriplet minimumFirmwareversion, Benutzer benutzer, string userSessionId,ProgressStep progressStep, int totalSteps, Func<ProgressStep, Task> onProgressStep)
        {
            VersionTriplet firmwareversionKomponente;
            if (!VersionTriplet.TryParse(connectedComponent.Firmwareversion, out firmwareversionKomponente))
            {
                throw new FwVersionStringInvalid();
            }

            // Example: a component at 1.4.0 with minimum 1.3.0 returns here; at 1.2.0 it goes on
            // to look for an update.
            if (firmwareversionKomponente >= minimumFirmwareversion)
            {
                return;
            }

            // Pruefen ob die Komponente ein Update auf ein hoehere Version erhalten kann. Da die Tuerkomponente normalerweise nicht zwischen vor einiger Zeit installiertem
            // Softwareupdate und einer aelteren Softwareversion unterscheiden kann, differenzieren wir einfachheitshalber nur zwischen zu alter Hardware und alter Software
            VersionTriplet hardwareversionKomponente;
            if (!VersionTriplet.TryParse(connectedComponent.Hardwareversion, out hardwareversionKomponente))
            {
                throw new HwVersionStringInvalid();
            }

            // The search uses the component's hardware and current firmware, so a component whose
            // hardware cannot take a newer image gets no update.
            Firmwareupdate? firmwareupdate = FirmwareupdatesManager.FindLatestOrPreferredFirmwareupdate(hardwareversionKomponente, firmwareversionKomponente, null);
            // An update that exists but is still below the minimum counts as none. Example: a
            // found 1.2.5 against a minimum of 1.3.0 throws here without installing anything.
            if ((firmwareupdate == null) || (new VersionTriplet(firmwareupdate.FwVersionMajor, firmwareupdate.FwVersionMinor, firmwareupdate.FwVersionPatch) < minimumFirmwareversion))
            {
                throw new TuerkomponenteFirmwareTooOldAndNoUpdateAvailable(firmwareversionKomponente.ToString(), minimumFirmwareversion.ToString());
            }

            // The lambda reassigns the captured progressStep, so each later callback compares
            // against the values it last sent.
            ImportResultDTO result = await FirmwareupdatesManager.InstallTransparentTuerkomponenteAsync(firmwareupdate.Id, async progress =>
            {
                // A repeated sub-step report with the same total is skipped so the caller does not
                // get duplicate progress.
                if (progress.CurrentStep == progressStep.CurrentSubStep && progress.TotalSteps == progressStep.TotalSubSteps)
                {
                    return;
                }
                progressStep = progressStep with { TotalSubSteps = progress.TotalSteps, CurrentSubStep = progress.CurrentStep, Message = progress.Message };
                var step = progressStep.CopyWithSubProgressScaledIntoTotal(totalSteps);
                await SendProgressAsync(step, onProgressStep);
            })!;
            // Zero updated entries means the install did not take effect, and the error names the
            // old, the target and the required version.
            if (result.UpdatedEntries < 1)
            {
                VersionTriplet firwareversionUpdate = new VersionTriplet(firmwareupdate.FwVersionMajor, firmwareupdate.FwVersionMinor, firmwareupdate.FwVersionPatch);
                throw new TuerkomponenteFirmwareTooOldAndUpdateFailed(firmwareversionKomponente.ToString(), firwareversionUpdate.ToString(), minimumFirmwareversion.ToString());
            }

            // Tuerkomponente wurde aktualisiert. Daher muessen wir sicherstellen, dass der Schrank jetzt wieder verbunden ist und die Versionsnummern der Tuerkomponenten neu auslesen.
            (CommInfoDTO? connectedDoorWithComponent, CommInfoDTO? connectedEtbMotorUnit) = await CommConnectionWorker.CheckDoorWithControlOrEtbMotorUnitConnectionPathAsync(benutzer, userSessionId);
            // After the update the door has to be reachable again; without it the version cannot
            // be checked again.
            if (connectedDoorWithComponent == null)
            {
                throw new PgComTuerkomponenteNotFound();
            }
            // The reconnected door must carry the same LanbeNex as before the update, otherwise later
            // steps would run on a different cabinet.
            if (connectedDoorWithComponent.Lanbenex != connectedComponent.LanbeNex)
            {
                throw new CommWrongDoorConnected();
            }
            // The same variable is reused, so the too-old error below reports the version read
            // after the update and not the old one.
            if (!VersionTriplet.TryParse(connectedDoorWithComponent.FirmwareVersion, out firmwareversionKomponente))
            {
                throw new FwVersionStringInvalid();
            }

            if (firmwareversionKomponente < minimumFirmwareversion)
            {
                throw new TuerkomponenteFirmwareTooOld(firmwareversionKomponente.ToString(), minimumFirmwareversion.ToString());
            }
            connectedComponent.Firmwareversion = connectedDoorWithComponent.FirmwareVersion;
            // When no ETB motor unit is connected, the control unit firmware becomes an empty
            // string rather than keeping its old value.
            connectedComponent.FirmwareversionSteuereinheit = connectedEtbMotorUnit?.FirmwareVersion ?? String.Empty;
        }

        /// <summary>
        /// Programmiert eine Tuerkomponente
        /// </summary>
        protected async Task<long?> TuerkomponenteProgrammierenAsync(Benutzer benutzer, string userSessionId, Tuerkomponente tuerkomponente, long connectedLanbenex, ICommTuerkomponentenWorker.ComponentInitParameters initParameters, ProgressStep progressStep, int totalSteps, Func<ProgressStep, Task> onProgressStep)
        {
            // Only the final response seen by the callback decides whether a new battery table id
            // is returned.
            ComponentWriteProgressResponse? lastResponse = null;
            await CommTuerkomponentenWorker.InitComponentAsync(benutzer, userSessionId, tuerkomponente, initParameters, async response =>
            {
                lastResponse = response;

                if (progressStep.CurrentSubStep == response.Step && progressStep.TotalSubSteps == response.TotalStep)
                {
                    return;
                }
                // The response command is turned into a property name of TkProgProcessSteps to
                // look up a localized message for the step.
                var step = progressStep with { TotalSubSteps = response.TotalStep, CurrentSubStep = response.Step, Message = ApiEnvironment.Loc.ValueForPropertyName(typeof(TkProgProcessSteps), response.Command.ToStringComponentCommand()) };
                progressStep = step;
                step = progressStep.CopyWithSubProgressScaledIntoTotal(totalSteps);

                await SendProgressAsync(step, onProgressStep);
            }, connectedLanbenex);
            // Returns null when no response arrived or the last one carries no new battery table
            // id.
            if ((lastResponse != null) && (lastResponse.HasNewBatteryTableId))
            {
                return lastResponse.NewBatteryTableId;
            }
            return null;
        }
        protected async Task TuerkomponentenTransaktionenAbschliessenAsync(Tuerkomponente tuerkomponente, ProgressStep progressStep, int totalSteps, Func<ProgressStep, Task> onProgressStep)
        {
            // A fresh TransaktionenWorker is built on the shared environment for each call.
            TransaktionenWorker transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            await transaktionenWorker.TransaktionenAbschliessenAsync(tuerkomponente, true, true, true, false, async progress =>
            {
                
                if (progress.CurrentStep == progressStep.CurrentSubStep && progress.TotalSteps == progressStep.TotalSubSteps)
                {
                    return;
                }
                progressStep = progressStep with { TotalSubSteps = progress.TotalSteps, CurrentSubStep = progress.CurrentStep, Message = progress.Message };
                var step = progressStep.CopyWithSubProgressScaledIntoTotal(totalSteps);

                // Only scaled steps that are still below their total are forwarded from here.
                if (step.CurrentStep < step.TotalSteps)
                {
                    // Der letzte Schritt wird direkt hinterher in der aufrufenden Funktion sendet, da es zu sehr kurzen Ueberschneidungen des Lockings bei gleichzeitiger Ausficherung von SignalR Messages kam
                    await SendProgressAsync(step, onProgressStep);
                }
            });
        }
        /// <summary>
        /// A null callback turns progress reporting into a no-op, so every step method can be
        /// called without a listener.
        /// </summary>
        protected static async Task SendProgressAsync(ProgressStep step, Func<ProgressStep, Task>? onProgressStep)
        {
            if (onProgressStep != null)
            {
                await onProgressStep(step);
            }
        }
    }
}
