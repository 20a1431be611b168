using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Middleware.V1.DTOs;

namespace blueControlAPI.Middleware.V1.Worker;

using blueControlAPI.Datamodell.DbModell;

/// <summary>
/// Worker for removing visitor identification mediums with long-running operations and progress tracking.
/// </summary>
public interface IRemoveVisitorIdentmediumWorker
{
    /// <summary>
    /// Removes a visitor identification medium, fully revoking its authorizations with stepwise progress reporting.
    /// </summary>
    /// <param name="aufbuchleserTuerkomponenteId">Optional ID of the book-up reader to use for revoking authorizations.</param>
    /// <param name="principal">The authenticated principal with permissions.</param>
    /// <param name="eventSink">Event sink for progress reporting.</param>
    /// <returns>A bulk result with an errors list (if any) and the id of the removed identification medium object.</returns>
    Task<BulkResultDto<Schliessmedium>> RemoveVisitorIdentificationMediumAsync(
        long? aufbuchleserTuerkomponenteId,
        IBlueControlPrincipal principal,
        IEventSink eventSink);

    /// <summary>
    /// Handles progress events that Worker can fire depending on its progress.
    /// </summary>
    public interface IEventSink
    {
        /// <summary>
        /// Validating input parameters.
        /// </summary>
        Task ValidatingInputAsync();

        /// <summary>
        /// Waiting for the user to present the identification medium.
        /// </summary>
        Task WaitingForIdentificationMediumAsync();

        /// <summary>
        /// Removing all authorizations from the identification medium.
        /// </summary>
        Task IdentificationMediumIsBeingRemovedAsync(Schliessmedium identificationMedium);

        /// <summary>
        /// Visitor identification medium has been fully removed.
        /// </summary>
        Task IdentificationMediumRemovedAsync(Schliessmedium identificationMedium);
    }
}
