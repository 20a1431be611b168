using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Middleware.V1.DTOs;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Middleware.V1.Worker;

/// <summary>
/// Worker for creating visitor identification mediums with long-running operations and progress tracking.
/// </summary>
public interface ICreateVisitorIdentmediumWorker
{
    /// <summary>
    /// Creates a new visitor identification medium for the specified person with the given authorizations.
    /// </summary>
    /// <param name="personId">The ID of the person for whom to create the medium.</param>
    /// <param name="validFrom">The start date and time for validity.</param>
    /// <param name="validUntil">The end date and time for validity.</param>
    /// <param name="zeitprofilIds">List of time profile IDs to assign.</param>
    /// <param name="einzelschliessungen">List of individual actuator authorizations.</param>
    /// <param name="gruppenschliessungen">List of group closing authorizations.</param>
    /// <param name="aufbuchleserTuerkomponenteId">Optional ID of the book-up reader to use.</param>
    /// <param name="principal">The authenticated principal with permissions.</param>
    /// <param name="eventSink">Event sink for progress reporting.</param>
    /// <returns>A bulk result with an errors list (if any) and the id of the created identification medium object.</returns>
    Task<BulkResultDto<Schliessmedium>> CreateVisitorIdentificationMediumAsync(
        long personId,
        DateTime validFrom,
        DateTime validUntil,
        List<long> zeitprofilIds,
        List<EinzelschliessungDTO> einzelschliessungen,
        List<GruppenschliessungDTO> gruppenschliessungen,
        long? aufbuchleserTuerkomponenteId,
        IBlueControlPrincipal principal,
        IEventSink? eventSink);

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
        /// Waiting for the user to present the blank identification medium.
        /// </summary>
        Task WaitingForIdentificationMediumAsync();

        /// <summary>
        /// Creating and parametrizing the identification medium.
        /// </summary>
        Task IdentificationMediumIsBeingCreatedAsync(Schliessmedium identificationMedium);

        /// <summary>
        /// Identification medium has been successfully created.
        /// </summary>
        Task IdentificationMediumCreatedAsync(Schliessmedium identificationMedium);
    }
}
