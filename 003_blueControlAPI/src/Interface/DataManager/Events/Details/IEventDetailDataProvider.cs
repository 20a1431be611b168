/*
 * Contract for reading event details: it turns a set of detail filters into an expression over
 * Event, decodes an event's two raw payloads into an EventDetailDTO, and completes an Event's
 * Relaisbezeichnung.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Events.Details;
using blueControlAPI.Helper;
using Google.Protobuf;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager.Events.Details
{
    public interface IEventDetailDataProvider : IEventDetailAssignment
    {
        /// <summary>
        /// An empty filter set is still a valid input, because the result is an expression that can
        /// be composed into a LINQ query over Event.
        /// </summary>
        Expression<System.Func<Event, bool>> GetDetailFilter(IReadOnlySet<EventDetailFilter> filters);

        EventDetailDTO GetEventDetails(long eventId, byte[] eventPayload, byte[] detailInfoPayload);

        Task FillRelaisbezeichnungAsync(Event @event);
    }
}
