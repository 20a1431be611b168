/*
 * Converts time-profile DTOs (day flags plus four start/end windows per day list) into the
 * protobuf TimeProfile message, and renders the same DTOs as a localized one-line text summary.
 * ValidateAndConvertZeitprofil handles a null input and otherwise passes the lists to
 * ConvertZeitprofilTageslisteToStruct, which always emits six DayTimeItems. That conversion and
 * Summarize both build their day and window lists through FillDayList and FillIntervalls.
 * Summarize drops placeholder windows and writes each remaining day list through PrintSummaryLine,
 * which uses Day for the localized day labels.
 */
using blueControlAPI.Helper;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Localization;
using Google.Protobuf.Collections;
using System.Text;
using TelteTix = blueControlAPI.WhComm;
namespace blueControlAPI.Helper.Converter
{
    public static class TimeProfilConverter
    {
        /// <summary>
        /// Exactly six day lists are written. Input entries beyond the sixth are ignored, and
        /// shorter input is padded with blank entries.
        /// </summary>
        private const int num_DayTimeLists = 6;
        /// <summary>
        /// Holiday and special-day flags are raw enum values 128 and 256, cast into the enum.
        /// FillDayList, the ordering function in PrintSummaryLine and Day all match on these same
        /// two constants.
        /// </summary>
        private const TelteTix.Common.TimeProfile.Types.DayList DayListFeiertag = (TelteTix.Common.TimeProfile.Types.DayList)128;
        private const TelteTix.Common.TimeProfile.Types.DayList DayListSondertag = (TelteTix.Common.TimeProfile.Types.DayList)256;

        public static TelteTix.Common.TimeProfile ValidateAndConvertZeitprofil(ZeitprofilHeaderDTO zeitprofil)
        {
            // A null DTO or a null day-list collection yields an Invalid profile instead of
            // throwing.
            if (zeitprofil?.ZPTageslisten == null)
            {
                return CreateEmptyZeitprofil();
            }
            return ConvertZeitprofilTageslisteToStruct(zeitprofil.ZPTageslisten);

        }

        public static TelteTix.Common.TimeProfile CreateEmptyZeitprofil()
        {
            return new TelteTix.Common.TimeProfile
            {
                Valid = TelteTix.Common.TimeProfile.Types.IntervalValiditiy.Invalid
            };
        }

        public static TelteTix.Common.TimeProfile ConvertZeitprofilTageslisteToStruct(IReadOnlyList<ZeitprofilTageslisteDTO> tageslisten)
        {
            // The list must be non-null here. An empty list yields the same Invalid profile as a
            // null one.
            if (tageslisten.Count == 0)
            {
                return CreateEmptyZeitprofil();
            }
            else
            {
                // Any non-empty input is marked Valid, whatever the individual windows
                // contain.
                var result = new TelteTix.Common.TimeProfile { Valid = TelteTix.Common.TimeProfile.Types.IntervalValiditiy.Valid };
                TelteTix.Helper.EnsureCapacity(result.DayTimes, num_DayTimeLists);
                for (int i = 0; i < num_DayTimeLists; i++)
                {
                    // With two input lists, indices 2 to 5 use a blank DTO: no day flags are set,
                    // so the day list is empty, and all four windows become the 4095/4095
                    // placeholder.
                    var tl = tageslisten.Count > i ? tageslisten[i] : new ZeitprofilTageslisteDTO();
                    var prototype = new TelteTix.Common.TimeProfile.Types.DayTimeItem();
                    FillDayList(prototype.DayList, tl);
                    FillIntervalls(prototype.Intervalls, tl);
                    result.DayTimes.Add(prototype);
                }
                return result;
            }
        }

