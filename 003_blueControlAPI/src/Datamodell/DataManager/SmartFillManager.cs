/*
 * Supplies suggestion lists for three person fields. Each method takes the person manager's base
 * query, projects one column with null turned into an empty string, removes duplicates and sorts
 * the values. It then keeps only the values that contain the given text, ignoring case. The three
 * methods share one pattern and differ only in the column they read.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
namespace blueControlAPI.Datamodell.DataManager
{

    public class SmartFillManager : ISmartFillManager
    {
        private readonly IPersonManager _personManager;
        public SmartFillManager(IApiEnvironment apiEnv)
        {
            // The person manager is resolved once here and reused by all three lookups.
            _personManager = apiEnv.ResolveService<IPersonManager>();
        }

        public async Task<List<string>> GetAnredenAsync(string? text)
        {
            // Because null becomes "", people without an Anrede add a single empty entry after
            // Distinct.
            var anreden = _personManager.EntityQueryBase
                            .Select(p => p.Anrede ?? "")
                            .Distinct()
                            .OrderBy(a => a)
                            .AsAsyncEnumerable();

            // The text filter runs after AsAsyncEnumerable, so it is applied in memory rather than
            // in the database; for example "he" keeps "Herr". A null or empty text keeps
            // everything, including the empty entry, and any non-empty text drops that entry.
            if (!string.IsNullOrEmpty(text))
            {
                anreden = anreden.Where(a => a.Contains(text, StringComparison.OrdinalIgnoreCase));
            }

            return await anreden.ToListAsync();
        }

        public async Task<List<string>> GetStaatsangehoerigkeitenAsync(string? text)
        {

            // Same steps as GetAnredenAsync, applied to Staatsangehoerigkeit.
            var staatsangehoerigkeiten = _personManager.EntityQueryBase
                .Select(p => p.Staatsangehoerigkeit ?? "")
                .Distinct()
                .OrderBy(s => s)
                .AsAsyncEnumerable();

            if (!string.IsNullOrEmpty(text))
            {
                staatsangehoerigkeiten = staatsangehoerigkeiten.Where(s => s.Contains(text, StringComparison.OrdinalIgnoreCase));
            }
            return await staatsangehoerigkeiten.ToListAsync();
        }

        public async Task<List<string>> GetTaetigkeitAsync(string? text)
        {

            // Same steps as GetAnredenAsync, applied to Taetigkeit.
            var taetigkeiten = _personManager.EntityQueryBase
                .Select(p => p.Taetigkeit ?? "")
                .Distinct()
                .OrderBy(t => t)
                .AsAsyncEnumerable();

            if (!string.IsNullOrEmpty(text))
            {
                taetigkeiten = taetigkeiten.Where(t => t.Contains(text, StringComparison.OrdinalIgnoreCase));
            }

            return await taetigkeiten.ToListAsync();
        }
    }
}
