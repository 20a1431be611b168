namespace blueControl.Interceptors;

/// <summary>
/// Value lists of enums, as the seed data asks for them.
/// </summary>
internal static class EnumValues
{
    public static global::blueControlAPI.Helper.GlobalEnums.Alarmtypen[] GetValuesAlarmtypen()
        => global::System.Enum.GetValues<global::blueControlAPI.Helper.GlobalEnums.Alarmtypen>();
}
