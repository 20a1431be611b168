/*
 * Keeps the data privacy flag of the current user's programming device in line with whether the
 * system's data protection module is active. When the two differ, it first sends system data with
 * a matching event mode to the device, then stores the new flag. If the send throws, the flag
 * stays unchanged and a later call tries again.
 */
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Helper;

public class DatenschutzHelper : IDatenschutzHelper
{
    private IApiEnvironment _apiEnvironment;
    
    private readonly IProgrammiergeraeteManager _programmiergeraeteManager;
    private readonly IAnlagenInfo _anlagenInfo;
    private readonly ICommProgrammiergeraeteWorker _programmiergeraeteWorker;
    private readonly IProgrammierkartenManager _programmierkartenManager;

    public DatenschutzHelper(IApiEnvironment apiEnvironment)
    {
        _apiEnvironment = apiEnvironment;
        
        _programmiergeraeteManager = _apiEnvironment.ResolveService<IProgrammiergeraeteManager>();
        _anlagenInfo = _apiEnvironment.ResolveService<IAnlagenInfo>();
        _programmiergeraeteWorker = _apiEnvironment.ResolveService<ICommProgrammiergeraeteWorker>();
        _programmierkartenManager = _apiEnvironment.ResolveService<IProgrammierkartenManager>();
    }

    /// <summary>
    /// Datenschutzmodul bei BXP berücksichtigen
    /// </summary>
    public async Task ConsiderDatenschutzmodulForCurrentUser()
    {
        // Nothing is done while no programming cards exist at all.
        if (!await _programmierkartenManager.EntityQueryBase.AnyAsync())
            return;
        
        var benutzer = _apiEnvironment.GetUser();
        // Users without an assigned programming device are skipped.
        if (benutzer.ProgrammiergeraetId is not { } programmiergeraetId)
            return;
        
        var bxp = await _programmiergeraeteManager.GetBxpForUserAsync(benutzer);
        
        var datenschutzmodulIsActive = await _anlagenInfo.DatenschutzModulIsActiveAsync();
        if (bxp.DataPrivacyActive != datenschutzmodulIsActive)
        {
            var userPrincipal = _apiEnvironment.GetUserPrincipal();
            // With the module inactive, the device's configured event mode is sent; with it
            // active, Deaktiviert is sent. The value is cast to EventNotActiveFlag by its number.
            var eventActive = !datenschutzmodulIsActive
                ? bxp.EreignismodeCbNr
                : GlobalEnums.ProgrammiergeraetEreignismode.Deaktiviert;

            // Einstellung geändert. Jetzt Systemdaten übertragen
            await _programmiergeraeteWorker.SetSystemdatenEventNotActiveAsync(bxp, userPrincipal.UserSessionId,
                (WhComm.Bxp.SystemConfig.Types.EventNotActiveFlag)eventActive, benutzer.ProgrammiergeraetKonfig);

            // The flag is set only after the send completed without throwing.
            bxp.DataPrivacyActive = datenschutzmodulIsActive;
            
            await _programmiergeraeteManager.UpdateAsync(bxp.Id, bxp, false, _apiEnvironment.GetUserPrincipal());
        }
    }
}
