/*
 * Refreshes the firmware-update-available state of device groups as a queued background task for
 * an Anlage. The constructor captures the principal and four group flags, all true by default, and
 * ExecuteAsync resolves the firmware updates manager and awaits the calls for each enabled group
 * one after another with that principal. An exception from any call ends the run early, so later
 * groups are skipped and the completion log is not written.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks;

/// <summary>
/// Triggers updates of the "FirmwareupdateAvailable" property for all devices.
/// </summary>
/// <param name="anlage"></param>
/// <param name="principal"></param>
/// <param name="tuerkomponenten"></param>
/// <param name="aktiveIdentmedien"></param>
/// <param name="programmiergeraete"></param>
/// <param name="zkzs"></param>
public class UpdateKomponentenFwUpdateAvailableBackgroundTask(Anlage anlage, IBlueControlPrincipal principal, bool tuerkomponenten = true, bool aktiveIdentmedien = true, bool programmiergeraete = true, bool zkzs = true)
    : AnlageBackgroundTaskItem(anlage)
{
    private IBlueControlPrincipal _principal = principal;
    /// <summary>
    /// Covers both door components and touch terminals, so turning it off skips both updates.
    /// </summary>
    private bool _tuerkomponenten = tuerkomponenten;
    private bool _aktiveIdentmedien = aktiveIdentmedien;
    private bool _programmiergeraete = programmiergeraete;
    private bool _zkzs = zkzs;

    /// <inheritdoc />
    public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, CancellationToken ct)
    {
        var firmwareupdatesManager = apiEnvironment.ResolveService<IFirmwareupdatesManager>();
        if (this._tuerkomponenten)
        {
            await firmwareupdatesManager.UpdateTuerkomponentenFirmwareupdateAvailableAsync(this._principal);
            await firmwareupdatesManager.UpdateTouchTerminalsFirmwareupdateAvailableAsync(this._principal);
        }
        if (this._aktiveIdentmedien)
        {
            await firmwareupdatesManager.UpdateAktiveIdentmedienFirmwareupdateAvailableAsync(this._principal);
        }
        // Controls two updates, programming devices first and then programming adapters.
        if (this._programmiergeraete)
        {
            await firmwareupdatesManager.UpdateProgrammiergeraeteFirmwareupdateAvailableAsync(this._principal);
            await firmwareupdatesManager.UpdateProgrammieradapterFirmwareupdateAvailableAsync(this._principal);
        }
        if (this._zkzs)
        {
            await firmwareupdatesManager.UpdateZkzsFirmwareupdateAvailableAsync(this._principal);
        }

        // Reached only when every enabled update has completed without throwing.
        apiEnvironment.Log.LogInformation($"{nameof(UpdateKomponentenFwUpdateAvailableBackgroundTask)} finished");
    }
}
