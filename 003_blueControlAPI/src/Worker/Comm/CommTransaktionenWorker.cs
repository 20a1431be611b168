/*
 * Runs three gRPC sync sessions with a BXP device over one streaming call each: reading back
 * transactions and events, writing command transactions, and writing component firmware-update
 * transactions. Each public entry point builds a context record, queues its first steps on a step
 * factory inside RunAutomatonAsync, and lets each response handler either wait for more responses,
 * send a follow-up request, or pull the next queued step. Response handlers check the result case,
 * report progress through the context's ProgressStep and callback, and hand decrypted data to
 * caller-supplied delegates. Queueing order sets the request order, and a handler can queue more
 * steps once device counts are known.
 */
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.Grpc;
using static blueControlAPI.Helper.Grpc.StreamingCallAutomaton;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Connection;
using blueControlAPI.Worker.CommClient;
using Google.Protobuf;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Worker.Comm;

/// <summary>
/// Stateless apart from the resolved client; all per-run state lives in the context records below,
/// so concurrent runs share only the client.
/// </summary>
public sealed class CommTransaktionenWorker(IApiEnvironment apiEnv) : CommBaseWorker(apiEnv), ICommTransaktionenWorker
{
	/// <summary>
	/// Resolved once per worker and used by all three public entry points to open the Sync stream.
	/// </summary>
	private readonly Bxp.BxpClient _whCommBxpClient = apiEnv.ResolveService<Bxp.BxpClient>();

	/// <summary>
	/// Reads everything the device has not handed over yet and passes it to the store delegates.
	/// Pickup marking follows each successful store. Database changes are saved only after the
	/// whole automaton has completed without throwing.
	/// </summary>
	public async Task FetchTransactionData(
		Benutzer benutzer,
		string userSessionId,
		bool skipProgTransaktionen,
		bool skipUpdateTransaktionen,
		Func<SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult, Task> storeCmdAndCompDelegate,
		Func<SyncBxpResponse.Types.DecryptDoorEventsResult.Types.DecryptedData, Task> storeDoorEventDelegate,
		Func<SyncBxpResponse.Types.DecryptDoorEventsResult.Types.DecryptedData, Task>
			notifyReadDoorEventsCompletedDelegate,
		Func<SyncBxpResponse.Types.ReadNotPickedUpDoorEventsResult.Types.Event, Task> storeComponentEventDelegate,
		Func<SyncBxpResponse.Types.ReadNotPickedUpFrontendEventsResult, Task> storeFrontendEventDelegate,
		Func<SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse, Task> storeCmdUpdateDelegate,
		Func<ProgressStep, Task> onUpdateProgress
	)
	{
		var bxpConnection = await MakeBxpConnectionAsync(benutzer, userSessionId);

		// Starts as one step with nothing done; ProcessCountAndFetchAll resets TotalSteps to 0 and
		// rebuilds it from the device's counts.
		var progress = new ProgressStep(1, 0, ApiEnvironment.Loc.ValueForKey(L10n.BitteEinenMomentGeduld));

		Anlage? anlage = ApiEnvironment.GetAnlage();
		var commProgrammiergeraeteWorker = ApiEnvironment.ResolveService<ICommProgrammiergeraeteWorker>();
		// Fetched before the stream opens because the battery-parameter queueing inside the step
		// builder needs it.
		var versionInfoResponse = await commProgrammiergeraeteWorker.GetVersionInfoAsync();

		var context = new FetchTransactionDataContext(
			bxpConnection,
			anlage,
			skipProgTransaktionen,
			skipUpdateTransaktionen,
			progress,
			onUpdateProgress,
			storeCmdAndCompDelegate,
			storeDoorEventDelegate,
			notifyReadDoorEventsCompletedDelegate,
			storeFrontendEventDelegate,
			storeCmdUpdateDelegate);

		// The second lambda builds the initial queue; the third runs on every response and throws
		// on any device-reported error, which ends the run before the final progress report and
		// save.
		await _whCommBxpClient.RunAutomatonAsync(
			(client, options) => client.Sync(options),
			context,
			async (stepFactory, ctx) =>
			{
				// Steps queued here run in queue order, so any system change and battery update
				// happen before the time config and identify requests.
				await commProgrammiergeraeteWorker.QueueChangeSystemIfNeededAsync(stepFactory, ctx);
				await commProgrammiergeraeteWorker.QueueUpdateComponentBatteryParametersIfNeededAsync(stepFactory, ctx, bxpConnection.ExpectedLanbenex, versionInfoResponse);
				stepFactory.Queue(await stepFactory.SendRequestThenProcess(SendUpdateTimeConfigCommand, ProcessUpdateTimeConfigResult));
				// The identify step is last in the initial queue; its handler queues the read
				// steps, so they follow everything queued above.
				stepFactory.Queue(await stepFactory.SendRequestThenProcess(SendIdentifyCommand, ProcessCountAndFetchAll));
				return await stepFactory.NextFromQueueOrStop();
			},
			response =>
			{
				response.Error.ThrowIfError();
				return Task.CompletedTask;
			});

		// Reached only when the automaton returned normally.
		context.Progress.SetFinishedWithMessage(ApiEnvironment.Loc.ValueForKey(L10n.SynchronisierenErfolgreich));
		await onUpdateProgress(context.Progress);

		// Saved once at the end, so work done by the delegates during the stream is persisted
		// together.
		await ApiEnvironment.DbContext.SaveChangesAsync();
	}

	/// <summary>
	/// Request builders that update the progress message and await the callback before returning,
	/// so the UI shows the phase before the request goes out.
	/// </summary>
	private async Task<SyncBxpRequest> SendUpdateTimeConfigCommand(FetchTransactionDataContext context)
	{
		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.UpdateTimeConfig);
		await context.OnUpdateProgress(context.Progress);

		var config = context.BxpConnection;

