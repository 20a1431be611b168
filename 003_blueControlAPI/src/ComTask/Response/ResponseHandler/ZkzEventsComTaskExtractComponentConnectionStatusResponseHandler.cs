/*
 * Turns a batch of events read from a Zkz unit into an online/offline status for each door
 * component. CanHandle accepts only a ReadEvents request paired with a non-empty Event response.
 * HandleResponseAsync then folds every event into a map from door number to the latest online and
 * latest offline timestamps, using AddOrUpdateDoorConnectionEntry. It then matches those door
 * numbers to the unit's components by module address and reports whichever timestamp is newer.
 */
using blueControlAPI.ComTask.Request;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm;
using Google.Protobuf.WellKnownTypes;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.ComTask.Response.ResponseHandler;
using Timestamp = Google.Protobuf.WellKnownTypes.Timestamp;

public class ZkzEventsComTaskExtractComponentConnectionStatusResponseHandler : IComTaskExtractComponentConnectionStatusResponseHandler
{
		/// <summary>
		/// The first check narrows the request and response types; the second also requires the
		/// ReadEvents command and at least one event, so an empty event list is not handled.
		/// </summary>
		public bool CanHandle(ComTaskSyncRequest request, ICommSyncResponse response)
		{
			if (request is not { Case: ComTaskCase.Zkz } || response is not WhComm.Zkz.SyncResponse)
			{
				return false;
			}

			return request.ZkzSyncRequest is { CommandCase: WhComm.Zkz.SyncRequest.CommandOneofCase.ReadEvents }
			       && response is WhComm.Zkz.SyncResponse { ResultCase: WhComm.Zkz.SyncResponse.ResultOneofCase.Event, Event.EventList.Count: > 0 };
		}


