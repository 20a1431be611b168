/*
 * Part of the event manager that pages door components for attendance and works out the creation
 * time of a transponder event. The time comes from the event itself, from the current time, or is
 * extrapolated from earlier stored events by their closing count, with a caller-supplied fallback
 * date when no earlier event exists.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Webhook;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.WhComm.Events;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Class for managing Event-datamodel-objects.<br />
/// Inherits from <see cref="blueControlAPI.Datamodell.DataManager.BaseDataManager{TDbModel}" />
/// </summary>
public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager
{
    public async Task<PagedResult<TuerkomponenteKurzDTO>> GetTuerkomponentenForAnwesenheitAsync(PagingQueryParameters queryParameters)
    {
        ITuerkomponentenManager tuerkomponentenManager = this.ApiEnvironment.ResolveService<ITuerkomponentenManager>();
        // Keeps components whose Defekt is not true (null passes), whose Depot is exactly false,
        // and whose Bauform is Onlineleser or Aufbuchleser.
        IQueryable<Tuerkomponente> tuerkomponenteQuery = tuerkomponentenManager.EntityQueryBase.Where(static tk => tk.Defekt != true && tk.Depot == false && (tk.Bauform == TuerkomponenteDTO.Bauformen.Onlineleser || tk.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser));
        // Paging, sorting and mapping to the short DTO are done by the paged result helper on the
        // filtered query.
        return await PagedResult<TuerkomponenteKurzDTO>.GetPagedResultAsync(this.ApiEnvironment.Mapper, tuerkomponenteQuery, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort);
    }

    public async Task<DateTime> GetEventCreationDateAsync(TransponderEvent mediumEvent, DateTime anzahlSchliessungenFallbackDate)
    {
        // Current UTC time is the default and is the result when the event carries neither a time
        // nor a closing count.
        DateTime correctTime = this._timeProvider.GetUtcNow().UtcDateTime;
        switch (mediumEvent.TimeOrAnzSchlCase)
        {
            // emitValues is false, so no time was provided. Use the current time
            case TransponderEvent.TimeOrAnzSchlOneofCase.None:
                break;
            case TransponderEvent.TimeOrAnzSchlOneofCase.TimeUtc:
                correctTime = mediumEvent.TimeUtc.ToDateTime();
                break;
            case TransponderEvent.TimeOrAnzSchlOneofCase.AnzahlSchliessungen:
                {
                    uint anzahlSchliessungen = mediumEvent.AnzahlSchliessungen;
                    // Takes all events with a lower closing count and a valid time, grouped into
                    // one group so both maxima come from a single query. The two maxima are
                    // computed independently, so they may come from different rows. The result is
                    // null when no such event exists.
                    var lastEntryWithCorrectTime = await this.ApiEnvironment.DbContext.Events
                        .Where(e => 
                            e.AnzahlSchliessungen != null && 
                            e.AnzahlSchliessungen < anzahlSchliessungen && 
                            e.UhrzeitUngueltig == false)
                        .GroupBy(
                            _ => 1, 
                            e => new
                            {
                                AnzahlSchliessungen = e.AnzahlSchliessungen ?? 0,
                                UhrzeitErstellt = e.UhrzeitErstellt
                            },
                            (_, events) => new
                            {
                                MaxAnzahlSchliessungen = events.Max(e => e.AnzahlSchliessungen),
                                MaxUhrzeitErstellt = events.Max(e => e.UhrzeitErstellt)
                            })
                        .FirstOrDefaultAsync();
                    if (lastEntryWithCorrectTime != null)
                    {
                        // Each closing since the last known count adds one second. For example, a
                        // maximum count of 100 at 10:00:00 and a current count of 105 give
                        // 10:00:05.
                        correctTime = lastEntryWithCorrectTime.MaxUhrzeitErstellt.AssumeUtcKind().AddTicks((anzahlSchliessungen - lastEntryWithCorrectTime.MaxAnzahlSchliessungen) * TimeSpan.TicksPerSecond);
                    }
                    else
                    {
                        // No earlier event with a valid time exists, so the caller's fallback date
                        // is used as given.
                        correctTime = anzahlSchliessungenFallbackDate;
                    }
                    break;
                }
            default:
                // Any other oneof case is rejected.
                throw new ArgumentOutOfRangeException();
        }

        return correctTime;
    }
}
