/*
 * Contract for persisting an event's payload of any type, alongside its Event and an optional
 * Tuerkomponente id and identmedium info.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using Google.Protobuf;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager.Events.Details
{
    public interface IEventDetailDataStoreHandler : IEventDetailAssignment
    {
        /// <summary>
        /// The caller passes in the ApiDbContext, so the write happens in that context; the bool
        /// reports the outcome.
        /// </summary>
        Task<bool> StoreEventPayloadAsync<TEventPayload>(Event @event, TEventPayload eventPayload, ApiDbContext dbContext, long? tuerkomponenteId, EventIdentmediumInfo eventIdentmediumInfo);
    }
}
