/*
 * Attaches a touch terminal to a door component of a Zkz. After checking that the door component
 * belongs to the Zkz, it loads the component's TouchTerminal; if there is none, it logs a warning
 * and lets the transaction finish at once. Otherwise it reads the system settings and builds one
 * AttachPinTerminal request from the component's module address, the converted settings and texts,
 * and the terminal's LanbeNex.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.ComTask.Converter;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Zkz;
using Zkz = blueControlAPI.Datamodell.DbModell.Zkz;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public partial class ZkzTouchTerminalAttachTransaktionHandler : BaseZkzComTaskSingleTransaktionHandler
{
    /// <summary>
    /// Not read directly here; the LoggerMessage source generator uses this ILogger field for the
    /// partial warning method.
    /// </summary>
    private readonly ILogger<ZkzTouchTerminalAttachTransaktionHandler> _logger;
    
    public ZkzTouchTerminalAttachTransaktionHandler(ILogger<ZkzTouchTerminalAttachTransaktionHandler> logger)
    {
        _logger = logger;
    }
    
    public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.TouchTerminalAttach;
    
    public override int TransaktionArt => 0;
    
    protected override async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync(
        IApiEnvironment apiEnvironment,
        Transaktion transaktion,
        Zkz? zkz,
        IZkzManager manager,
        Tuerkomponente? tuerkomponente)
    {
        // Runs before the reference load and settings query below, using the id of the Zkz that
        // the transaction targets.
        AssertTuerkomponenteIsAttachedToZkz(tuerkomponente!, zkz!.Id);
        
        // Loads the TouchTerminal navigation so that the null check below reflects the stored link
        // rather than an unloaded reference.
        await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(
            tuerkomponente!,
            tk => tk.TouchTerminal);
        
        // Finishing immediately keeps the transaction from waiting for a response to a request
        // that is never sent.
        if (tuerkomponente!.TouchTerminal is null)
        {
            LogTuerkomponenteWithoutAttachedTouchTerminal(tuerkomponente.Id, transaktion.Transaktionstyp);
            return new ComTaskTransaktionHandlerResult
            {
                MarkTransactionAsFinishedImmediately = true,
            };
        }
        
        // FirstAsync throws if the Systemeinstellungen table is empty, so at least one settings
        // row must exist.
        Systemeinstellungen systemeinstellungen = await apiEnvironment.DbContext.Systemeinstellungen.FirstAsync();
        
        // ZkzModulAdresse!.Value throws if the component has no module address; the address is
        // cast to uint and sent as the door number.
        SyncRequest syncRequest = new SyncRequest()
        {
            AttachPinTerminal = new AttachPinTerminalCommand
            {
                DoorNumber = (uint)tuerkomponente.ZkzModulAdresse!.Value,
                Settings = WhCommTouchTerminalConverter.GetTouchTerminalSettings(
                    tuerkomponente.TouchTerminal, 
                    systemeinstellungen),
                Texts = WhCommTouchTerminalConverter.GetTouchTerminalTexts(
                    tuerkomponente, 
                    apiEnvironment.Loc),
                Lanbenex = tuerkomponente.TouchTerminal.LanbeNex,
            },
            RequestId = (ulong) transaktion.Id,
        };
        
        // Set default durations of operations of .Settings
        syncRequest.AttachPinTerminal.Settings.TimeoutInputPinMsec = 30000;
        // These assignments run after GetTouchTerminalSettings, so they override whatever the
        // converter put into these fields: 3000 ms is 3 s for the icon and 1200 ms is 1.2 s for
        // the last PIN character.
        syncRequest.AttachPinTerminal.Settings.TimeoutShowIconMsec = 3000;
        syncRequest.AttachPinTerminal.Settings.LastPinCharacterVisibleMsec = 1200;
        
        return new ComTaskTransaktionHandlerResult()
        {
            SyncRequests = [new ComTaskSyncRequest(syncRequest)]
        };
    }
    
    /// <summary>
    /// Logged at Warning level, with the transaction's own Transaktionstyp passed in by the caller.
    /// </summary>
    [LoggerMessage(Level = LogLevel.Warning, Message = "Cannot create ComTaskSyncRequest for {transaktionsTyp} transaction, because Tuerkomponente {TuerkomponenteId} does not have a TouchTerminal attached (anymore).")]
    private partial void LogTuerkomponenteWithoutAttachedTouchTerminal(long tuerkomponenteId, GlobalEnums.TransaktionsTyp transaktionsTyp);
}
