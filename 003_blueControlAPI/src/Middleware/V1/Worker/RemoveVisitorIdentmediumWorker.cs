/*
 * Runs the visitor identification-medium removal flow against a medium presented at a reader. The
 * public method resolves the user and an optional fixed reader, then passes a callback to the
 * connection provider. That callback reads and validates the medium and recomputes its
 * Berechtigungen with two empty lists inside a database transaction. Only after the commit does it
 * write master data to the medium and finalize those Berechtigungen. An optional event sink is
 * notified at each stage. AenderungenWorker.SendTransactionStatusChangedAsync runs once the
 * connection work returns without throwing.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Middleware.V1.DTOs;
using blueControlAPI.Worker.Comm;
using blueControlAPI.Worker.Gast;
using Microsoft.EntityFrameworkCore.Storage;

namespace blueControlAPI.Middleware.V1.Worker;

internal sealed class RemoveVisitorIdentmediumWorker
    : WriteIdentmediumInSessionBaseWorker,
      IRemoveVisitorIdentmediumWorker
{
    public RemoveVisitorIdentmediumWorker(IApiEnvironment apiEnvironment)
        : base(apiEnvironment) { }

    public async Task<BulkResultDto<Schliessmedium>> RemoveVisitorIdentificationMediumAsync(
        long? aufbuchleserTuerkomponenteId,
        IBlueControlPrincipal principal,
        IRemoveVisitorIdentmediumWorker.IEventSink? eventSink = null
    )
    {
        // The sink is notified before the user is resolved, so it sees validation start even when
        // GetBenutzerOrThrowAsync throws.
        if (eventSink is not null)
        {
            await eventSink.ValidatingInputAsync();
        }

        var benutzer = await GetBenutzerOrThrowAsync(principal);

        // The reader is looked up only when an id is given; a null id passes a null reader to the
        // connection provider.
        Tuerkomponente? fixedReader = aufbuchleserTuerkomponenteId is null
            ? null
            : await TuerkomponentenManager.GetActiveAufbuchleserAsync(
                aufbuchleserTuerkomponenteId.Value
            );

        var result = await ConnectionProvider.UseIdentmediumConnectionAsync(
            fixedReader,
            benutzer,
            principal,
            async connectionInfo =>
                await RemoveVisitorIdentmediumAsync(connectionInfo, eventSink),
            10
        );

        // This is skipped when the connection work throws. It still runs after an early return
        // that carries erroneous entries.
        await AenderungenWorker.SendTransactionStatusChangedAsync();

        return result;
    }

    private async Task<BulkResultDto<Schliessmedium>> RemoveVisitorIdentmediumAsync(
        ICommTransparentIdentmediumConnectionProvider.IdentmediumConnectionInfo connectionInfo,
        IRemoveVisitorIdentmediumWorker.IEventSink? eventSink
    )
    {
        // The time is taken once, before waiting for the medium, and is later passed to
        // ToBulkResultDto.
        var now = TimeProvider.GetUtcNow().UtcDateTime;

        if (eventSink is not null)
        {
            await eventSink.WaitingForIdentificationMediumAsync();
        }
        // The read yields the medium id and an optional AId value; when that value is present, it
        // is stored on the medium before the snapshot below.
        var (id, identmediumAId) = await ReadIdentmediumAsync(connectionInfo);
        var identmedium = await ValidateIdentmediumForCheckInOrOutAsync(id);
        if (identmediumAId is not null)
        {
            await UpdateIdentmediumAIdAsync(identmedium, identmediumAId.Value, connectionInfo.Principal);
        }
        
        // This snapshot of AId is compared after the permission step to decide whether the medium
        // must be rewritten.
        var currentIdentmediumAId = identmedium.AId;
        bool writeIdentmedium = false;

        // BeginTransactionIfNeededAsync may return null, so commit and rollback are guarded; await
        // using disposes the transaction on every exit path.
        await using var transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync();

        DateTime beforeTransactionsCreatedDateTime;
        List<BerechtigungDTO> berechtigungen;
        BulkResultDto<Schliessmedium> result;
        try
        {
            if (eventSink is not null)
            {
                await eventSink.IdentificationMediumIsBeingRemovedAsync(identmedium);
            }
            var changed = await UpdateIdentmediumAsync(identmedium, connectionInfo.Principal);

            (beforeTransactionsCreatedDateTime, berechtigungen) =
                await BerechtigungenFestlegenAsync(
                    identmedium,
                    [],
                    [],
                    connectionInfo.Principal,
                    connectionInfo.AufbuchleserInfo?.FirstAktorId
                );

            result = PermissionManager
                .ToBulkResultDto(berechtigungen, ApiEnvironment.Loc, now)
                .AddContext(identmedium);

            // Returning here skips the commit, the medium write, the finalization and the removed
            // event; the transaction is disposed uncommitted.
            if (result.ErroneousEntries > 0)
            {
                return result;
            }

            // If only entity values changed and AId still equals the snapshot, AId is incremented.
            // If something in between already moved AId, no second increment happens, but the
            // medium is still rewritten.
            if (changed || currentIdentmediumAId != identmedium.AId)
            {
                if (identmedium.AId == currentIdentmediumAId)
                {
                    IncrementIdentmediumAId(identmedium);
                }

                writeIdentmedium = true;
            }

            if (transaction is not null)
            {
                await transaction.CommitAsync();
            }
        }
        catch (Exception e)
        {
            if (transaction is not null)
            {
                await transaction.RollbackAsync();
            }
            ExceptionHandler.HandleException(e);
            throw;
        }

        // This runs only after the commit, so a failure while writing the medium or finalizing is
        // reported and rethrown without undoing the committed database changes.
        try
        {
            if (writeIdentmedium)
            {
                await WriteMasterDataToIdentmedium(connectionInfo, identmedium);
            }
            
            // This runs even when nothing was written. It hands back the timestamp and list from
            // BerechtigungenFestlegenAsync, pairing the two calls.
            await BerechtigungenAbschliessenAsync(
                identmedium,
                beforeTransactionsCreatedDateTime,
                berechtigungen,
                connectionInfo.Principal,
                connectionInfo.AufbuchleserInfo?.FirstAktorId
            );
        }
        catch (Exception e)
        {
            ExceptionHandler.HandleException(e);
            throw;
        }

        // The sink is reached only when both stages succeed.
        if (eventSink is not null)
        {
            await eventSink.IdentificationMediumRemovedAsync(identmedium);
        }

        return result;
    }

    /// <summary>
    /// Returns whether the entity was altered. When it was, the entity is saved once, from inside
    /// the caller's transaction block.
    /// </summary>
    private async Task<bool> UpdateIdentmediumAsync(
        Schliessmedium identmedium,
        IBlueControlPrincipal principal
    )
    {
        var changed = SetDefaultGuestIdentmediumValues(identmedium);

        // The |= operator does not short-circuit, so SetNoGuestIdentmediumValues still runs after
        // SetDefaultGuestIdentmediumValues has reported a change.
        changed |= SetNoGuestIdentmediumValues(identmedium);

        if (changed)
        {
            await UpdateIdentmediumSkippingTransactionCreationAsync(identmedium, principal);
            return true;
        }

        return false;
    }
}
