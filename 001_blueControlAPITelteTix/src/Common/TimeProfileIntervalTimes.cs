namespace blueControlAPI.WhComm.Common {

  public sealed partial class TimeProfile {
    public static partial class Types {

      public sealed partial class IntervalItem {
        /// <summary>
        /// The start as time of day; StartTime counts the minutes since midnight (0 to 1439).
        /// </summary>
        public global::System.TimeOnly StartTimeOnly => global::System.TimeOnly.FromTimeSpan(global::System.TimeSpan.FromMinutes(StartTime));

        /// <summary>
        /// The end as time of day; EndTime counts the minutes since midnight (0 to 1439).
        /// </summary>
        public global::System.TimeOnly EndTimeOnly => global::System.TimeOnly.FromTimeSpan(global::System.TimeSpan.FromMinutes(EndTime));
      }
    }
  }
}
