/*
 * Pairs an object id with counters, an optional change time and a read-only list of untyped object
 * data.
 */
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO;

public class PreCacheCounterDTO
{
    public long ObjektId { get; set; }
    public long Counter { get; set; }

    public DateTime? Geaendert { get; set; }

    public IReadOnlyList<object> ObjektData { get; set; }

    public long CounterSeverity { get; set; }
}
