
namespace blueControlAPI.Helper;

/// <summary>
/// A holiday that falls on its FestDatum every year.
/// </summary>
public interface IFesterFeiertag : IFeiertag
{
}