        public static string Summarize(IStringLocalizer<L10n> loc, IEnumerable<ZeitprofilTageslisteDTO> tageslisten)
        {
            var summary = tageslisten.Select(ztl =>
                                     {
                                         // The collection expression starts a new list, so each
                                         // day list gets exactly four windows before filtering.
                                         var intervalle = FillIntervalls([], ztl);
                                         // CreateIntervalItem yields either start < end or the
                                         // 4095/4095 placeholder, so equal start and end marks
                                         // exactly the placeholder windows removed here.
                                         intervalle.RemoveAll(i => i.StartTime == i.EndTime);
                                         return new { ztl.TageslistenNummer, DayList = FillDayList([], ztl), Intervalle = intervalle };
                                     })
                                     .Where(ztl => ztl.DayList.Count > 0 && ztl.Intervalle.Count > 0)
                                     .OrderBy(ztl => ztl.TageslistenNummer);

            using var iter = summary.GetEnumerator();

            // When no day list survives the filter, the localized Nie text is the whole result.
            if (!iter.MoveNext()) return loc.ValueForKey(L10n.Nie);

            var sb = new StringBuilder();
            var first = iter.Current;
            PrintSummaryLine(loc, sb, first.DayList, first.Intervalle);
            while (iter.MoveNext())
            {
                // Day lists are joined with "; ", for example "Mo-Fr 08:00-12:00,13:00-17:00; Sa
                // 09:00-12:00" with those labels.
                sb.Append("; ");
                var next = iter.Current;
                PrintSummaryLine(loc, sb, next.DayList, next.Intervalle);
            }

            return sb.ToString();
        }
        private static RepeatedField<TelteTix.Common.TimeProfile.Types.DayList> FillDayList(RepeatedField<TelteTix.Common.TimeProfile.Types.DayList> dayList, ZeitprofilTageslisteDTO tagesliste)
        {
            // A flag counts only when it is true, so null means not selected. Values are appended
            // in fixed Montag-to-Sondertag order onto whatever the list already holds, and the
            // same list is returned for chaining.
            if (tagesliste.Montag == true) dayList.Add(TelteTix.Common.TimeProfile.Types.DayList.Montag);
            if (tagesliste.Dienstag == true) dayList.Add(TelteTix.Common.TimeProfile.Types.DayList.Dienstag);
            if (tagesliste.Mittwoch == true) dayList.Add(TelteTix.Common.TimeProfile.Types.DayList.Mittwoch);
            if (tagesliste.Donnerstag == true) dayList.Add(TelteTix.Common.TimeProfile.Types.DayList.Donnerstag);
            if (tagesliste.Freitag == true) dayList.Add(TelteTix.Common.TimeProfile.Types.DayList.Freitag);
            if (tagesliste.Samstag == true) dayList.Add(TelteTix.Common.TimeProfile.Types.DayList.Samstag);
            if (tagesliste.Sonntag == true) dayList.Add(TelteTix.Common.TimeProfile.Types.DayList.Sonntag);
            if (tagesliste.Feiertag == true) dayList.Add(DayListFeiertag);
            if (tagesliste.Sondertag == true) dayList.Add(DayListSondertag);
            return dayList;
        }

        private static RepeatedField<TelteTix.Common.TimeProfile.Types.IntervalItem> FillIntervalls(RepeatedField<TelteTix.Common.TimeProfile.Types.IntervalItem> intervalls, ZeitprofilTageslisteDTO tagesliste)
        {
            // Always appends exactly four windows, slots 0 to 3, to the given list, one per
            // start/end pair.
            TelteTix.Helper.EnsureCapacity(intervalls, 4);
            intervalls.Add(CreateIntervalItem(tagesliste.StartZeitintervall0, tagesliste.EndeZeitintervall0));
            intervalls.Add(CreateIntervalItem(tagesliste.StartZeitintervall1, tagesliste.EndeZeitintervall1));
            intervalls.Add(CreateIntervalItem(tagesliste.StartZeitintervall2, tagesliste.EndeZeitintervall2));
            intervalls.Add(CreateIntervalItem(tagesliste.StartZeitintervall3, tagesliste.EndeZeitintervall3));
            return intervalls;
        }
        private static TelteTix.Common.TimeProfile.Types.IntervalItem CreateIntervalItem(int? startZeitintervall, int? endeZeitintervall)
        {
            // A window is kept only when both ends are set and start < end. For example, (480,
            // 720) is kept, while (720, 480), (480, 480) or (480, null) become the 4095/4095
            // placeholder.
            return (startZeitintervall, endeZeitintervall) switch
            {
                (int start, int end) when start < end => new TelteTix.Common.TimeProfile.Types.IntervalItem { StartTime = start, EndTime = end },
                _ => new TelteTix.Common.TimeProfile.Types.IntervalItem { StartTime = 4095, EndTime = 4095 },
            };
        }


