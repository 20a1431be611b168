/*
 * Builds the attach request for the touch terminal of a door component. It first loads the
 * component's TouchTerminal reference. If no terminal is attached, it logs a warning and returns a
 * result that finishes the transaction at once without any request. Otherwise it reads the first
 * system settings row and lets the converter build settings and texts. It adds the terminal's
 * LanbeNex, overrides three timing values and returns one sync request tagged with the transaction
 * Id.
 */
using blueControlAPI.WhComm.Tap;
using blueControlAPI.ComTask.Converter;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

public partial class TapTouchTerminalAttachTransaktionHandler(ILogger<TapTouchTerminalAttachTransaktionHandler> logger) : BaseTuerkomponenteTapComTaskSingleTransaktionHandler
{
   public override GlobalEnums.TransaktionsTyp TransaktionsTyp => GlobalEnums.TransaktionsTyp.TouchTerminalAttach;

   public override int TransaktionArt => 0;

   protected override async Task<ComTaskTransaktionHandlerResult> MakeTapSyncRequestsForTransaktionAsync(IApiEnvironment apiEnvironment, Transaktion transaktion, Tuerkomponente tuerkomponente, ITuerkomponentenManager manager)
   {
      // The explicit load makes the null check below reflect the stored relation rather than a
      // navigation that simply was not loaded yet.
      await apiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.TouchTerminal);
      if (tuerkomponente.TouchTerminal is null)
      {
         LogTuerkomponenteWithoutAttachedTouchTerminal(tuerkomponente.Id, transaktion.Transaktionstyp);

         // There is nothing to send, so the result holds no sync requests and only flags the
         // transaction to be finished immediately.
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
            AttachPinTerminal = new AttachPinTerminalCommand
            {
               Settings = WhCommTouchTerminalConverter.GetTouchTerminalSettings(tuerkomponente.TouchTerminal, mainSettings),
               Texts = WhCommTouchTerminalConverter.GetTouchTerminalTexts(tuerkomponente, apiEnvironment.Loc),
               Lanbenex = tuerkomponente.TouchTerminal.LanbeNex
            },
            RequestId = (UInt64)transaktion.Id
         };

      // Force fixed values for these settings.
      syncRequestMessage.AttachPinTerminal.Settings.TimeoutInputPinMsec = 30000;
      // These values are written after the converter has run, so they replace whatever it derived:
      // 30000 ms for PIN input, 3000 ms for showing the icon and 1200 ms for the last PIN
      // character.
      syncRequestMessage.AttachPinTerminal.Settings.TimeoutShowIconMsec = 3000;
      syncRequestMessage.AttachPinTerminal.Settings.LastPinCharacterVisibleMsec = 1200;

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
