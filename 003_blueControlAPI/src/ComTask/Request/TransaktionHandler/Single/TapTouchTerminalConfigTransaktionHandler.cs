/*
 * Builds the update request that sends the current touch terminal configuration to a door
 * component. It loads the component's TouchTerminal reference, and if none is attached it logs a
 * warning and returns a result that finishes the transaction at once without a request. Otherwise
 * it reads the first system settings row, builds settings and texts with the converter, and
 * returns one update request tagged with the transaction Id.
 */
using blueControlAPI.WhComm.Tap;
using blueControlAPI.ComTask.Converter;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public partial class TapTouchTerminalConfigTransaktionHandler(ILogger<TapTouchTerminalConfigTransaktionHandler> logger) : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
{
   /// <summary>
   /// Same flow as the attach handler, but it sends an update without the LanbeNex and keeps the
   /// converter's timeout values unchanged.
   /// </summary>
   public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.DownTouchTerminalConfig;

   public override int TransaktionArt => 0;

   protected override async Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager)
   {
      // Loading the reference first means that null below stands for "no terminal stored" and not
      // for a navigation that has not been loaded yet.
      await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.TouchTerminal);
      if (tuerkomponente.TouchTerminal is null)
      {
         LogTuerkomponenteWithoutAttachedTouchTerminal(tuerkomponente.Id, transaktion.Transaktionstyp);

         // The result has no sync requests and only marks the transaction as finished, so a
         // component whose terminal was removed does not block it.
         return new ComTaskTransaktionHandlerResult
         {
            MarkTransactionAsFinishedImmediately = true
         };
      }

      Systemeinstellungen mainSettings =
         await apiEnvironment.DbContext.Systemeinstellungen.FirstAsync();

      SyncRequest syncRequestMessage =
         new()
         {
            UpdatePinTerminal = new UpdatePinTerminalCommand
            {
               Settings = WhCommTouchTerminalConverter.GetTouchTerminalSettings(tuerkomponente.TouchTerminal, mainSettings),
               Texts = WhCommTouchTerminalConverter.GetTouchTerminalTexts(tuerkomponente, apiEnvironment.Loc)
            },
            RequestId = (UInt64)transaktion.Id
         };

      // The update always goes out as exactly one sync request.
      return new ComTaskTransaktionHandlerResult
      {
         SyncRequests = [new ComTaskSyncRequest(syncRequestMessage)]
      };
   }



   [LoggerMessage(Level = LogLevel.Warning,
                  Message = "Cannot create ComTaskSyncRequest for {transaktionsTyp} transaction, because Tuerkomponente {TuerkomponenteId} "
                                         + "does not have a TouchTerminal attached (anymore).")]
   private partial void LogTuerkomponenteWithoutAttachedTouchTerminal(Int64 tuerkomponenteId,
                                                               GlobalEnums.TransaktionsTyp transaktionsTyp);
}
