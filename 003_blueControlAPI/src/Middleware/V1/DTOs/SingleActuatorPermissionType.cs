/*
 * Values are banded by hundreds: 80s and 90s for general authorizations and blocks, 100s for
 * offline, 200s for VN and 300s for online. In the offline and VN bands, 1 to 3 select group time
 * profiles, 11 to 13 select individual time profiles, 30 means EMA and 40 means deny.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="EinzelschliessungsTyp" />
/// </summary>
public enum SingleActuatorPermissionType : int
{
    NoPermission = 0,

    GrantGeneralAuthorization = 80,

    DenyGeneralAuthorization = 81,

    EmaGeneralAuthorization = 83,

    Blocked = 90,

    BlockedGeneralAuthorization = 91,

    GrantGroupTimeProfile1Offline = 101,

    GrantGroupTimeProfile2Offline = 102,

    GrantGroupTimeProfile3Offline = 103,

    GrantTimeProfile1Offline = 111,

    GrantTimeProfile2Offline = 112,

    GrantTimeProfile3Offline = 113,

    EmaOffline = 130,

    DenyOffline = 140,
    GrantGroupTimeProfile1Vn = 201,

    GrantGroupTimeProfile2Vn = 202,

    GrantGroupTimeProfile3Vn = 203,

    GrantTimeProfile1Vn = 211,

    GrantTimeProfile2Vn = 212,

    GrantTimeProfile3Vn = 213,

    EmaVn = 230,

    DenyVn = 240,
    
    /// <summary>
    /// Values 260 to 264 cover VN permissions at offline door components: 260 for the global time
    /// profile, 261 to 263 for each numbered time profile, and 264 with a version.
    /// </summary>
    GrantVnAtOfflineDoorComponentTimeProfileGlobal = 260,

    GrantVnAtOfflineDoorComponentTimeProfile1 = 261,

    GrantVnAtOfflineDoorComponentTimeProfile2 = 262,

    GrantVnAtOfflineDoorComponentTimeProfile3 = 263,
    GrantVnAtOfflineDoorComponentWithVersion = 264,

    GrantGroupTimeProfile1Online = 301,

    GrantGroupTimeProfile2Online = 302,

    GrantGroupTimeProfile3Online = 303,

    GrantGroupVariableTimeProfileOnline = 305,

    GrantVariableTimeProfileOnline = 310,

    EmaOnline = 330,

    /// <summary>
    /// DenyOnline has the value 72, which lies outside the 300 band that holds the other online
    /// values.
    /// </summary>
    DenyOnline = 72,

}
