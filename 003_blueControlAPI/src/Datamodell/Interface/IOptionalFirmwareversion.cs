using blueControlAPI.Helper;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.Interface;

/// <summary>
/// Interface used if the component associated has an optional firmware version, i.e. which might not have one, e.g. because of being configured remotely.
/// </summary>
public interface IOptionalFirmwareversion
{
    /// <summary>
    /// Major version of the firmware.
    /// </summary>
    public int? FirmwareversionMajor { get; set; }

    /// <summary>
    /// Minor version of the firmware.
    /// </summary>
    public int? FirmwareversionMinor { get; set; }

    /// <summary>
    /// Sub-minor (i.e. patch) version of the firmware.
    /// </summary>
    public int? FirmwareversionPatch { get; set; }

    /// <summary>
    /// Checks whether this has <see cref="FirmwareversionMajor"/>, <see cref="FirmwareversionMinor"/> and <see cref="FirmwareversionPatch"/>.
    /// </summary>
    [MemberNotNullWhen(true, nameof(FirmwareversionMajor), nameof(FirmwareversionMinor), nameof(FirmwareversionPatch))]
    public bool HasFirmwareversion => this is not null
        && FirmwareversionMajor is not null && FirmwareversionMinor is not null && FirmwareversionPatch is not null
        && (FirmwareversionMajor != 0 || FirmwareversionMinor != 0 || FirmwareversionPatch != 0);

    /// <summary>
    /// Gets the <see cref="FirmwareversionMajor"/>, <see cref="FirmwareversionMinor"/> and <see cref="FirmwareversionPatch"/> as a single <see cref="VersionTriplet"/>.
    /// </summary>
    /// <remarks>Returns <see langword="null"/> if <see cref="HasFirmwareversion"/> is <c>false</c>.</remarks>
    public VersionTriplet? GetFirmwareversionTriplet()
    {
        // HasFirmwareversion also rejects 0.0.0, so a version stored as all zeros counts as absent
        // and yields null rather than a triplet.
        if (!HasFirmwareversion)
            return null;
        // The Value accesses cannot throw here, because MemberNotNullWhen on HasFirmwareversion
        // guarantees all three parts are set once it returned true.
        return new VersionTriplet(FirmwareversionMajor.Value, FirmwareversionMinor.Value, FirmwareversionPatch.Value);
    }

    /// <summary>
    /// Returns an expression for checking whether a given entity of this kind has a firmware version that's newer or as early as the given one.
    /// </summary>
    public static Expression<Func<IOptionalFirmwareversion, VersionTriplet, bool>> AtLeastVersionExpression
        => VersionTriplet.BuildComparison<IOptionalFirmwareversion, VersionTriplet>(l => l.FirmwareversionMajor!.Value, l => l.FirmwareversionMinor!.Value, l => l.FirmwareversionPatch!.Value, ExpressionType.GreaterThanOrEqual, v => v.Major, v => v.Minor, v => v.Patch);

    /// <summary>
    /// Returns an expression for checking whether a given entity of this kind has a firmware version that's older than the given one.
    /// </summary>
    public static Expression<Func<IOptionalFirmwareversion, VersionTriplet, bool>> VersionLowerThanExpression
        => VersionTriplet.BuildComparison<IOptionalFirmwareversion, VersionTriplet>(l => l.FirmwareversionMajor!.Value, l => l.FirmwareversionMinor!.Value, l => l.FirmwareversionPatch!.Value, ExpressionType.LessThan, v => v.Major, v => v.Minor, v => v.Patch);

    /// <summary>
    /// Expression of <see cref="HasFirmwareversion"/>.
    /// </summary>
    public static Expression<Func<IOptionalFirmwareversion, bool>> HasFirmwareversionExpression
        => obj => obj.FirmwareversionMajor != null && obj.FirmwareversionMinor != null && obj.FirmwareversionPatch != null
        && (obj.FirmwareversionMajor != 0 || obj.FirmwareversionMinor != 0 || obj.FirmwareversionPatch != 0);

    /// <summary>
    /// Expression of <c>!</c><see cref="HasFirmwareversion"/>.
    /// </summary>
    public static Expression<Func<IOptionalFirmwareversion, bool>> HasIncompleteOrEmptyFirmwareversionExpression
        => obj => obj.FirmwareversionMajor == null || obj.FirmwareversionMinor == null || obj.FirmwareversionPatch == null
        || obj.FirmwareversionMajor == 0 && obj.FirmwareversionMinor == 0 && obj.FirmwareversionPatch == 0;
}
