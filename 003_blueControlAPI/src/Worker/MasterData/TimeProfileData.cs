/*
 * Pairs a time-profile reference with a read-only list of time profiles in one record.
 */
using System.Collections.Generic;
using blueControlAPI.WhComm.Common;
using static blueControlAPI.WhComm.Tap.MasterData.Types;

namespace blueControlAPI.Worker.MasterData
{
    /// <summary>
    /// Record equality compares both members with each member's default equality.
    /// </summary>
    public record TimeProfileData(
        Body.Types.TimeprofileReference SpecificReferences,
        IReadOnlyList<TimeProfile> SpecificProfiles);
}
