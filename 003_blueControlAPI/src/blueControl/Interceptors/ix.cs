namespace blueControl.Interceptors;

/// <summary>
/// Value lists of enums, as the seed data asks for them.
/// </summary>
internal static class ix
{
    public static global::blueControlAPI.Helper.GlobalEnums.Alarmtypen[] GetValuesAlarmtypen()
        => global::System.Enum.GetValues<global::blueControlAPI.Helper.GlobalEnums.Alarmtypen>();
}
