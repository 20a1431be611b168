/*
 * Checks that a region's holiday entries stay within a limit of 30. The count covers general
 * holidays of the region's country, the region's own holidays, and special days set for that
 * region or for all regions. The country-level check runs the region check on each region of that
 * country and stops at the first one that exceeds the limit.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;

namespace blueControlAPI.Helper;

public class FeiertageValidator : IFeiertageValidator
{
    private readonly IFeiertageAllgemeinManager feiertageAllgemeinManager;
    private readonly IFeiertageRegionalManager feiertageRegionalManager;
    private readonly ISondertageManager sondertageManager;
    private readonly IRegionenManager regionenManager;
    private const int maxFeiertagePerYear = 30;
    public FeiertageValidator(
        IFeiertageAllgemeinManager feiertageAllgemeinManager,
        IFeiertageRegionalManager feiertageRegionalManager,
        ISondertageManager sondertageManager,
        IRegionenManager regionenManager)
    {
        this.feiertageAllgemeinManager = feiertageAllgemeinManager;
        this.feiertageRegionalManager = feiertageRegionalManager;
        this.sondertageManager = sondertageManager;
        this.regionenManager = regionenManager;
    }
    public void ValidateFeiertagCountForRegion(IFeiertag feiertag, long regionId)
    {
        Region region = regionenManager.GetById(regionId);
        // A missing region raises ArgumentNullException named after regionId.
        ArgumentNullException.ThrowIfNull(region, nameof(regionId));

        int allgemeineFeiertageCount = feiertageAllgemeinManager.EntityQueryBase.Count(f => f.LandId == region.LandId);
        int regionaleFeiertageCount = feiertageRegionalManager.EntityQueryBase.Count(f => f.RegionId == regionId);
        int sondertageCount = sondertageManager.EntityQueryBase.Count(f => f.RegionId == regionId || f.AlleRegionen == true);

        // Only exceeding the limit throws, so a total of exactly 30 passes; the counts are of
        // stored entries, not of dates within a year.
        if (allgemeineFeiertageCount + regionaleFeiertageCount + sondertageCount > maxFeiertagePerYear)
        {
            throw new FeiertagMaxCountReached();
        }
    }
    public void ValidateFeiertagCountForLand(IFeiertag feiertag, long landId)
    {
        // A country with no regions passes without any check.
        List<Region> listRegion = regionenManager.EntityQueryBase
          .Where(f => f.LandId == landId)
          .ToList();

        foreach (Region region in listRegion)
        {
            ValidateFeiertagCountForRegion(feiertag, region.Id);
        }
    }
}
