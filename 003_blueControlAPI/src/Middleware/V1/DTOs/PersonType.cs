using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Classification of <see cref="Person" />s (guests, employees etc.)
/// </summary>
public enum PersonType
{
    /// <summary>
    /// Default type => no custom information is available
    /// </summary>
    Default,

    /// <summary>
    /// Visitor or temporary employee
    /// </summary>
    Guest,

    /// <summary>
    /// The company's employee
    /// </summary>
    Employee,

    /// <summary>
    /// External people, e.g. service providers, cleaning staff etc.
    /// </summary>
    ExternalOrServiceProvider
}
