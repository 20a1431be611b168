/*
 * Default interface implementations make a TAP group handler accept only door-component
 * transactions whose type is in TransaktionsTypen. They also route the generic group entry point
 * to the TAP-specific method that implementers supply. MakeSyncRequestForTransaktionenAsync first
 * checks every transaction with CanHandle, then passes the list and the component id on.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Group;

public interface ITapComTaskGroupTransaktionHandler : IComTaskGroupTransaktionHandler
{
	Task<IReadOnlyList<ComTaskGroupSyncRequest>> MakeTapSyncRequestForTransaktionenAsync(IApiEnvironment apiEnvironment, IReadOnlyList<Transaktion> transaktionen, long tuerkomponenteId);
		
	bool IComTaskTransaktionHandler.CanHandle(Transaktion transaktion, ComTaskComponent component)
	{
		return component.Type == ComTaskComponentType.Tuerkomponente
		       && TransaktionsTypen.Contains(transaktion.Transaktionstyp);
	}

	/// <summary>
	/// Only these three released statuses count as appropriate; every other status is rejected.
	/// </summary>
	bool IComTaskTransaktionHandler.IsAppropriateStatus(TransaktionsStatus transaktionsStatus)
	{
		return transaktionsStatus is
				TransaktionsStatus.OnlineFreigegeben
				or TransaktionsStatus.ParameterFehlerhaftFreigegeben
				or TransaktionsStatus.ZeitprofileNichtEingespeichertFreigegeben;
	}
		
	Task<IReadOnlyList<ComTaskGroupSyncRequest>> IComTaskGroupTransaktionHandler.MakeSyncRequestForTransaktionenAsync(IApiEnvironment apiEnvironment, IReadOnlyList<Transaktion> transaktionen, ComTaskComponent component)
	{
		List<Transaktion> transaktionList = transaktionen.ToList();

		List<long> invalidTransaktionen = transaktionList
			.Where(transaktion => !CanHandle(transaktion, component))
			.Select(transaktion => transaktion.Id)
			.ToList();

		// One unhandled transaction aborts the whole batch, and the message lists every offending
		// id, e.g. "3,7", so no partial request is built.
		if (invalidTransaktionen.Count > 0)
		{
			throw new InvalidOperationException($"Cannot handle transactions with ids {string.Join(',', invalidTransaktionen)} for component {component}");
		}
			
		return MakeTapSyncRequestForTransaktionenAsync(apiEnvironment, transaktionList, component.Id);
	}
}
