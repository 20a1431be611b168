/*
 * Resolves the TimeZoneInfo for an optional Standort id, synchronously or asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.Helper;

public interface ITimeZoneHelper
{
    Task<TimeZoneInfo> GetRelatedTimeZoneAsync(long? standortId);
    TimeZoneInfo GetRelatedTimeZone(long? standortId);
}
