/*
 * Holds const route strings for a versioned middleware API. Each resource route joins the
 * "middleware/V1/" prefix with a literal plural segment; for example, Door becomes
 * "middleware/V1/doors". Unlike the main route class, there is no "api/" prefix.
 */
namespace blueControlAPI.Helper;


public static class MiddlewareV1Routes
{
    /// <summary>
    /// The trailing slash lets each segment be appended directly, and the capital V is part of the
    /// literal path.
    /// </summary>
    public const string MiddlewareV1Prefix = "middleware/V1/";

    public const string AdministrativeOffice = $"{MiddlewareV1Routes.MiddlewareV1Prefix}administrativeOffices";
    public const string Alarm = $"{MiddlewareV1Routes.MiddlewareV1Prefix}alarms";
    public const string AuthorizationGroup = $"{MiddlewareV1Routes.MiddlewareV1Prefix}authorizationGroups";
    public const string BookUpInterval = $"{MiddlewareV1Routes.MiddlewareV1Prefix}bookUpIntervals";
    public const string Company = $"{MiddlewareV1Routes.MiddlewareV1Prefix}companies";
    public const string Country = $"{MiddlewareV1Routes.MiddlewareV1Prefix}countries";
    public const string CostCenter = $"{MiddlewareV1Routes.MiddlewareV1Prefix}costCenters";
    public const string Department = $"{MiddlewareV1Routes.MiddlewareV1Prefix}departments";
    public const string Door = $"{MiddlewareV1Routes.MiddlewareV1Prefix}doors";
    public const string DoorComponent = $"{MiddlewareV1Routes.MiddlewareV1Prefix}doorComponents";
    public const string DoorGroup = $"{MiddlewareV1Routes.MiddlewareV1Prefix}doorGroups";
    public const string DoorType = $"{MiddlewareV1Routes.MiddlewareV1Prefix}doorTypes";
    /// <summary>
    /// Nested under the Door path as "middleware/V1/doors/valueCollections"; PersonReserveMenge
    /// follows the same pattern under persons.
    /// </summary>
    public const string DoorReserveMenge = $"{MiddlewareV1Routes.MiddlewareV1Prefix}doors/valueCollections";
    public const string Event = $"{MiddlewareV1Routes.MiddlewareV1Prefix}events";
    public const string Location = $"{MiddlewareV1Routes.MiddlewareV1Prefix}locations";
    public const string LockingGroup = $"{MiddlewareV1Routes.MiddlewareV1Prefix}lockingGroups";
    public const string Permission = $"{MiddlewareV1Routes.MiddlewareV1Prefix}permissions";
    public const string Person = $"{MiddlewareV1Routes.MiddlewareV1Prefix}persons";
    public const string PersonReserveMenge = $"{MiddlewareV1Routes.MiddlewareV1Prefix}persons/valueCollections";
    public const string Region = $"{MiddlewareV1Routes.MiddlewareV1Prefix}regions";
    public const string TimeProfile = $"{MiddlewareV1Routes.MiddlewareV1Prefix}timeProfiles";
    /// <summary>
    /// This segment is all lowercase, "identificationmedia", unlike the camel-case segments around
    /// it.
    /// </summary>
    public const string IdentificationMedium = $"{MiddlewareV1Routes.MiddlewareV1Prefix}identificationmedia";
    /// <summary>
    /// Unlike the other constants, it starts with a slash and has no prefix, so it can be appended
    /// to an existing path without adding a separator.
    /// </summary>
    public const string ReserveMengeValuesPostfix = "/values";
}
