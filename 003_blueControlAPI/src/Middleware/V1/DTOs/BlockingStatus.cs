/*
 * Values are grouped by tens: 0 to 9 cover blocking up to its error state, and 10 to 19 cover the
 * blocked state through unblocking to its error.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="GruppenschliessungSperrenStatus" />
/// </summary>
public enum BlockingStatus
{
    NotBlocked = 0,

    ShouldBeBlocked = 1,

    BlockingInProgress = 2,

    BlockingError = 9,

    Blocked = 10,

    ShouldBeUnblocked = 11,

    UnblockingInProgress = 12,

    UnblockingError = 19
}
