using blueControlAPI.Helper;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.Datamodell.Interface;

/// <summary>
/// Interface used if the component associated has an optional hardware version, i.e. which might not have one, e.g. because of being configured remotely.
/// </summary>
public interface IOptionalHardwareversion
{
    /// <summary>
    /// ID of the hardware (i.e. the base, not the size) used for the component.
    /// </summary>
    public int? HardwareversionSystemId { get; set; }

    /// <summary>
    /// ID of the size of the component.
    /// </summary>
    public int? HardwareversionTypId { get; set; }

    /// <summary>
    /// Iteration of the component.
    /// </summary>
    public int? HardwareversionIteration { get; set; }

    /// <summary>
    /// Gets the <see cref="HardwareversionSystemId"/>, <see cref="HardwareversionTypId"/> and <see cref="HardwareversionIteration"/>.
    /// </summary>
    /// <remarks>Returns <see langword="null"/> if <see cref="HasHardwareversion"/> is <c>false</c>.</remarks>
    /// <seealso cref="GetHardwareversionString"/>
    public VersionTriplet? GetHardwareversionTriplet()
    {
        // Like the firmware check, this rejects missing parts and the all-zero version 0.0.0, so
        // null means either incomplete or empty.
        if (!HasHardwareversion)
            return null;
        // All three parts are known to be non-null at this point, because HasHardwareversion
        // returned true.
        return new VersionTriplet(HardwareversionSystemId.Value, HardwareversionTypId.Value, HardwareversionIteration.Value);
    }

    /// <summary>
    /// Gets the hardware version as a 3-digit string formatted <c><see cref="HardwareversionSystemId"/>.<see cref="HardwareversionTypId"/>.<see cref="HardwareversionIteration"/></c>
    /// </summary>
    public string? GetHardwareversionString()
        => GetHardwareversionTriplet()?.ToString();

    /// <summary>
    /// Checks whether this has <see cref="HardwareversionSystemId"/>, <see cref="HardwareversionTypId"/>, <see cref="HardwareversionIteration"/>.
    /// </summary>
    [MemberNotNullWhen(true, nameof(HardwareversionSystemId), nameof(HardwareversionTypId), nameof(HardwareversionIteration))]
    public bool HasHardwareversion => this is not null
        && HardwareversionSystemId is not null && HardwareversionTypId is not null && HardwareversionIteration is not null
        && (HardwareversionSystemId != 0 || HardwareversionTypId != 0 || HardwareversionIteration != 0);
}
