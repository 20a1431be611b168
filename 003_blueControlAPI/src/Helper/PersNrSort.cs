/*
 * Orders person DTOs by personnel number and falls back to Id when the numbers tie, ascending or,
 * with DESC, descending.
 */
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Helper;

public class PersNrSort : Comparer<PersonDTO>
{
    private readonly SortType sort;

    public PersNrSort(SortType sort)
    {
        this.sort = sort;
    }

    public override int Compare(PersonDTO? x, PersonDTO? y)
    {
        // Swapping the operands inverts every comparison, the Id tie-break included, so descending
        // order needs no separate branch.
        if (sort == SortType.DESC)
        {
            (x, y) = (y, x);
        }

        var comparePersonalnummer = ComparePersonalnummer(x?.Personalnummer, y?.Personalnummer);
        if (comparePersonalnummer != 0)
        {
            return comparePersonalnummer;
        }
        return Comparer<long?>.Default.Compare(x?.Id, y?.Id);
    }

    private static int ComparePersonalnummer(string? s1, string? s2)
    {
        int i1, i2;
        // Blank values sort first, then non-numeric text compared case-insensitively, then
        // numbers; two numbers compare by their difference, so "9" comes before "10", which text
        // order would reverse.
        return string.IsNullOrWhiteSpace(s1) ? string.IsNullOrWhiteSpace(s2) ? 0 : -1
            : string.IsNullOrWhiteSpace(s2) ? 1
            : int.TryParse(s1, System.Globalization.CultureInfo.CurrentCulture, out i1) && int.TryParse(s2, System.Globalization.CultureInfo.CurrentCulture, out i2) ? i1 - i2
            : int.TryParse(s1, System.Globalization.CultureInfo.CurrentCulture, out i1) ? 1
            : int.TryParse(s2, System.Globalization.CultureInfo.CurrentCulture, out i2) ? -1
            : string.Compare(s1, s2, true, System.Globalization.CultureInfo.CurrentCulture);
    }
}
