/*
 * Expands a holiday definition into concrete dates over a span of years. GetFeiertagList sets the
 * range of years from the definition's validity and the requested window. For each year, the
 * fixed-date handler and the rule-type handler may each add one date to the shared list. Rule
 * types cover an offset from Easter Sunday and the first given weekday after a shifted start date.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;

namespace blueControlAPI.Helper;

public static class FeiertagHelper
{
    public static List<DateOnly> GetFeiertagList(IFeiertag feiertagParameter, int currentYear, int maxNumberOfYears = 10, bool onlyFutureDates = false)
    {
        var list = new List<DateOnly>();

        var currentStartDate = new DateOnly(currentYear, 1, 1).ToDateTime(TimeOnly.MinValue);
        // The window covers currentYear and the following years up to the last instant of its
        // final year, so a maxNumberOfYears of 10 spans ten calendar years.
        var currentStopDate = new DateOnly(currentYear + maxNumberOfYears - 1, 12, 31).ToDateTime(TimeOnly.MaxValue);

        DateTime yearStartDate = feiertagParameter.GueltigVon;
        DateTime yearEndDate = feiertagParameter.GueltigBis ?? currentStopDate;

        // An unlimited definition always ends at the window end, even when GueltigBis is set.
        if (feiertagParameter.UnbegrenztGueltig == true)
        {
            yearEndDate = currentStopDate;
        }

        // Without onlyFutureDates the start stays at GueltigVon, however far back, and a
        // GueltigBis beyond the window is kept.
        if (true == onlyFutureDates)
        {
            if (yearStartDate < currentStartDate)
            {
                yearStartDate = currentStartDate;
            }
            if (yearEndDate > currentStopDate)
            {
                yearEndDate = currentStopDate;
            }
        }

        // Years are iterated whole; only fixed dates are checked against the exact validity
        // bounds, while rule-based dates are added for every year in range.
        for (var year = yearStartDate.Year; year <= yearEndDate.Year; year++)
        {
            HandleFesterFeiertag(feiertagParameter, year, list, yearStartDate, yearEndDate);
            HandleRegelungsTypeFeiertag(feiertagParameter, list, year);
        }

        return list;
    }

    private static void HandleRegelungsTypeFeiertag(IFeiertag feiertagParameter, ICollection<DateOnly> list, int year)
    {
        if (feiertagParameter is not IFeiertagRegelungsTyp feiertagRegelungsTyp)
        {
            return;
        }
        switch (feiertagRegelungsTyp.RegelungsTyp)
        {
            case GlobalEnums.FeiertagRegelungsTypen.OsternTage:
                // The offset is added to that year's Easter Sunday, and a negative value gives an
                // earlier day; a null offset adds nothing.
                if (feiertagRegelungsTyp.OsternTage is { } originalDaysFromEaster)
                {
                    list.Add(EasterSunday(year).AddDays(originalDaysFromEaster));
                }
                break;
            case GlobalEnums.FeiertagRegelungsTypen.AbDatum:
                {
                    // If any of the three settings is missing, this year gets no date.
                    if (feiertagRegelungsTyp.AbDatum is not { } originalDate)
                    {
                        return;
                    }
                    if (feiertagRegelungsTyp.AbDatumTage is not { } daysToAdd)
                    {
                        return;
                    }
                    if (feiertagRegelungsTyp.AbDatumWochentag is not { } dayOfWeek)
                    {
                        return;
                    }

                    var originalDate2 = DateOnly.FromDateTime(originalDate);
                    // The day offset is applied to the stored date before it is moved into the
                    // target year.
                    var fromDate = originalDate2.AddDays(daysToAdd).ChangeYear(year);
                    // Searches 1 to 7 days ahead, so the result lies strictly after fromDate even
                    // when fromDate already falls on the weekday; dayOfWeek uses DayOfWeek
                    // numbering with Sunday as 0, and a value outside 0 to 6 matches nothing, so
                    // fromDate itself is added.
                    for (int i = 1; i <= 7; i++)
                    {
                        originalDate2 = fromDate.AddDays(i);
                        if ((int)originalDate2.DayOfWeek == dayOfWeek)
                        {
                            fromDate = fromDate.AddDays(i);
                            break;
                        }
                    }

                    list.Add(fromDate);
                    break;
                }
        }
    }

    private static void HandleFesterFeiertag(IFeiertag feiertagParameter, int year, ICollection<DateOnly> list, DateTime gueltigVon, DateTime gueltigBis)
    {
        // Applies to IFesterFeiertag definitions and to rule-type definitions of type FestDatum.
        if (feiertagParameter is not IFesterFeiertag)
        {
            if (feiertagParameter is not IFeiertagRegelungsTyp feiertagRegelungsTyp || feiertagRegelungsTyp.RegelungsTyp != GlobalEnums.FeiertagRegelungsTypen.FestDatum)
            {
                return;
            }
        }
        if (feiertagParameter.FestDatum is not { } originalFestDatum)
        {
            return;
        }

        var festDatum = DateOnly.FromDateTime(originalFestDatum).ChangeYear(year);
        // The date is kept if any part of its day lies within the validity span, so a GueltigVon
        // at midday still includes that day.
        if (festDatum.ToDateTime(TimeOnly.MaxValue) < gueltigVon || festDatum.ToDateTime(TimeOnly.MinValue) > gueltigBis)
        {
            return;
        }
        list.Add(festDatum);
    }

    /// <summary>
    /// Computes the Gregorian Easter Sunday with integer arithmetic only.
    /// </summary>
    public static DateOnly EasterSunday(int year)
    {
        var calculationMonth = year % 19;

        var tenth = year / 100;
        var firstPart = (tenth - (tenth / 4) - (8 * tenth + 13) / 25 + 19 * calculationMonth + 15) % 30;
        var secondPart = firstPart - firstPart / 28 * (1 - firstPart / 28 * (29 / (firstPart + 1)) * ((21 - calculationMonth) / 11));
        var fourthPart = secondPart - (year + year / 4 + secondPart + 2 - tenth + tenth / 4) % 7 + 28;

        // fourthPart is a day of March, and values above 31 carry into April; for example, 35
        // becomes 4 April.
        var month = 3;
        if (fourthPart > 31)
        {
            month++;
            fourthPart -= 31;
        }

        return new DateOnly(year, month, fourthPart);
    }
}
