/*
 * Works out when a transponder event was created. It tries, in order, the event's own Unix
 * timestamp, then a stored event with a matching closing count, then a configuration value that
 * selects a fallback date the caller passes in, and finally the current local time.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using blueControlAPI.WhComm;
using blueControlAPI.WhComm.Bxp;
using blueControlAPI.WhComm.Events;
using Google.Protobuf.Collections;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager;

public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager
{
public async Task<DateTime> GetEventCreationDateAsync(TransponderEvent mediumEvent, DateTime anzahlSchliessungenFallbackDate)
{
    if (mediumEvent.UnixTimestamp != default)
    {
        return mediumEvent.UnixTimestamp.NormalizeUnixTimeStamp().ToDateTime();
    }

    // A read time of zero or 4294967295 is not used, so the current time is returned.
    if (mediumEvent.SerializedReadTime != default && mediumEvent.SerializedReadTime != 4294967295)
    {
        // The read time is one ahead of the stored count: a read time of 5 looks for
        // AnzahlSchliessungen 4.
        var serialNumber = Convert.ToInt32(mediumEvent.SerializedReadTime) - 1;
        // Rows with exactly that count are loaded into memory, and the one with the latest
        // Timestamp decides the result.
        var anzahlSchliessungenUebereinstimmung = (await DbContext.Events.Where(q => q.AnzahlSchliessungen == serialNumber && q.AnzahlSchliessungen != null)
            .OrderByDescending(q => q.Timestamp).ToListAsync()).Where(q => Math.Abs(q.AnzahlSchliessungen!.Value - serialNumber) < 256).MaxBy(q => q.Timestamp);

        if (anzahlSchliessungenUebereinstimmung != null)
        {
            return anzahlSchliessungenUebereinstimmung.Timestamp;
        }

        var mainAnzahlSchliessungen = await DbContext.Anlagenkonfiguration.Where(e => e._SchluesselName == "iMajorVersionMedium").Select(e => e.Wert1Long).FirstOrDefaultAsync();

        // Only the low 16 bits of Wert1Long are compared, so a stored value of 0x10004 matches
        // count 4 and yields the fallback date.
        if (mainAnzahlSchliessungen != null && (((int)mainAnzahlSchliessungen.Value) & 0xffff) == serialNumber)
        {
            return anzahlSchliessungenFallbackDate;
        }
    }

    // This is local time, not UTC, and is used when nothing above applies.
    return DateTime.Now;
}
}
