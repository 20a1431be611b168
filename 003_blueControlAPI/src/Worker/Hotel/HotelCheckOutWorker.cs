/*
 * Checks out a hotel guest card. The user and an optional active booking reader are resolved
 * first, then a card connection is opened and the checkout runs against it. The card is read and
 * validated, its guest values are reset and its permissions are set to empty group and single
 * lockings inside a database transaction. Only after the commit is the card rewritten and the
 * permissions finalized. Progress is reported through the same mutable step object throughout, and
 * a transaction-status change is sent once the connection work returns.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.Worker.Comm;
using blueControlAPI.Worker.Gast;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace blueControlAPI.Worker.Hotel;

// ============================================================
// HotelCheckOutWorker - Checking out hotel guest cards
// ============================================================

internal sealed class HotelCheckOutWorker(
    IApiEnvironment apiEnvironment)
    : WriteIdentmediumInSessionBaseWorker(apiEnvironment), IHotelCheckOutWorker
{
    public async Task CheckOutAsync(
        long? aufbuchleserTuerkomponenteId,
        IBlueControlPrincipal principal,
        Func<ProgressStep, Task> onProgressStep)
    {
        // This one step instance is passed into the connection callback, which advances and
        // finishes it.
        var progressStep =
            new ProgressStep(3, 0,
                ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps.EingabenUeberpruefen));
        await SendProgressAsync(progressStep, onProgressStep);

        var benutzer = await GetBenutzerOrThrowAsync(principal);

        // With no reader id, null is handed to the connection provider instead of a reader.
        var aufbuchleser =
            aufbuchleserTuerkomponenteId.HasValue
                ? await TuerkomponentenManager.GetActiveAufbuchleserAsync(aufbuchleserTuerkomponenteId.Value)
                : null;

        await ConnectionProvider.UseIdentmediumConnectionAsync(
            aufbuchleser, benutzer, principal,
            connectionInfo => CheckOutIdentmediumAsync(connectionInfo, progressStep, onProgressStep), 10);

        await AenderungenWorker.SendTransactionStatusChangedAsync();
    }

    /// <summary>
    /// Returns true whenever it completes; every failure leaves as an exception instead.
    /// </summary>
    private async Task<bool> CheckOutIdentmediumAsync(
        ICommTransparentIdentmediumConnectionProvider.IdentmediumConnectionInfo connectionInfo,
        ProgressStep progressStep,
        Func<ProgressStep, Task> onProgressStep)
    {
        progressStep.ClearSubProgressAdvancingProgressBy(1,
            ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps.AufZimmerkarteWarten));
        await SendProgressAsync(progressStep, onProgressStep);

        // An AId read from the card is stored on the record before the baseline below is taken.
        var (uiD, identmediumAId) = await ReadIdentmediumAsync(connectionInfo);
        var identmedium = await ValidateIdentmediumForCheckInOrOutAsync(uiD);
        if (identmediumAId.HasValue)
        {
            await UpdateIdentmediumAIdAsync(identmedium, identmediumAId.Value, connectionInfo.Principal);
        }
        // Taken after the card's own AId was applied, so the later comparison only sees changes
        // made during checkout.
        var currentIdentmediumAId = identmedium.AId; // Remember for later check

        try
        {
            var writeIdentmedium = false;

            // The returned transaction can still be null, which is why commit and rollback are
            // guarded.
            await using (var transaction = await ApiEnvironment.DbContext.BeginTransactionIfNeededAsync(needed: true))
            {
                DateTime beforeTransactionsCreatedDateTime;
                List<BerechtigungDTO> berechtigungen;
                try
                {
                    progressStep.ClearSubProgressAdvancingProgressBy(1,
                        ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps.ZimmerkarteCheckOut));
                    await SendProgressAsync(progressStep, onProgressStep);
                    var changed = await UpdateIdentmediumAsync(identmedium, connectionInfo.Principal);
                    (beforeTransactionsCreatedDateTime, berechtigungen) =
                        await BerechtigungenFestlegenAsync(
                            identmedium, new List<GruppenschliessungDTO>(), new List<EinzelschliessungDTO>(),
                            connectionInfo.Principal, connectionInfo.AufbuchleserInfo?.FirstAktorId);

                    // The first permission carrying a processing error is rethrown with its
                    // original stack trace, which reaches the catch below and rolls back.
                    var berechtigungDTOWithError =
                        berechtigungen.FirstOrDefault(it => it.FehlerVerarbeitung != null);
                    if (berechtigungDTOWithError != null)
                    {
                        ExceptionDispatchInfo.Throw(berechtigungDTOWithError.FehlerVerarbeitung!);
                    }

                    // Example: baseline AId 5 and changed data with AId still 5 gives an increment
                    // to 6 and a write. If AId is already 6, the card is written without a second
                    // increment.
                    if (changed || currentIdentmediumAId != identmedium.AId)
                    {
                        if (identmedium.AId == currentIdentmediumAId)
                        {
                            IncrementIdentmediumAId(identmedium);
                        }
                        writeIdentmedium = true;
                    }
                    if (transaction != null)
                    {
                        await transaction.CommitAsync();
                    }
                }
                catch (Exception ex)
                {
                    if (transaction != null)
                    {
                        await transaction.RollbackAsync();
                    }
                    ExceptionHandler.HandleException(ex);
                    throw;
                }

                // Writing the card and finalizing run after the commit, so a failure here leaves
                // the committed database changes in place.
                try
                {
                    if (writeIdentmedium)
                    {
                        await WriteMasterDataToIdentmedium(connectionInfo, identmedium);
                    }
                    // The timestamp taken before the permission transactions were created is
                    // passed on to the finalizing step.
                    await BerechtigungenAbschliessenAsync(
                        identmedium, beforeTransactionsCreatedDateTime, berechtigungen, connectionInfo.Principal,
                            connectionInfo.AufbuchleserInfo?.FirstAktorId);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.HandleException(ex);
                    throw;
                }
            }
        }
        finally
        {
            // The finish message is sent from finally, so the client gets it even when checkout
            // fails.
            progressStep.SetFinishedWithMessage(
                ApiEnvironment.Loc.ValueForKey(L10n.ProgressSteps.HotelCheckOutAbgeschlossen));
            await SendProgressAsync(progressStep, onProgressStep);
        }

        return true;
    }

    private async Task<bool> UpdateIdentmediumAsync(Schliessmedium identmedium, IBlueControlPrincipal principal)
    {
        // Both setters run before the check, so guest defaults and no-guest values are both
        // applied.
        var changedGuest = SetDefaultGuestIdentmediumValues(identmedium);
        var changedNoGuest = SetNoGuestIdentmediumValues(identmedium);

        if (changedGuest || changedNoGuest)
        {
            // The record is saved only when a value actually changed.
            await UpdateIdentmediumSkippingTransactionCreationAsync(identmedium, principal);
            return true;
        }

        return false;
    }
}
