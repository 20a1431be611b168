namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Progress steps for removing a visitor identification medium.
/// </summary>
public enum RemoveVisitorIdentificationMediumStep
{
    /// <summary>
    /// Validating input parameters.
    /// </summary>
    ValidatingInput,

    /// <summary>
    /// Waiting for the user to present the identification medium.
    /// </summary>
    WaitingForIdentificationMedium,

    /// <summary>
    /// Removing all authorizations from the identification medium.
    /// </summary>
    IdentificationMediumIsBeingRemoved,

    /// <summary>
    /// Visitor identification medium has been fully removed.
    /// </summary>
    IdentificationMediumRemoved,
}
