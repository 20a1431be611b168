/*
 * Helpers shared by the firmware-update progress handlers: writing system protocol entries in the
 * Tuerkomponenten group and recording online actions for a Tuerkomponente. Both public protocol
 * overloads end in the private string overload. That overload resolves the writer per call and
 * attributes every entry to the system user principal. The id overload first loads the component
 * and logs its LanbeNex as text. Action entries are stamped with the current UTC time taken from
 * the resolved TimeProvider.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.ComTask.Response.ResponseHandler.FirmwareupdateProgress;

public abstract partial class BaseFirmwareupdateProgressResponseHandler
{
    /// <summary>
    /// Each handler instance gets its own ProgressHandler, created once with the object and never
    /// reassigned, for derived handlers to share across calls.
    /// </summary>
    protected readonly FirmwareupdateProgressHandler ProgressHandler = new();

    public async Task WriteTuerkomponenteSystemprotokollAsync(IApiEnvironment apiEnvironment,
        SystemEreignis ereignis, uint tuerkomponenteLanbeNex)
    {
        // A raw LanbeNex is logged as its decimal text, matching the text the id-based overload
        // writes.
        await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, ereignis, tuerkomponenteLanbeNex.ToString());
    }

    public async Task WriteTuerkomponenteSystemprotokollAsync(IApiEnvironment apiEnvironment,
        SystemEreignis ereignis, long tuerkomponenteId)
    {
        var tuerkomponentenManager =
            apiEnvironment.ResolveService<ITuerkomponentenManager>();
        var tuerkomponente = await tuerkomponentenManager.GetByIdAsync(tuerkomponenteId);

        // If GetByIdAsync returns null, the null-conditional yields a null ereignisZusatz instead
        // of throwing, so the event is still written, just without the LanbeNex text.
        await WriteTuerkomponenteSystemprotokollAsync(apiEnvironment, ereignis, tuerkomponente?.LanbeNex.ToString());
    }

    private async Task WriteTuerkomponenteSystemprotokollAsync(IApiEnvironment apiEnvironment,
        SystemEreignis ereignis, string? ereignisZusatz)
    {
        var systemprotokollWriter = apiEnvironment.ResolveService<ISystemprotokollWriter>();
        // The group is fixed here, so both public overloads always log under Tuerkomponenten with
        // the system principal rather than the caller's user.
        await systemprotokollWriter.WriteProtokollAsync(SystemEreignisGruppe.Tuerkomponenten, ereignis,
            ereignisZusatz, apiEnvironment.GetSystemUserPrincipal());
    }

    public async Task WriteTuerkomponenteAktionAsync(IApiEnvironment apiEnvironment,
        TuerkomponentenAktionDTO.Type aktion,
        long tuerkomponenteId)
    {
        var tuerkomponentenAktionManager =
            apiEnvironment.ResolveService<ITuerkomponentenAktionManager>();
        // The time comes from the resolved TimeProvider, so whatever provider is registered
        // controls the stamp; UtcDateTime turns the offset value into a DateTime of kind Utc.
        var timeProvider = apiEnvironment.ResolveService<TimeProvider>();
        await tuerkomponentenAktionManager.LogOnlineAktionAsync(aktion, tuerkomponenteId,
            timeProvider.GetUtcNow().UtcDateTime);
    }

    /// <summary>
    /// Source-generated log method; derived handlers pass the exception and the component id when
    /// the database update after a firmware update fails.
    /// </summary>
    [LoggerMessage(
        Message = "Failed to update Tuerkomponente with id {TuerkomponenteId} in database after firmware update.",
        Level = LogLevel.Error)]
    protected static partial void LogFailedToUpdateTuerkomponente(ILogger logger, Exception ex,
        long tuerkomponenteId);
}
