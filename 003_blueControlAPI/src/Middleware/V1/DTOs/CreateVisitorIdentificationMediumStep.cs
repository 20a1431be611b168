namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Progress steps for creating a visitor identification medium.
/// </summary>
public enum CreateVisitorIdentificationMediumStep
{
    /// <summary>
    /// Validating input parameters.
    /// </summary>
    ValidatingInput,

    /// <summary>
    /// Waiting for the user to present the blank identification medium.
    /// </summary>
    WaitingForIdentificationMedium,

    /// <summary>
    /// Creating and parametrizing the identification medium.
    /// </summary>
    IdentificationMediumIsBeingCreated,

    /// <summary>
    /// Identification medium has been successfully created.
    /// </summary>
    IdentificationMediumCreated,
}
