/*
 * Transaktion handler that turns a list of Transaktionen into group sync requests for one
 * ComTaskComponent, declaring the TransaktionsTypen it covers and a ushort ExecutionOrder.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Group;

public interface IComTaskGroupTransaktionHandler : IComTaskTransaktionHandler
{
    public IEnumerable<TransaktionsTyp> TransaktionsTypen { get; }

    public ushort ExecutionOrder { get; }

    Task<IReadOnlyList<ComTaskGroupSyncRequest>> MakeSyncRequestForTransaktionenAsync(
        IApiEnvironment apiEnvironment,
        IReadOnlyList<Transaktion> transaktionen,
        ComTaskComponent component);
}
