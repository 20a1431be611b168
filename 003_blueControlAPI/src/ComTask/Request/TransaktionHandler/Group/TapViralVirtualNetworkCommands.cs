/*
 * Builds a single TAP sync request that writes all viral virtual network commands that are still
 * pending and unexpired, and attaches all the given transactions to it. Commands are read without
 * tracking and projected to four fields. Each is then converted to a viral transaction and stamped
 * with its transaction id, before-access flag and expiry.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.ComTask.Request;
using blueControlAPI.WhComm.Tap;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Group
{
  public class TapViralVirtualNetworkCommands : ITapComTaskGroupTransaktionHandler
  {
    public ushort ExecutionOrder => 1;
    public IEnumerable<TransaktionsTyp> TransaktionsTypen => [TransaktionsTyp.DownViralVirtualNetworkCommands];

    public async Task<IReadOnlyList<ComTaskGroupSyncRequest>> MakeTapSyncRequestForTransaktionenAsync(
      IApiEnvironment apiEnvironment,
      IReadOnlyList<Transaktion> transaktionen,
      long tuerkomponenteId)
    {
      TimeProvider timeProvider = apiEnvironment.ResolveService<TimeProvider>();
      // The UTC DateTime form is what gets compared against ValidUntil inside the database query.
      DateTime now = timeProvider.GetUtcNow().UtcDateTime;

      var vnsBefehleManager = apiEnvironment.ResolveService<Interface.DataManager.IVnBefehleGlobalManager>();
      // Keeps viral commands that have not expired by time and are not in the Abgelaufen, Fehler
      // or Erfolgreich state; if none match, the request still carries an empty command list.
      var vnBefehlDto = await vnsBefehleManager.EntityQueryBase
        .AsNoTracking()
        .Where(vb => vb.IsViral && vb.ValidUntil > now && vb.CommandStatus != VnBefehlStatus.Abgelaufen && vb.CommandStatus != VnBefehlStatus.Fehler && vb.CommandStatus != VnBefehlStatus.Erfolgreich)
        .Select(vb => new { vb.TransactionId, vb.ExecuteBeforeAccessCheck, vb.ValidUntil, vb.Command })
        .ToListAsync();

      var syncRequest = new SyncRequest
      {
        WriteViralCVnTransactions = new WriteViralCVnTransactionsCommand
        {
          ViralVnCommands = { vnBefehlDto.Select(vb =>
          {
            var command = vb.Command.ConvertToViralCVnTransaction();
            command.TransactionId = vb.TransactionId;
            command.TransactionBeforeAccess = vb.ExecuteBeforeAccessCheck;
            command.ValidTo = vb.ValidUntil.ToCheckedTimestamp();
            return command;
          }) }
        }
      };

      // A single group request carries all the passed transactions, so they are all tied to this
      // one write.
      return [new ComTaskGroupSyncRequest(new ComTaskSyncRequest(syncRequest), transaktionen)];
    }
  }
}
