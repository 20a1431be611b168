using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using LinqKit;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager;

public partial class FirmwareupdatesManager
{
    /// <summary>
    /// Compatibility rows of updates that can be applied to a device with the given hardware and
    /// installed firmware: the row names exactly this hardware (system id, type id, iteration), the
    /// update's firmware is newer than the installed one, and this BC version is at least the
    /// update's minimum BC version (an older BC refuses to install it). A null triplet leaves that
    /// part open.
    /// </summary>
    private static Expression<Func<FirmwareupdateKompatibilitaet, bool>> UpdatePredicateFor(VersionTriplet? hardwareVersion, VersionTriplet? firmwareVersion)
    {
        Version currentVersion = SoftwareVersions.ComparableVersion;
        var predicate = PredicateBuilder.New<FirmwareupdateKompatibilitaet>(VersionTriplet.BuildPredicate<FirmwareupdateKompatibilitaet>(
            fwk => fwk.Firmwareupdate!.MinBcVersionMajor,
            fwk => fwk.Firmwareupdate!.MinBcVersionMinor,
            fwk => fwk.Firmwareupdate!.MinBcVersionPatch,
            ExpressionType.LessThanOrEqual,
            new VersionTriplet(currentVersion.Major, currentVersion.Minor, Math.Max(currentVersion.Build, 0))));

        if (hardwareVersion is not null)
        {
            predicate.And(fwk => fwk.HwVersionSystemId == hardwareVersion.Major
                                 && fwk.HwVersionTypId == hardwareVersion.Minor
                                 && fwk.HwVersionIteration == hardwareVersion.Patch);
        }

        if (firmwareVersion is not null)
        {
            predicate.And(VersionTriplet.BuildPredicate<FirmwareupdateKompatibilitaet>(
                fwk => fwk.Firmwareupdate!.FwVersionMajor,
                fwk => fwk.Firmwareupdate!.FwVersionMinor,
                fwk => fwk.Firmwareupdate!.FwVersionPatch,
                ExpressionType.GreaterThan,
                firmwareVersion));
        }

        return predicate;
    }
}
