using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="ActuatorKonfiguration" />
/// </summary>
public enum ActuatorConfiguration
{
    /// <summary>
    /// Members have no explicit values, so their order sets the numbers; add new members only at
    /// the end.
    /// </summary>
    NormallyOpen,
    NormallyClosed
}
