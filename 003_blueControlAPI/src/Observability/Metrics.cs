/*
 * Records application metrics through a Meter that is created from an injected IMeterFactory and
 * disposed with this instance. Two counters count processed transactions and received sync
 * responses. Three up/down counters track how many com tasks of each kind are running. Every call
 * builds its own TagList, and all com task series are keyed by the connection as
 * "Case:ConnectionDeviceId". The running counts only return to zero if each increment is matched
 * by a decrement with the same connection values, because a different tag value is counted as a
 * separate series.
 */
using blueControlAPI.ComTask.Connection;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.WhComm;
using System;
using System.Diagnostics;
using System.Diagnostics.Metrics;

namespace blueControlAPI.Observability
{
	public sealed class Metrics : IDisposable
	{
		public const string MeterName = "blueControlAPI";

		/// <summary>
		/// Owned by this instance: the instruments below are created from it and stop reporting
		/// once Dispose releases it.
		/// </summary>
		readonly Meter _meter;

		Counter<int> SyncResponsesReceivedCounter { get; }
		Counter<int> TransactionsProcessedCounter { get; }
		UpDownCounter<int> RunningComTaskCounter { get; }
		UpDownCounter<int> RunningComTaskStreamingCounter { get; }
		UpDownCounter<int> RunningComTaskObserveDatabaseCounter { get; }

		/// <summary>
		/// Instrument names get the meter name as a prefix, for example
		/// "blueControlAPI.TransactionsProcessed".
		/// </summary>
		public Metrics(IMeterFactory meterFactory)
		{
			ArgumentNullException.ThrowIfNull(meterFactory);

			_meter = meterFactory.Create(MeterName);

			SyncResponsesReceivedCounter = _meter.CreateCounter<int>($"{MeterName}.SyncResponsesReceived");
			TransactionsProcessedCounter = _meter.CreateCounter<int>($"{MeterName}.TransactionsProcessed");
			RunningComTaskCounter = _meter.CreateUpDownCounter<int>($"{MeterName}.RunningComTask");
			RunningComTaskStreamingCounter = _meter.CreateUpDownCounter<int>($"{MeterName}.RunningComTaskStreaming");
			RunningComTaskObserveDatabaseCounter = _meter.CreateUpDownCounter<int>($"{MeterName}.RunningComTaskObserveDatabase");
		}

		/// <summary>
		/// Adds one per call. Id and Transaktionstyp are always tagged, while medium, Zkz and Aktor
		/// ids are tagged only when HasValue is true. Tagging by Id puts each distinct transaction
		/// id in its own tag combination.
		/// </summary>
		public void IncrementTransactionProcessed(Transaktion transaktion)
		{
			ArgumentNullException.ThrowIfNull(transaktion);

			var tagList = new TagList
					{
						{ "transaktion_id", transaktion.Id.ToString() },
						{ "transaktion_type", transaktion.Transaktionstyp }
					};

			if (transaktion.SchliessmediumId.HasValue)
			{
				tagList.Add("transaktion_identmedium", transaktion.SchliessmediumId);
			}
			if (transaktion.ZkzId.HasValue)
			{
				tagList.Add("transaktion_zkz", transaktion.ZkzId.ToString());
			}
			if (transaktion.AktorId.HasValue)
			{
				tagList.Add("transaktion_aktor", transaktion.AktorId.ToString());
			}

			TransactionsProcessedCounter.Add(1, tagList);
		}

		/// <summary>
		/// The tags combine the connection key with the response's Lanbenex and ResultCaseName, so
		/// the counts can be split by result case per connection.
		/// </summary>
		internal void IncrementSyncResponseReceived(IComTaskConnection connection, ICommSyncResponse response)
		{
			ArgumentNullException.ThrowIfNull(response);

			TagList tagList =
				[
					new ("comtask_connection", $"{connection.Case}:{connection.ConnectionDeviceId}"),
					new ("comtask_syncresponse_lanbenex", response.Lanbenex),
					new ("comtask_syncresponse_resultcase", response.ResultCaseName)
				];
			SyncResponsesReceivedCounter.Add(1, tagList);
		}

		/// <summary>
		/// Pairs with DecrementRunningComTaskCount. The callers must build the same Case and
		/// ConnectionDeviceId for both calls so the two cancel out.
		/// </summary>
		public void IncrementRunningComTaskCount(IComTaskConnection connection)
		{
			TagList tagList = [new("comtask_connection", $"{connection.Case}:{connection.ConnectionDeviceId}")];
			RunningComTaskCounter.Add(1, tagList);
		}
		public void DecrementRunningComTaskCount(IComTaskConnection connection)
		{
			TagList tagList = [new("comtask_connection", $"{connection.Case}:{connection.ConnectionDeviceId}")];
			RunningComTaskCounter.Add(-1, tagList);
		}

		/// <summary>
		/// Same increment and decrement pairing as the general count, but on the streaming counter.
		/// </summary>
		public void IncrementRunningComTaskStreamingCount(IComTaskConnection connection)
		{
			TagList tagList = [new("comtask_connection", $"{connection.Case}:{connection.ConnectionDeviceId}")];
			RunningComTaskStreamingCounter.Add(1, tagList);
		}

		public void DecrementRunningComTaskStreamingCount(IComTaskConnection connection)
		{
			TagList tagList = [new("comtask_connection", $"{connection.Case}:{connection.ConnectionDeviceId}")];
			RunningComTaskStreamingCounter.Add(-1, tagList);
		}

		/// <summary>
		/// Same pairing as the other running counts, but on the observe database counter.
		/// </summary>
		public void IncrementRunningComTaskObserveDatabaseCount(IComTaskConnection connection)
		{
			TagList tagList = [new("comtask_connection", $"{connection.Case}:{connection.ConnectionDeviceId}")];
			RunningComTaskObserveDatabaseCounter.Add(1, tagList);
		}

		public void DecrementRunningComTaskObserveDatabaseCount(IComTaskConnection connection)
		{
			TagList tagList = [new("comtask_connection", $"{connection.Case}:{connection.ConnectionDeviceId}")];
			RunningComTaskObserveDatabaseCounter.Add(-1, tagList);
		}

		/// <summary>
		/// Disposing the meter ends every instrument created from it.
		/// </summary>
		public void Dispose() => _meter.Dispose();
	}
}