		public async Task<Dictionary<long, (bool Connected, DateTime LastUpdate)>> HandleResponseAsync(IApiEnvironment apiEnvironment, ComTaskSyncRequest request, ICommSyncResponse response, long zkzId)
		{
			// Repeats the shape check from CanHandle, so a direct call with any other response
			// returns an empty result.
			if (response is not WhComm.Zkz.SyncResponse { ResultCase: WhComm.Zkz.SyncResponse.ResultOneofCase.Event, Event.EventList: [_, ..] } syncResponse)
			{
				return new Dictionary<long, (bool ConnectionSuccess, DateTime LastConnection)>();
			}

			// Holds, per door number, the newest online and newest offline event time seen so far;
			// either one may stay null.
			Dictionary<int, (Timestamp? LatestOnline, Timestamp? LatestOffline)> latestDoorConnections = new();
			foreach (WhComm.Zkz.ReadEventsResponse.Types.Event zkzEvent in syncResponse.Event.EventList)
			{
				if (zkzEvent is not { EventCase: WhComm.Zkz.ReadEventsResponse.Types.Event.EventOneofCase.ZkzEvents, ZkzEvents: not null })
				{
					continue;
				}

				switch (zkzEvent.ZkzEvents.PayloadCase)
				{
					// Authorized, blocked and monitoring access events each count as online for
					// their door; payload kinds not listed here are ignored.
					case WhComm.Events.ZkzEvents.PayloadOneofCase.AccessAuthorized:
					{
						AddOrUpdateDoorConnectionEntry(latestDoorConnections, (int)zkzEvent.ZkzEvents.AccessAuthorized.DoorNumber, zkzEvent.TimeUtc, true);
						break;
					}
					case WhComm.Events.ZkzEvents.PayloadOneofCase.AccessBlocked:
					{
						AddOrUpdateDoorConnectionEntry(latestDoorConnections, (int)zkzEvent.ZkzEvents.AccessBlocked.DoorNumber, zkzEvent.TimeUtc, true);
						break;
					}
					case WhComm.Events.ZkzEvents.PayloadOneofCase.AccessMonitoring:
					{
						AddOrUpdateDoorConnectionEntry(latestDoorConnections, (int)zkzEvent.ZkzEvents.AccessMonitoring.DoorNumber, zkzEvent.TimeUtc, true);
						break;
					}
					case WhComm.Events.ZkzEvents.PayloadOneofCase.AccessSystem:
					{
						WhComm.Events.ZkzEvents.Types.AccessSystem accessSystem = zkzEvent.ZkzEvents.AccessSystem;

						int doorNumber = (int)accessSystem.DoorNumber;
						// Each error flag that is set marks doors offline, and one event can set
						// several flags.
						if (accessSystem.ReaderCommunicationError || accessSystem.IoModule1CommunicationError || accessSystem.IoModule2CommunicationError || accessSystem.IoModule3CommunicationError)
						{
							if (accessSystem.ReaderCommunicationError)
							{
								AddOrUpdateDoorConnectionEntry(latestDoorConnections, doorNumber, zkzEvent.TimeUtc, false);
							}

							// An IO module error ignores the event's own door number and marks a
							// fixed pair offline: module 1 gives 3 and 4, module 2 gives 5 and 6,
							// module 3 gives 7 and 8.
							if (accessSystem.IoModule1CommunicationError)
							{
								AddOrUpdateDoorConnectionEntry(latestDoorConnections, 3, zkzEvent.TimeUtc, false);
								AddOrUpdateDoorConnectionEntry(latestDoorConnections, 4, zkzEvent.TimeUtc, false);
							}

							if (accessSystem.IoModule2CommunicationError)
							{
								AddOrUpdateDoorConnectionEntry(latestDoorConnections, 5, zkzEvent.TimeUtc, false);
								AddOrUpdateDoorConnectionEntry(latestDoorConnections, 6, zkzEvent.TimeUtc, false);
							}

							if (accessSystem.IoModule3CommunicationError)
							{
								AddOrUpdateDoorConnectionEntry(latestDoorConnections, 7, zkzEvent.TimeUtc, false);
								AddOrUpdateDoorConnectionEntry(latestDoorConnections, 8, zkzEvent.TimeUtc, false);
							}
						}
						else if (doorNumber > 0)
						{
							AddOrUpdateDoorConnectionEntry(latestDoorConnections, doorNumber, zkzEvent.TimeUtc, true);
						}

						break;
					}
				}
			}

			// Without usable events, this returns early and skips the database query.
			if (latestDoorConnections.Count < 1)
			{
				return new Dictionary<long, (bool, DateTime)>();
			}

			ITuerkomponentenManager manager = apiEnvironment.ResolveService<ITuerkomponentenManager>();

			// Loads only this unit's components whose module address appeared in the events, keyed
			// by that address with LanbeNex as the value.
			Dictionary<int, long> tuerkomponentZkzAddressToId = await manager.GetTuerkomponentenForZkzQueryable(zkzId)
			                                                                  .Where(tk => tk.ZkzModulAdresse != null && latestDoorConnections.Keys.Contains(tk.ZkzModulAdresse.Value))
			                                                                  .ToDictionaryAsync(tk => tk.ZkzModulAdresse!.Value, tk => tk.LanbeNex);


			Dictionary<long, (bool ConnectionSuccess, DateTime LastConnection)> onlineStatus = new();
			foreach (KeyValuePair<int, (Timestamp? LatestOnline, Timestamp? LatestOffline)> connection in latestDoorConnections)
			{
				// Door numbers with no matching component are left out of the result.
				if (!tuerkomponentZkzAddressToId.TryGetValue(connection.Key, out long tkId))
				{
					continue;
				}

				bool lastOnlineEventTimestampPresent = connection.Value.LatestOnline is not null;
				// The newer timestamp wins, and a tie goes to online. For example, online 10:00
				// and offline 10:05 gives (false, 10:05), and online 10:05 and offline 10:00 gives
				// (true, 10:05).
				if (connection.Value.LatestOffline is not null && (connection.Value.LatestOnline is null || connection.Value.LatestOffline > connection.Value.LatestOnline))
				{
					onlineStatus.Add(tkId, (false, connection.Value.LatestOffline.ToDateTime()));
				}
				else if (lastOnlineEventTimestampPresent)
				{
					onlineStatus.Add(tkId, (true, connection.Value.LatestOnline!.ToDateTime()));
				}
			}

			return onlineStatus;
		}


		/// <summary>
		/// Keeps only the newest timestamp per door and direction; door numbers below 1 add
		/// nothing.
		/// </summary>
		private void AddOrUpdateDoorConnectionEntry(
			Dictionary<int, (Timestamp? LatestOnline, Timestamp? LatestOffline)> latestDoorConnections,
			int doorNumber,
			Timestamp timeUtc,
			bool connectionSuccess)
		{
			if (doorNumber < 1)
			{
				return;
			}

			if (latestDoorConnections.TryGetValue(doorNumber, out (Timestamp? LatestOnline, Timestamp? LatestOffline) cells))
			{
				if (connectionSuccess && (cells.LatestOnline is null || cells.LatestOnline < timeUtc))
				{
					cells.LatestOnline = timeUtc;
				}
				else if (!connectionSuccess && (cells.LatestOffline is null || cells.LatestOffline < timeUtc))
				{
					cells.LatestOffline = timeUtc;
				}

				// The tuple is a copy, so it must be written back or the update is lost.
				latestDoorConnections[doorNumber] = cells;
			}
			else
			{
				latestDoorConnections.Add(doorNumber, (
					connectionSuccess ? timeUtc : null,
					!connectionSuccess ? timeUtc : null
				));
			}
		}
}
