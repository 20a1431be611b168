/*
 * Default implementations for handlers bound to Zkz components. A transaction qualifies only when
 * the component type is Zkz and the transaction's type is in the handler's TransaktionsTypen. The
 * generic sync entry point checks the whole batch against that rule, then passes the list and the
 * component id to the Zkz-specific method that implementers supply.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Group;

public interface IZkzComTaskGroupTransaktionHandler : IComTaskGroupTransaktionHandler {
    bool IComTaskTransaktionHandler.CanHandle(Transaktion transaktion, ComTaskComponent component) {
        return component.Type == ComTaskComponentType.Zkz && TransaktionsTypen.Contains(transaktion.Transaktionstyp);
    }

    bool IComTaskTransaktionHandler.IsAppropriateStatus(TransaktionsStatus transaktionsStatus) {
        // Only these three online statuses are accepted; any other status value returns false.
        return transaktionsStatus is TransaktionsStatus.OnlineFreigegeben or TransaktionsStatus.OnlineUebertragungAbgeschlossen or
            TransaktionsStatus.OnlineInUebertragung;
    }

    Task<IReadOnlyList<ComTaskGroupSyncRequest>> IComTaskGroupTransaktionHandler.MakeSyncRequestForTransaktionenAsync(
        IApiEnvironment apiEnvironment,
        IReadOnlyList<Transaktion> transaktionen,
        ComTaskComponent component) {
        var transaktionList = transaktionen.ToList();
        // Validation is all-or-nothing: one unsupported transaction throws with every rejected id
        // listed, so no partial request is built. An empty list passes and still reaches the Zkz
        // method.
        var notHandledTransaktionsIds = transaktionList
            .Where(transaktion => !CanHandle(transaktion, component))
            .Select(transaktion => transaktion.Id)
            .ToList();
        if (notHandledTransaktionsIds.Count > 0)
            throw new InvalidOperationException(
                $"Cannot handle transactions with ids {string.Join(',', notHandledTransaktionsIds)} for component {component}");

        return MakeZkzSyncRequestForTransaktionenAsync(apiEnvironment, transaktionList, component.Id);
    }

    Task<IReadOnlyList<ComTaskGroupSyncRequest>> MakeZkzSyncRequestForTransaktionenAsync(
        IApiEnvironment apiEnvironment,
        IReadOnlyList<Transaktion> transaktionen,
        long zkzId);
}
