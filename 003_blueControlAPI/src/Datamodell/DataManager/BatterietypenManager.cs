/*
 * Serves battery types from a table fetched over gRPC from an info service, with a synthetic
 * "external power supply" entry added in front. The table is fetched once and cached in a static
 * field shared by every instance until ClearCache resets it. List, paging, id and description
 * lookups all read through GetBatteryTableAsync. GetItemListAsync and the lookups built on it also
 * see the synthetic entry with id 1. Static helpers map a capacity to a status and pick newer
 * parameter sets from a table.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.WhComm.Info;
using Google.Protobuf;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;

namespace blueControlAPI.Datamodell.DataManager
{
    public class BatterietypenManager : IBatterietypenManager
    {
        private Info.InfoClient _infoClient;
        private IMapper _mapper;
        /// <summary>
        /// Id of the synthetic entry. Entries fetched from the service are assumed not to use it.
        /// </summary>
        public const long ExterneSpannungsversorgungId = 1;
        private const string ExterneSpannungsversorgungBeschreibung = "@@BatterietypExtern";
        private const uint ExterneSpannungsversorgungBatteryTypeId = 0;

        /// <summary>
        /// Static, so the cached table is shared by all instances and cleared for all of them by
        /// ClearCache.
        /// </summary>
        private static IReadOnlyList<BatteryTableEntry>? _batteryTableEntries;

        public BatterietypenManager(Info.InfoClient infoClient, IMapper mapper)
        {
            _infoClient = infoClient;
            _mapper = mapper;
        }

        public async Task<List<BatterietypDTO>> GetItemListAsync()
        {
            var batteryTable = await GetBatteryTableAsync();
            // The synthetic entry comes first in the list, ahead of the fetched entries.
            return _mapper.Map<List<BatterietypDTO>>(batteryTable.Prepend(GetExterneSpannungsversorgung()));
        }

        public async Task<PagedResult<BatterietypDTO>> GetItemsAsync(int page, int pageSize, string sortBy, SortType sort, string? filter)
        {
            var batterietypenList = await GetItemListAsync();

            var queryBatterietypen = batterietypenList.AsAsyncQueryable();

            if (string.IsNullOrEmpty(filter) == false)
            {
                // The filter is a substring match on Bezeichnung of the mapped DTOs, applied
                // before paging.
                queryBatterietypen = queryBatterietypen.ContainsByField(bt => bt.Bezeichnung, filter);
            }

            var batterietypenPage = await PagedResult.GetPagedResultAsync(
                queryBatterietypen,
                page,
                pageSize,
                sortBy,
                sort,
                false);

            return batterietypenPage;
        }

        public async Task<BatterietypDTO?> GetByIdDtoAsync(long id)
        {
            // Builds the full list, including the synthetic entry, on each call and searches it in
            // memory.
            var batterietypen = await GetItemListAsync();
            return batterietypen.FirstOrDefault(bt => bt.Id == id);
        }

        public async Task<string?> GetBeschreibungForIdAsync(long id)
        {
            // Searches only the fetched table. The synthetic entry is not part of it, so id 1
            // resolves only if the service returns such an entry.
            var batteryTableEntries = await GetBatteryTableAsync();
            var tableEntry = batteryTableEntries.FirstOrDefault(entry => entry.Id == id);
            return tableEntry?.BatteryTypeDescSw;
        }

        public async Task<long> GetIdByBatterietypenStringAsync(string batterietypenString)
        {
            if (String.IsNullOrEmpty(batterietypenString) || string.IsNullOrWhiteSpace(batterietypenString))
            {
                throw new ObjectIsInvalid();
            }

            batterietypenString = batterietypenString.Trim();

            var batteryTableEntries = await GetBatteryTableAsync();
            // First entry whose short description contains the trimmed input as an ordinal,
            // case-sensitive substring. For example, "AA" matches "2xAA".
            var tableEntry = batteryTableEntries.FirstOrDefault(e => e.BatteryTypeDescShort != null && e.BatteryTypeDescShort.Contains(batterietypenString));
            // With no match the result is 1, the id of the synthetic external-supply entry.
            return tableEntry?.Id ?? 1;
        }

        public async Task<IReadOnlyList<BatteryTableEntry>> GetBatteryTableAsync()
        {
            if (_batteryTableEntries is null)
            {
                // Concurrent first callers may each fetch the table. CompareExchange keeps
                // whichever array was stored first and discards the later ones.
                var response = await _infoClient.GetBatteryTableAsync(new BatteryTableRequest());
                Interlocked.CompareExchange(ref _batteryTableEntries, response.Entries.ToArray(), null);
            }
            return _batteryTableEntries;
        }

        public static BatterieStatus GetStatusFromCapacity(int capacity)
        {
            // Arms are tried top down, so each band is a lower bound. For example, 65 gives
            // FastVoll, 20 gives FastLeer, and negative values give Leer.
            var status = capacity switch
            {
                >= 80 => BatterieStatus.Voll,
                >= 60 => BatterieStatus.FastVoll,
                >= 40 => BatterieStatus.HalbVoll,
                >= 20 => BatterieStatus.FastLeer,
                >= 0 => BatterieStatus.Leer,
                _ => BatterieStatus.Leer,
            };

            return status;
        }

        public BatteryTableEntry GetExterneSpannungsversorgung()
        {
            // Synthetic entry with zeroed versions and ranges and an empty table payload. Both
            // descriptions carry the "@@BatterietypExtern" string.
            return new BatteryTableEntry()
            {
                Id = ExterneSpannungsversorgungId,
                HwTypeId = 0,
                HwIterationMin = 0,
                HwIterationMax = 0,
                CompType = 0,
                CompDescription = "",
                MajorMin = 0,
                MinorMin = 0,
                PatchMin = 0,
                MajorMax = 0,
                MinorMax = 0,
                PatchMax = 0,
                BatteryTypeId = ExterneSpannungsversorgungBatteryTypeId,
                BatteryTypeDescShort = ExterneSpannungsversorgungBeschreibung,
                BatteryTypeDescSw = ExterneSpannungsversorgungBeschreibung,
                BatteryTypeDescBxp = "",
                TableVersion = 0,
                TableData = ByteString.Empty,
            };
        }

        public static List<BatteryParameters> GetNewerBatteryParameters(IEnumerable<BatteryParameters> batteryTable, BatteryParameters batteryType, BatterietypDTO.ComponentType? komponentenTyp, VersionTriplet hardwareversion, VersionTriplet firmwareversion)
        {
            // An explicit component type overrides the one stored in the current parameter set.
            var compType = komponentenTyp is null ? batteryType.CompType : (uint)komponentenTyp;

            // Keeps sets of the same component and battery type with a strictly higher table
            // version whose hardware and firmware ranges include the given versions. Both range
            // bounds are inclusive.
            var batteryParameters = batteryTable.Where(
                bt =>
                bt.CompType == compType &&
                bt.BatteryTypeId == batteryType.BatteryTypeId &&
                bt.TableVersion > batteryType.TableVersion &&
                bt.HardwareversionMin <= hardwareversion &&
                bt.HardwareversionMax >= hardwareversion &&
                bt.FirmwareversionMin <= firmwareversion &&
                bt.FirmwareversionMax >= firmwareversion)
                .OrderBy(bt => bt.TableVersion)
                .ToList();

            return batteryParameters;
        }

        public void ClearCache()
        {
            // The next GetBatteryTableAsync call fetches the table from the service again.
            _batteryTableEntries = null;
        }
    }
}
