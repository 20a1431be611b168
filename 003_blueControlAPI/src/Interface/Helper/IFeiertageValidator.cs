/*
 * Validates the Feiertag count, scoped either to a region id or to a Land id.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Interface.Helper;

public interface IFeiertageValidator
{
    void ValidateFeiertagCountForRegion(IFeiertag feiertag, long regionId);
    void ValidateFeiertagCountForLand(IFeiertag feiertag, long landId);
}
