/*
 * Byte-backed with implicit values 0 to 9. The names say when release switches automatically and
 * within which limits manual switching is allowed, for example AutoOnOff_NoManualIntervention is
 * 3.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="DFGModus" />
/// </summary>
public enum PermanentReleaseMode : byte
{
    Disabled,
    ManualOnOffWithinKeyAuthorization,
    ManualOnWithinKeyAuthorization_ManualOffUnrestricted,
    AutoOnOff_NoManualIntervention,
    AutoOnOff_ManualOnOffWithinDfgTimeProfile,
    AutoOnOff_ManualOnOffWithinKeyAuthorization,
    AutoOff_ManualOnOffWithinDfgTimeProfile,
    AutoOff_ManualOnOffWithinKeyAuthorization,
    AutoOffRelative_ManualOnOffWithinKeyAuthorization,
    PresenceDurationEnabled,
}