		return SyncBxpRequestFactory.UpdateTimeConfigCommand(
			config,
			await TimeZoneConfigAsync(),
			context.Anlage);
	}

	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessUpdateTimeConfigResult(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> factory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		// Throws if the device answered with a different result case than the one this step
		// expects.
		response.AssertExpectedResultCase(r => r.UpdateTimeConfigResult);

		return await factory.NextFromQueueOrStop();
	}

	private async Task<SyncBxpRequest> SendIdentifyCommand(FetchTransactionDataContext context)
	{
		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.TransaktionenWerdenZurueckgelesen);
		await context.OnUpdateProgress(context.Progress);

		return SyncBxpRequestFactory.IdentifyCommand(context.BxpConnection, context.Anlage);
	}

	/// <summary>
	/// Turns the identify response's per-kind counts into queued read steps and a progress total.
	/// Kinds with a zero count queue nothing. The configuration-correction step is always queued
	/// last. Example: 4 transactions, 2 door events, 0 frontend events and 3 update transactions
	/// give TotalSteps 0+4+2+0+3+1 = 10.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessCountAndFetchAll(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> factory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		IdentifyResponse result = response.AssertExpectedResultCase(r => r.IdentifyResponse);

		var programmiergeraeteManager = ApiEnvironment.ResolveService<IProgrammiergeraeteManager>();
		// The identify response is stored for the current user before any reads are queued.
		await programmiergeraeteManager.StoreIdentifyResponseAsync(ApiEnvironment.GetUser()!, result);

		var details = result.DataCounts;
		// Replaces the placeholder total of 1 set when the run started.
		context.Progress.TotalSteps = 0;

		// BXP transactions
		if (!context.SkipProgTransaktionen)
		{
			// Skipped when the caller asked not to read programming transactions; their count then
			// stays out of TotalSteps.
			await HandleBxpTransactionCount(factory, context, details);
		}

		// Door events
		await HandleDoorEventsCount(factory, context, details);

		// BXPFE events
		await HandleBxpfeEventsCount(factory, context, details);

		// Component update transactions
		if (!context.SkipUpdateTransaktionen)
		{
			// Skipped when the caller asked not to read update transactions.
			await HandleComponentUpdateTransactionsCount(factory, context, details);
		}

		context.Progress.TotalSteps += 1; // for CorrectBxpConfigCommand
		// Queued after the read steps, so it runs after all reads and pickup marks have finished.
		factory.Queue(await factory.SendRequestThenProcess(SendCorrectBxpConfigurationCommand, ProcessCorrectBxpConfigurationResult));
		return await factory.NextFromQueueOrStop();
	}

	/// <summary>
	/// Adds the device's transaction count to TotalSteps and queues the read only when the count is
	/// above zero.
	/// </summary>
	private async Task HandleBxpTransactionCount(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> factory,
		FetchTransactionDataContext context,
		HasTransactionsOrEventsResponse details)
	{
		var bxpTransactionCount = details.BxpTransactionCount;
		if (bxpTransactionCount > 0)
		{
			context.Progress.TotalSteps += bxpTransactionCount;
			factory.Queue(await factory.SendRequestThenProcess(SendReadCmdAndCompTransCommand, ProcessReadComponentTransResult));
		}
	}

	private async Task<SyncBxpRequest> SendReadCmdAndCompTransCommand(FetchTransactionDataContext context)
	{
		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.TransaktionenWerdenZurueckgelesen);
		await context.OnUpdateProgress(context.Progress);

		return SyncBxpRequestFactory.ReadCmdAndCompTransCommand(context.BxpConnection, context.Anlage);
	}

	/// <summary>
	/// Handles the streamed read of command and component transactions. While the device reports
	/// unfinished progress, this handler takes the next response itself. When finished, the read
	/// transactions go into one decrypt request, followed by a pickup mark.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessReadComponentTransResult(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> stepFactory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		SyncBxpResponse.Types.ReadCmdAndCompTransCommandResult result = response.AssertExpectedResultCase(r => r.ReadComponentTransResult);

		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.TransaktionenWerdenZurueckgelesen);
		context.Progress.SetSubProgress(result.Progress);
		// The reported copy scales the device's sub-progress into its Max value, while the stored
		// Progress keeps its own totals.
		await context.OnUpdateProgress(context.Progress.CopyWithSubProgressScaledIntoTotal(result.Progress.Max));

		if (!result.Progress.Finished)
		{
			// No new request is sent; the automaton hands the next streamed response back to this
			// same handler.
			return await stepFactory.ProcessNext(ProcessReadComponentTransResult);
		}

		// The main progress advances by the number of components actually returned, not by the
		// count from identify.
		context.Progress.ClearSubProgressAdvancingProgressBy(result.Components.Count);

		// An empty result skips both decrypt and pickup marking and goes to the next queued step.
		if (result.Components.Count <= 0)
		{
			return await stepFactory.NextFromQueueOrStop();
		}

		// Resolves each component id to its LanbeNex; ids with no known component are logged and
		// left out of the decrypt request.
		var componentIdToLanbeNexMap = await MapComponentIdAsync(result.Components.Select(c => c.ComponentId), tk => tk?.LanbeNex);
		return await stepFactory.SendRequestThenProcess(
			SyncBxpRequestFactory.DecryptCmdAndCompTransCommand(
				context.BxpConnection,
				componentIdToLanbeNexMap,
				context.Anlage),
			ProcessDecryptComponentTransResult);
	}

	/// <summary>
	/// Stores the decrypted transactions before marking them picked up; if the delegate throws, the
	/// mark request is never sent.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessDecryptComponentTransResult(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> stepFactory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult result =
			response.AssertExpectedResultCase(r => r.DecryptComponentTransResult);

		await context.StoreCmdAndCompDelegate(result);

		return await stepFactory.SendRequestThenProcess(SendMarkCmdAndCompTransAsPickedUpCommand, ProcessMarkCmdAndCpmTransAsPickedUpResult);
	}

	private SyncBxpRequest SendMarkCmdAndCompTransAsPickedUpCommand(FetchTransactionDataContext context)
	{
		return SyncBxpRequestFactory.MarkCmdAndCompTransAsPickedUpCommand(context.BxpConnection, context.Anlage);
	}

	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessMarkCmdAndCpmTransAsPickedUpResult(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> factory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		response.AssertExpectedResultCase(r => r.MarkCmdAndCpmTransAsPickedUpResult);

		return await factory.NextFromQueueOrStop();
	}

	#region Read door events

	/// <summary>
	/// Adds the door-event count to TotalSteps and queues the first read only when the device
	/// reports door events.
	/// </summary>
	private async Task HandleDoorEventsCount(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> factory,
		FetchTransactionDataContext context,
		HasTransactionsOrEventsResponse details)
	{
		if (details.DoorEventsCount > 0)
		{
			context.Progress.TotalSteps += details.DoorEventsCount;
			factory.Queue(await factory.SendRequestThenProcess(SendReadNotPickedUpDoorEventsCommand, ProcessReadNotPickedUpDoorEventsResult));
		}
	}

	private async Task<SyncBxpRequest> SendReadNotPickedUpDoorEventsCommand(FetchTransactionDataContext context)
	{
		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.EreignisseWerdenZurueckgelesen);
		await context.OnUpdateProgress(context.Progress);

		return SyncBxpRequestFactory.ReadNotPickedUpDoorEventsCommand(context.BxpConnection, context.Anlage);
	}

	/// <summary>
	/// Handles one batch of door events. The pickup session id and the more-events flag are kept on
	/// the context for the mark step and the loop. The batch then goes to a decrypt request.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessReadNotPickedUpDoorEventsResult(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> stepFactory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		SyncBxpResponse.Types.ReadNotPickedUpDoorEventsResult eventsResponse =
			response.AssertExpectedResultCase(r => r.ReadNotPickedUpDoorEventsResult);

		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.EreignisseWerdenZurueckgelesen);
		// Progress advances by the batch size as each batch arrives, not after decryption.
		context.Progress.CurrentStep += eventsResponse.EventList.Count;
		await context.OnUpdateProgress(context.Progress);

		// An empty batch goes straight to the next queued step, so no pickup mark or completion
		// notification is sent on this path.
		if (eventsResponse.EventList.Count <= 0)
		{
			return await stepFactory.NextFromQueueOrStop();
		}

		var componentIdToLanbeNexMap = await MapComponentIdAsync(eventsResponse.EventList.Select(e => e.ComponentId), tk => tk?.LanbeNex);

		// Saved so the mark request confirms exactly this batch's session.
		context.PickupSessionId = eventsResponse.PickUpSessionId;
		context.MoreEventsToFetch = eventsResponse.MoreEventsToFetch;

		return await stepFactory.SendRequestThenProcess(
			SyncBxpRequestFactory.DecryptDoorEventsCommand(context.BxpConnection, componentIdToLanbeNexMap, context.Anlage),
			ProcessDecryptDoorEventsResult);
	}

	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessDecryptDoorEventsResult(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> stepFactory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		// Each decrypted entry is stored at once and also collected for the completion
		// notification.
		var result = response.AssertExpectedResultCase(r => r.DecryptDoorEventsResult);

		foreach (var events in result.Data)
		{
			await context.StoreDoorEventsAsync(events);
		}

		// Continue with next command
		return await stepFactory.SendRequestThenProcess(SendMarkDoorEventsAsPickedUpCommand, ProcessMarkDoorEventsAsPickedUpResult);
	}

	/// <summary>
	/// Uses the session id saved from the latest read response.
	/// </summary>
	private SyncBxpRequest SendMarkDoorEventsAsPickedUpCommand(FetchTransactionDataContext context)
	{
		return SyncBxpRequestFactory.MarkDoorEventsAsPickedUpCommand(context.BxpConnection, context.PickupSessionId, context.Anlage);
	}

	/// <summary>
	/// Ends one door-event batch. When the device had no more events, the collected events are sent
	/// to the completion delegate. Otherwise another read is sent and the loop continues through
	/// the read, decrypt and mark handlers.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessMarkDoorEventsAsPickedUpResult(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> stepFactory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		response.AssertExpectedResultCase(r => r.MarkDoorEventsAsPickedUpResult);

		if (!context.MoreEventsToFetch)
		{
			await context.NotifyReadDoorEventsCompletedAsync();
		}

		if (context.MoreEventsToFetch)
		{
			return await stepFactory.SendRequestThenProcess(SendReadNotPickedUpDoorEventsCommand, ProcessReadNotPickedUpDoorEventsResult);
		}

		return await stepFactory.NextFromQueueOrStop();
	}

	#endregion

	#region Read frontend events

	/// <summary>
	/// Adds the frontend-event count to TotalSteps and queues the read only when the count is above
	/// zero.
	/// </summary>
	private async Task HandleBxpfeEventsCount(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> factory,
		FetchTransactionDataContext context,
		HasTransactionsOrEventsResponse details)
	{
		if (details.BxpfeEventsCount > 0)
		{
			context.Progress.TotalSteps += details.BxpfeEventsCount;
			factory.Queue(await factory.SendRequestThenProcess(SendReadNotPickedUpFrontendEventsCommand, ProcessReadNotPickedUpFrontendEventsResult));
		}
	}

	private async Task<SyncBxpRequest> SendReadNotPickedUpFrontendEventsCommand(FetchTransactionDataContext context)
	{
		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.EreignisseWerdenZurueckgelesen);
		await context.OnUpdateProgress(context.Progress);

		return SyncBxpRequestFactory.ReadNotPickedUpFrontendEventsCommand(context.BxpConnection, context.Anlage);
	}

	/// <summary>
	/// Frontend events arrive without a decrypt step: they are stored from the read response, then
	/// marked picked up.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessReadNotPickedUpFrontendEventsResult(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> stepFactory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		SyncBxpResponse.Types.ReadNotPickedUpFrontendEventsResult events =
			response.AssertExpectedResultCase(r => r.ReadNotPickedUpFrontendEventsResult);

		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.EreignisseWerdenZurueckgelesen);
		// Progress advances by the DoorEvents count of the frontend result.
		context.Progress.CurrentStep += events.DoorEvents.Count;
		await context.OnUpdateProgress(context.Progress);

		// Stored before the pickup mark; a throwing delegate stops the run before the device is
		// told the batch was picked up.
		await context.StoreFrontendEventDelegate(events);

		// Shares PickupSessionId and MoreEventsToFetch with the door-event loop; the two loops run
		// one after the other, so their values do not mix.
		context.PickupSessionId = events.PickUpSessionId;
		context.MoreEventsToFetch = events.MoreEventsToFetch;
		return await stepFactory.SendRequestThenProcess(SendMarkFrontendEventsAsPickedUpCommand, ProcessMarkFrontendEventsAsPickedUpResult);
	}

	private SyncBxpRequest SendMarkFrontendEventsAsPickedUpCommand(FetchTransactionDataContext context)
	{
		return SyncBxpRequestFactory.MarkFrontendEventsAsPickedUpCommand(context.BxpConnection, context.PickupSessionId, context.Anlage);
	}

	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessMarkFrontendEventsAsPickedUpResult(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> stepFactory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		response.AssertExpectedResultCase(r => r.MarkFrontendEventsAsPickedUpResult);

		// Keeps reading batches until the device reports no more frontend events.
		if (context.MoreEventsToFetch)
		{
			return await stepFactory.SendRequestThenProcess(SendReadNotPickedUpFrontendEventsCommand, ProcessReadNotPickedUpFrontendEventsResult);
		}

		return await stepFactory.NextFromQueueOrStop();
	}

	#endregion

	#region Read component update transactions

	/// <summary>
	/// Always swaps the update-transaction share of TotalSteps for the identify count, even when
	/// that count is zero. The read is queued only when transactions exist.
	/// </summary>
	private async Task HandleComponentUpdateTransactionsCount(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> factory,
		FetchTransactionDataContext context,
		HasTransactionsOrEventsResponse details)
	{
		var compUpdateTransactionCount = details.UpdateTransactionsCount;
		SetComponentUpdateEventsStepCount(context, compUpdateTransactionCount);

		if (compUpdateTransactionCount > 0)
		{
			factory.Queue(await factory.SendRequestThenProcess(
				SendReadComponentUpdateTransactionsCommand,
				ProcessReadComponentUpdateTransactionsResponse));
		}
	}

	/// <summary>
	/// Generic so both the fetch run and the update-write run can queue it with their own context
	/// types.
	/// </summary>
	private async Task<SyncBxpRequest> SendReadComponentUpdateTransactionsCommand<TContext>(TContext context)
		where TContext : ISyncBxpContext
	{
		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.EreignisseWerdenZurueckgelesen);
		await context.OnUpdateProgress(context.Progress);

		return SyncBxpRequestFactory.ReadComponentUpdateTransactionsCommand(context.BxpConnection, context.Anlage);
	}

	/// <summary>
	/// Reads component update transactions for either context that tracks an update step count.
	/// While unfinished it keeps taking responses. When finished, it advances progress and sends
	/// known component ids to a decrypt request.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>> ProcessReadComponentUpdateTransactionsResponse<TContext>(
		StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory,
		TContext context,
		SyncBxpResponse response)
		where TContext : ISyncBxpFetchComponentUpdatesContext
	{
		SyncBxpResponse.Types.ReadComponentUpdateTransactionsResponse updateTransactionsResponse = response
			.AssertExpectedResultCase(r => r.ReadComponentUpdateTransactionsResponse);

		// At least 1, so a device reporting Max 0 still contributes one step to the total and to
		// the final advance.
		int stepsWhenFinished = Math.Max(updateTransactionsResponse.Progress.Max, 1);
		// Example: the identify count was 3 and the response reports Max 10, so TotalSteps grows
		// by 7 and the stored count becomes 10.
		if (context.ComponentUpdateEventsStepCount != stepsWhenFinished)
		{
			SetComponentUpdateEventsStepCount(context, stepsWhenFinished);
		}

		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.TransaktionenWerdenZurueckgelesen);
		context.Progress.SetSubProgress(updateTransactionsResponse.Progress);
		await context.OnUpdateProgress(context.Progress.CopyWithSubProgressScaledIntoTotal(stepsWhenFinished));

		if (!updateTransactionsResponse.Progress.Finished)
		{
			// The next streamed response comes back to this same handler without a new request.
			return await stepFactory.ProcessNext(ProcessReadComponentUpdateTransactionsResponse);
		}

		context.Progress.ClearSubProgressAdvancingProgressBy(stepsWhenFinished);

		// An empty list skips decrypt and pickup marking.
		if (updateTransactionsResponse.TransactionList.Count <= 0)
		{
			return await stepFactory.NextFromQueueOrStop();
		}

		// The selector casts to uint? because MapComponentIdAsync needs a nullable struct result
		// to spot unknown components.
		var componentIdToLanbeNexMap = await MapComponentIdAsync<uint>(
			updateTransactionsResponse.TransactionList.Select(t => t.ComponentId),
			tk => (uint?)tk?.LanbeNex);

		return await stepFactory.SendRequestThenProcess(
			SyncBxpRequestFactory.DecryptComponentUpdateTransactionsCommand(
				context.BxpConnection,
				context.Anlage,
				componentIdToLanbeNexMap),
			ProcessDecryptComponentUpdateTransactionsResponse);
	}

	/// <summary>
	/// Replaces the previous update-step share of TotalSteps with the new one and remembers it, so
	/// repeated calls never count twice. Example: TotalSteps 8 with a stored count of 3, new count
	/// 10: 8-3+10 = 15, stored count 10.
	/// </summary>
	private static void SetComponentUpdateEventsStepCount(ISyncBxpFetchComponentUpdatesContext context, int componentUpdateEventsStepCount)
	{
		context.Progress.TotalSteps -= context.ComponentUpdateEventsStepCount;
		context.Progress.TotalSteps += componentUpdateEventsStepCount;
		context.ComponentUpdateEventsStepCount = componentUpdateEventsStepCount;
	}

	/// <summary>
	/// Routes decrypted update transactions by context type: the fetch run passes them to its store
	/// delegate. The update-write run merges them into its component-update list, which the later
	/// write steps read.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>> ProcessDecryptComponentUpdateTransactionsResponse<TContext>(
		StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory,
		TContext context,
		SyncBxpResponse response)
		where TContext : ISyncBxpFetchComponentUpdatesContext
	{
		SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse updateTransactionsResponse = response
			.AssertExpectedResultCase(r => r.DecryptComponentUpdateTransactionsResponse);

		switch (context)
		{
			case FetchTransactionDataContext fetchContext:
				await fetchContext.StoreCmdUpdateDelegate(updateTransactionsResponse);
				break;

			case EncryptAndWriteUpdateTransaktionViaWhCommContext encryptAndWriteContext:
				// Replaces the context's list, so steps that run afterwards see the merged
				// updates.
				encryptAndWriteContext.ComponentUpdates = await encryptAndWriteContext.MergeNewAndOldUpdates(
					updateTransactionsResponse,
					encryptAndWriteContext.ComponentUpdates);
				break;

			default:
				// Any other context type ends the run with an exception before the pickup mark.
				throw new ObjectIsInvalid($"Unerwarteter Kontext vom Typ {context.GetType().Name}");
		}

		return await stepFactory.SendRequestThenProcess(
			SendMarkComponentUpdateTransactionsAsPickedUpCommand,
			ProcessMarkComponentUpdateTransactionsAsPickedUpResponse);
	}

	private SyncBxpRequest SendMarkComponentUpdateTransactionsAsPickedUpCommand<TContext>(TContext context)
		where TContext : ISyncBxpContext
	{
		return SyncBxpRequestFactory.MarkComponentUpdateTransactionsAsPickedUpCommand(context.BxpConnection, context.Anlage);
	}

	/// <summary>
	/// No context constraint is needed because only the response case is checked.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>> ProcessMarkComponentUpdateTransactionsAsPickedUpResponse<TContext>(
		StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> factory,
		TContext context,
		SyncBxpResponse response)
	{
		response.AssertExpectedResultCase(r => r.MarkComponentUpdateTransactionsAsPickedUpResponse);

		return await factory.NextFromQueueOrStop();
	}

	#endregion

	#region Wrap up

	private SyncBxpRequest SendCorrectBxpConfigurationCommand(FetchTransactionDataContext context)
	{
		return SyncBxpRequestFactory.CorrectBxpConfigurationCommand(context.BxpConnection);
	}

	/// <summary>
	/// Counts the one step that ProcessCountAndFetchAll added for this request.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext>> ProcessCorrectBxpConfigurationResult(
		StepFactory<SyncBxpRequest, SyncBxpResponse, FetchTransactionDataContext> factory,
		FetchTransactionDataContext context,
		SyncBxpResponse response)
	{
		response.AssertExpectedResultCase(r => r.CorrectBxpConfigurationResponse);

		++context.Progress.CurrentStep;
		await context.OnUpdateProgress(context.Progress);

		return await factory.NextFromQueueOrStop();
	}

	#endregion

	/// <summary>
	/// Looks up each distinct component id once and keeps the selector's value for it. Duplicate
	/// ids are skipped after the first. Ids whose component is missing, or whose selector returns
	/// null, are logged and left out. Example: ids [7, 7, 9] with 9 unknown give one lookup per id,
	/// an error log for 9, and a map holding only 7.
	/// </summary>
	private async Task<Dictionary<uint, T>> MapComponentIdAsync<T>(
		IEnumerable<uint> componentIds,
		Func<Tuerkomponente?, T?> selector) where T : struct
	{
		Dictionary<uint, T> componentIdToLanbeNexMap = new();
		var tkManager = ApiEnvironment.ResolveService<ITuerkomponentenManager>();

		foreach (var componentId in componentIds)
		{
			if (componentIdToLanbeNexMap.ContainsKey(componentId))
			{
				continue;
			}

			Tuerkomponente? tk = await tkManager.GetByKomponentenIdAsync(componentId);
			// The pattern unwraps the nullable; null means no usable value for this id.
			if (selector(tk) is not { } unwrappedValue)
			{
				var logger = ApiEnvironment.ResolveService<ILogger<CommTransaktionenWorker>>();
				logger.LogError("Unknown component id {ComponentId}", componentId);
				continue;
			}

			componentIdToLanbeNexMap.Add(componentId, unwrappedValue);
		}

		return componentIdToLanbeNexMap;
	}

	/// <summary>
	/// Writes command transactions for the given components, and firmware-update transactions when
	/// any are given, in one streaming session. Unlike the fetch run, it neither saves the database
	/// nor sets a finished message itself.
	/// </summary>
	public async Task EncryptAndWriteTransaktionViaWhComm(
		Benutzer benutzer,
		string userSessionId,
		IReadOnlyCollection<PgKomponente> lstComponents,
		List<CommTuerkomponenteFirmwareupdate> firmwareupdateTuerkomponenten,
		Func<ProgressStep, Task> onUpdateProgress)
	{
		var bxpConnection = await MakeBxpConnectionAsync(benutzer, userSessionId);

		var commProgrammiergeraeteWorker = ApiEnvironment.ResolveService<ICommProgrammiergeraeteWorker>();
		var versionInfoResponse = await commProgrammiergeraeteWorker.GetVersionInfoAsync();

		var context = new EncryptAndWriteTransaktionViaWhCommContext(
			bxpConnection,
			ApiEnvironment.GetAnlage(),
			new ProgressStep(lstComponents.Sum(comp => comp.CommandList.Count) + firmwareupdateTuerkomponenten.Count, 0,
				ApiEnvironment.Loc.ValueForKey(L10n.BitteEinenMomentGeduld)),
			onUpdateProgress,
			lstComponents,
			firmwareupdateTuerkomponenten);

		await _whCommBxpClient.RunAutomatonAsync(
			(client, options) => client.Sync(options),
			context,
			async (stepFactory, ctx) =>
			{
				await commProgrammiergeraeteWorker.QueueChangeSystemIfNeededAsync(stepFactory, ctx);
				await commProgrammiergeraeteWorker.QueueUpdateComponentBatteryParametersIfNeededAsync(stepFactory, ctx, bxpConnection.ExpectedLanbenex, versionInfoResponse);
				stepFactory.Queue(await stepFactory.SendRequestThenProcess(SendWriteTransactionsRequest, ProcessWriteTransactionsResponseAsync));

				// The file-management and update-write steps are queued only when there are
				// component updates, after the command-transaction write.
				if (ctx.ComponentUpdates.Count > 0)
				{
					await QueueStepsForWriteComponentUpdatesAsync(stepFactory);
				}

				return await stepFactory.NextFromQueueOrStop();
			},
			response =>
			{
				response.Error.ThrowIfError();
				return Task.CompletedTask;
			});
	}

	private SyncBxpRequest SendWriteTransactionsRequest(EncryptAndWriteTransaktionViaWhCommContext context)
	{
		return SyncBxpRequestFactory.WriteTransactionsCommand(
			context.BxpConnection,
			context.Anlage,
			context.Components);
	}

	/// <summary>
	/// Reports scaled sub-progress while the device is still writing and keeps taking responses.
	/// When finished, it advances the main progress by the device's Max and reports completion.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>> ProcessWriteTransactionsResponseAsync<TContext>(
		StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory,
		TContext context,
		SyncBxpResponse response)
		where TContext : ISyncBxpContext
	{
		var progressResponse = response.AssertExpectedResultCase(r => r.WriteTransactionsResponse);

		if (!progressResponse.Finished)
		{
			context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.TransaktionenWerdenUebertragen);
			context.Progress.SetSubProgress(progressResponse);
			await context.OnUpdateProgress(context.Progress.CopyWithSubProgressScaledIntoTotal(progressResponse.Max));
			return await stepFactory.ProcessNext(ProcessWriteTransactionsResponseAsync);
		}

		context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.SynchronisierenErfolgreich);
		context.Progress.ClearSubProgressAdvancingProgressBy(progressResponse.Max);
		await context.OnUpdateProgress(context.Progress);

		return await stepFactory.NextFromQueueOrStop();
	}

	/// <summary>
	/// Reads the device's existing update transactions, merges them with the given updates through
	/// the caller's delegate, then manages update files and writes the merged list. No command
	/// transactions are written.
	/// </summary>
	public async Task EncryptAndWriteUpdateTransaktionViaWhComm(
		Benutzer benutzer,
		string userSessionId,
		IReadOnlyCollection<CommTuerkomponenteFirmwareupdate> componentUpdates,
		Func<SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse, IReadOnlyCollection<CommTuerkomponenteFirmwareupdate>, Task<IReadOnlyCollection<CommTuerkomponenteFirmwareupdate>>> mergeNewAndOldUpdates,
		Func<ProgressStep, Task> onUpdateProgress)
	{
		var bxpConnection = await MakeBxpConnectionAsync(benutzer, userSessionId);

		var commProgrammiergeraeteWorker = ApiEnvironment.ResolveService<ICommProgrammiergeraeteWorker>();

		var context = new EncryptAndWriteUpdateTransaktionViaWhCommContext(
				bxpConnection,
				ApiEnvironment.GetAnlage(),
				new ProgressStep(1, 0, ApiEnvironment.Loc.ValueForKey(L10n.BitteEinenMomentGeduld)),
				componentUpdates,
				onUpdateProgress,
				mergeNewAndOldUpdates)
			{
				// Matches the single reserved step, so SetComponentUpdateEventsStepCount swaps
				// that step out instead of adding to it. Example: Max 4 gives 1-1+4 = 4.
				ComponentUpdateEventsStepCount = 1
			}
			;

		await _whCommBxpClient.RunAutomatonAsync(
			(client, options) => client.Sync(options),
			context,
			async (stepFactory, ctx) =>
			{
				await commProgrammiergeraeteWorker.QueueChangeSystemIfNeededAsync(stepFactory, ctx);
				// The read is queued before the write steps, so the merge has replaced
				// ComponentUpdates before file management and the write read the list.
				stepFactory.Queue(await stepFactory.SendRequestThenProcess(this.SendReadComponentUpdateTransactionsCommand, this.ProcessReadComponentUpdateTransactionsResponse));
				await QueueStepsForWriteComponentUpdatesAsync(stepFactory);

				return await stepFactory.NextFromQueueOrStop();
			},
			response =>
			{
				response.Error.ThrowIfError();
				return Task.CompletedTask;
			});
	}

	/// <summary>
	/// Queues the file-name read, whose handler adds upload and delete steps, before the
	/// update-transaction write. Any file work therefore comes before the write.
	/// </summary>
	private async Task QueueStepsForWriteComponentUpdatesAsync<TContext>(
		StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory)
		where TContext : ISyncBxpWriteComponentUpdatesContext
	{
		stepFactory
			.Queue(await stepFactory.SendRequestThenProcess(
				SendReadComponentUpdateFileNamesRequest,
				ManageUpdateFilesOnBxpAsync))
			.Queue(await stepFactory.SendRequestThenProcess(
				SendWriteComponentUpdateTransactionsRequest,
				ProcessWriteComponentUpdateTransactionsResponseAsync));
	}

	private SyncBxpRequest SendReadComponentUpdateFileNamesRequest<TContext>(TContext context)
		where TContext : ISyncBxpWriteComponentUpdatesContext
	{
		return SyncBxpRequestFactory.ReadComponentUpdateFileNamesCommand(context.BxpConnection, context.Anlage);
	}

	/// <summary>
	/// Compares the file names on the device with those the component updates need. Each missing
	/// file gets one upload step, and all unneeded files share one delete step. These steps go in
	/// front of the queue, so they run before the already queued update write. Example: device has
	/// {a, b} and updates need {b, c, c}: c is uploaded once, then a is deleted.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>> ManageUpdateFilesOnBxpAsync<TContext>(
		StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory,
		TContext context,
		SyncBxpResponse response)
		where TContext : ISyncBxpWriteComponentUpdatesContext
	{
		ReadComponentUpdateFileNamesResponse fileNamesResponse = response.AssertExpectedResultCase(r => r.ReadComponentUpdateFileNamesResponse);

		HashSet<string> existingFiles = new(fileNamesResponse.FileNames);
		HashSet<string> neededFiles = [];

		foreach (var firmwareupdateTuerkomponente in context.ComponentUpdates)
		{
			var firmwareupdate = firmwareupdateTuerkomponente.Firmwareupdate;
			neededFiles.Add(firmwareupdate.Dateiname);
			// Add returns true only for a name not yet on the device or already scheduled, so a
			// file shared by several updates is uploaded once.
			if (existingFiles.Add(firmwareupdate.Dateiname))
			{
				context.Progress.TotalSteps++;
				stepFactory.QueueInFront(await stepFactory.SendRequestThenProcess(
						ctx =>
						{
							// The message is set when the request is built, so it names the file
							// being sent.
							ctx.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.FirmwareUpdateWirdUebertragen) + " - " +
							                       firmwareupdate.Dateiname;
							return SyncBxpRequestFactory.UploadComponentUpdateFileCommand(
								ctx.BxpConnection,
								ctx.Anlage,
								firmwareupdate.Dateiname,
								firmwareupdate.Updatedaten);
						},
						ProcessUploadComponentUpdateFileResponse));
			}
		}

		existingFiles.ExceptWith(neededFiles);    // Now existingFiles contains only files that are unneeded
		// Uploaded names are also in neededFiles, so only files on the device that no update uses
		// remain for deletion.
		if (existingFiles.Count > 0)
		{
			context.Progress.TotalSteps++;
			stepFactory.QueueInFront(await stepFactory.SendRequestThenProcess(
					SyncBxpRequestFactory.DeleteComponentUpdateFilesCommand(context.BxpConnection, context.Anlage, existingFiles),
					ProcessDeleteComponentUpdateFileResponse));
		}

		// The next step comes from the queue as it stands after the additions above.
		return await stepFactory.NextFromQueueOrStop();
	}

	/// <summary>
	/// Each upload counts as one main step; device progress within the upload is scaled into that
	/// single step.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>> ProcessUploadComponentUpdateFileResponse<TContext>(
		StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory,
		TContext context,
		SyncBxpResponse response)
		where TContext : ISyncBxpWriteComponentUpdatesContext
	{
		var progressResponse = response.AssertExpectedResultCase(r => r.UploadComponentUpdateFileResponse);

		if (progressResponse.Finished)
		{
			context.Progress.ClearSubProgressAdvancingProgressBy(1);
			return await stepFactory.NextFromQueueOrStop();
		}

		context.Progress.SetSubProgress(progressResponse);
		await context.OnUpdateProgress(context.Progress.CopyWithSubProgressScaledIntoTotal(1));

		return await stepFactory.ProcessNext(ProcessUploadComponentUpdateFileResponse);
	}

	/// <summary>
	/// The delete of all unneeded files counts as the single step added for it.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>> ProcessDeleteComponentUpdateFileResponse<TContext>(
		StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory,
		TContext context,
		SyncBxpResponse response)
		where TContext : ISyncBxpWriteComponentUpdatesContext
	{
		response.AssertExpectedResultCase(r => r.DeleteComponentUpdateFileResponse);

		context.Progress.CurrentStep++;

		return await stepFactory.NextFromQueueOrStop();
	}

	private SyncBxpRequest SendWriteComponentUpdateTransactionsRequest<TContext>(TContext context)
		where TContext : ISyncBxpWriteComponentUpdatesContext
	{
		// Builds the write request from the context's current ComponentUpdates, which may be the
		// merged list in the update-write run.
		return SyncBxpRequestFactory.WriteComponentUpdateTransactionsCommand(
			ApiEnvironment.DbContext,
			context.BxpConnection,
			context.Anlage,
			ApiEnvironment.Loc,
			context.ComponentUpdates);
	}

	/// <summary>
	/// Same progress handling as the command-transaction write: scaled sub-progress while
	/// unfinished, then an advance by the device's Max.
	/// </summary>
	private async Task<Step<SyncBxpRequest, SyncBxpResponse, TContext>> ProcessWriteComponentUpdateTransactionsResponseAsync<TContext>(
		StepFactory<SyncBxpRequest, SyncBxpResponse, TContext> stepFactory,
		TContext context,
		SyncBxpResponse response)
		where TContext : ISyncBxpWriteComponentUpdatesContext
	{
		var progressResponse = response.AssertExpectedResultCase(r => r.WriteComponentUpdateTransactionsResponse);

		if (!progressResponse.Finished)
		{
			context.Progress.Message = ApiEnvironment.Loc.ValueForKey(L10n.TransaktionenWerdenUebertragen);
			context.Progress.SetSubProgress(progressResponse);
			await context.OnUpdateProgress(context.Progress.CopyWithSubProgressScaledIntoTotal(progressResponse.Max));
			return await stepFactory.ProcessNext(ProcessWriteComponentUpdateTransactionsResponseAsync);
		}

		context.Progress.ClearSubProgressAdvancingProgressBy(progressResponse.Max);
		await context.OnUpdateProgress(context.Progress);

		return await stepFactory.NextFromQueueOrStop();
	}

	/// <summary>
	/// Members the generic step methods need from any run context.
	/// </summary>
	public interface ISyncBxpContext
	{
		BxpConnection BxpConnection { get; }
		Anlage? Anlage { get; }
		ProgressStep Progress { get; }
		Func<ProgressStep, Task> OnUpdateProgress { get; }
	}

	/// <summary>
	/// Adds the settable update-step share of TotalSteps used by SetComponentUpdateEventsStepCount.
	/// </summary>
	public interface ISyncBxpFetchComponentUpdatesContext : ISyncBxpContext
	{
		int ComponentUpdateEventsStepCount { get; set; }
	}

	/// <summary>
	/// Adds the firmware-update list that the file-management and update-write steps read.
	/// </summary>
	public interface ISyncBxpWriteComponentUpdatesContext : ISyncBxpContext
	{
		IReadOnlyCollection<CommTuerkomponenteFirmwareupdate> ComponentUpdates { get; }
	}

	/// <summary>
	/// State of one fetch run: caller options, delegates, and the values that the batch loops carry
	/// from read to mark.
	/// </summary>
	private record FetchTransactionDataContext(
		BxpConnection BxpConnection,
		Anlage? Anlage,
		bool SkipProgTransaktionen,
		bool SkipUpdateTransaktionen,
		ProgressStep Progress,
		Func<ProgressStep, Task> OnUpdateProgress,
		Func<SyncBxpResponse.Types.DecryptCmdAndCompTransCommandResult, Task> StoreCmdAndCompDelegate,
		Func<SyncBxpResponse.Types.DecryptDoorEventsResult.Types.DecryptedData, Task> StoreDoorEventDelegate,
		Func<SyncBxpResponse.Types.DecryptDoorEventsResult.Types.DecryptedData, Task>
			NotifyReadDoorEventsCompletedDelegate,
		Func<SyncBxpResponse.Types.ReadNotPickedUpFrontendEventsResult, Task> StoreFrontendEventDelegate,
		Func<SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse, Task> StoreCmdUpdateDelegate)
		: ISyncBxpFetchComponentUpdatesContext
	{
		/// <summary>
		/// Set from each read response and sent back with the matching pickup mark.
		/// </summary>
		public ByteString PickupSessionId { get; set; } = ByteString.Empty;
		public bool MoreEventsToFetch { get; set; }
		public int ComponentUpdateEventsStepCount { get; set; }

		/// <summary>
		/// Collected events per LANBENEX, kept for the whole run and sent by
		/// NotifyReadDoorEventsCompletedAsync.
		/// </summary>
		private readonly Dictionary<uint, (
			List<TkAccessEvent.Types.AccessStandardEvent> StandardEvents,
			List<TkAccessEvent.Types.AccessFreeChoiceOfLockerEvent> FreeChoiceOfLockerEvents
		)> _doorEvents = [];

		/// <summary>
		/// Each decrypted batch is stored at once. It is also collected per LANBENEX so the completion
		/// notification can report everything read during this sync.
		/// </summary>
		public async Task StoreDoorEventsAsync(SyncBxpResponse.Types.DecryptDoorEventsResult.Types.DecryptedData events)
		{
			await this.StoreDoorEventDelegate(events);

			CollectDoorEventsForCompletionNotification(events.Lanbenex, events.Event);
		}

		private void CollectDoorEventsForCompletionNotification(uint lanbenex, TkAccessEvent events)
		{
			// One entry per LANBENEX collects events across all batches. Events for a component
			// spread over several reads then arrive in a single notification.
			if (!this._doorEvents.TryGetValue(lanbenex, out var componentEvents))
			{
				componentEvents = (new List<TkAccessEvent.Types.AccessStandardEvent>(), new List<TkAccessEvent.Types.AccessFreeChoiceOfLockerEvent>());
				this._doorEvents[lanbenex] = componentEvents;
			}

			componentEvents.StandardEvents.AddRange(events.AccessStandardEventList);
			componentEvents.FreeChoiceOfLockerEvents.AddRange(events.AccessFreeChoiceOfLockerEventList);
		}

		/// <summary>
		/// Sends one notification per LANBENEX holding every standard and locker-choice event
		/// collected during this run.
		/// </summary>
		public async Task NotifyReadDoorEventsCompletedAsync()
		{
			foreach (var kvp in this._doorEvents)
			{
				var data = new SyncBxpResponse.Types.DecryptDoorEventsResult.Types.DecryptedData
				{
					Event = new TkAccessEvent
					{
						AccessStandardEventList = { kvp.Value.StandardEvents },
						AccessFreeChoiceOfLockerEventList = { kvp.Value.FreeChoiceOfLockerEvents }
					},
					Lanbenex = kvp.Key
				};

				await this.NotifyReadDoorEventsCompletedDelegate(data);
			}
		}
	}

	/// <summary>
	/// Public because it appears in this worker's public interface types; ComponentUpdates stays
	/// read-only here, since only the update-write run merges.
	/// </summary>
	public record EncryptAndWriteTransaktionViaWhCommContext(
		BxpConnection BxpConnection,
		Anlage? Anlage,
		ProgressStep Progress,
		Func<ProgressStep, Task> OnUpdateProgress,
		IReadOnlyCollection<PgKomponente> Components,
		IReadOnlyCollection<CommTuerkomponenteFirmwareupdate> ComponentUpdates
	) : ISyncBxpWriteComponentUpdatesContext;

	/// <summary>
	/// Implements both update interfaces so one context serves the update read, the merge and the
	/// write steps.
	/// </summary>
	private record EncryptAndWriteUpdateTransaktionViaWhCommContext(
		BxpConnection BxpConnection,
		Anlage? Anlage,
		ProgressStep Progress,
		IReadOnlyCollection<CommTuerkomponenteFirmwareupdate> ComponentUpdates,
		Func<ProgressStep, Task> OnUpdateProgress,
		Func<SyncBxpResponse.Types.DecryptComponentUpdateTransactionsResponse, IReadOnlyCollection<CommTuerkomponenteFirmwareupdate>, Task<IReadOnlyCollection<CommTuerkomponenteFirmwareupdate>>> MergeNewAndOldUpdates
	) : ISyncBxpWriteComponentUpdatesContext, ISyncBxpFetchComponentUpdatesContext
	{
		/// <summary>
		/// Hides the positional property with a settable one, first set from the constructor
		/// argument. The merge can then replace the list that the interface members return.
		/// </summary>
		public new IReadOnlyCollection<CommTuerkomponenteFirmwareupdate> ComponentUpdates { get; set; } = ComponentUpdates;

		public int ComponentUpdateEventsStepCount { get; set; }
	}
}