        /// <summary>
        /// Errechnet die Summary-Report Sektion für den Zeitprofilreport
        /// </summary>
        /// <param name="loc"></param>
        /// <param name="sb"></param>
        /// <param name="dayList"></param>
        /// <param name="intervalle"></param>
        internal static void PrintSummaryLine(IStringLocalizer<L10n> loc, StringBuilder sb, IEnumerable<TelteTix.Common.TimeProfile.Types.DayList> dayList, IEnumerable<TelteTix.Common.TimeProfile.Types.IntervalItem> intervalle)
        {
            // The weekdays map to 1 to 7, while holiday and special day keep 128 and 256. Sonntag
            // (7) and Feiertag (128) therefore never get neighbouring numbers. Any other value
            // passes through as its raw number.
            var f = new Func<TelteTix.Common.TimeProfile.Types.DayList, int>(tl => tl switch {
                TelteTix.Common.TimeProfile.Types.DayList.Montag => 1,
                TelteTix.Common.TimeProfile.Types.DayList.Dienstag => 2,
                TelteTix.Common.TimeProfile.Types.DayList.Mittwoch => 3,
                TelteTix.Common.TimeProfile.Types.DayList.Donnerstag => 4,
                TelteTix.Common.TimeProfile.Types.DayList.Freitag => 5,
                TelteTix.Common.TimeProfile.Types.DayList.Samstag => 6,
                TelteTix.Common.TimeProfile.Types.DayList.Sonntag => 7,
                DayListFeiertag => 128,
                DayListSondertag => 256,
                _ => (int)tl
            });

            // Day groups come back as first/last pairs and are written comma-separated.
            dayList.Islands(f).ForEachWithSeparator((loc, sb), (t, il) =>
            {
                // When the first and last are equal, one label is printed. Otherwise "first-last"
                // is printed, such as "Mo-Fr".
                if (il.Item1 == il.Item2)
                {
                    t.sb.Append(t.loc.Day(il.Item1));
                }
                else
                {
                    t.sb.Append($"{t.loc.Day(il.Item1)}-{t.loc.Day(il.Item2)}");
                }
            },
            t => t.sb.Append(','));

            // A single space separates the day part from the time windows.
            sb.Append(' ');

            // Each window prints as HH:mm-HH:mm, separated by commas.
            intervalle.ForEachWithSeparator(
                sb,
                (b, i) => b.Append($"{i.StartTimeOnly:HH:mm}-{i.EndTimeOnly:HH:mm}"),
                c => c.Append(',')
                );
        }

        /// <summary>
        /// Only the seven weekdays and the two raw flags have labels. Any other value, including
        /// one that the ordering function in PrintSummaryLine passed through unchanged, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static string Day(this IStringLocalizer<L10n> loc, TelteTix.Common.TimeProfile.Types.DayList day) => day switch
        {
            TelteTix.Common.TimeProfile.Types.DayList.Montag => loc.ValueForKey(L10n.Mo),
            TelteTix.Common.TimeProfile.Types.DayList.Dienstag => loc.ValueForKey(L10n.Di),
            TelteTix.Common.TimeProfile.Types.DayList.Mittwoch => loc.ValueForKey(L10n.Mi),
            TelteTix.Common.TimeProfile.Types.DayList.Donnerstag => loc.ValueForKey(L10n.Do),
            TelteTix.Common.TimeProfile.Types.DayList.Freitag => loc.ValueForKey(L10n.Fr),
            TelteTix.Common.TimeProfile.Types.DayList.Samstag => loc.ValueForKey(L10n.Sa),
            TelteTix.Common.TimeProfile.Types.DayList.Sonntag => loc.ValueForKey(L10n.So),
            DayListFeiertag => loc.ValueForKey(L10n.Feiertage),
            DayListSondertag => loc.ValueForKey(L10n.Sondertage),
            _ => throw new ArgumentOutOfRangeException(nameof(day), day, null)
        };
    }
}
