namespace blueControlAPI.Helper;

/// <summary>
/// Marks a holiday that always falls on its fixed date (FestDatum), such as a special day; the
/// holiday calculation takes FestDatum for it without a rule.
/// </summary>
public interface IFesterFeiertag
{
}
