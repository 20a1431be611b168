/*
 * Checks that an incoming event payload has the detail type a concrete handler expects and then
 * hands it to that handler's storage step. StoreEventPayloadAsync is the entry point; a payload of
 * any other type is logged as a warning and reported as false without reaching the database, while
 * a matching one is passed on to StoreEventDetailsAsync, whose result is returned unchanged. The
 * logger is resolved once in the constructor through the api environment.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using LinqKit;
using blueControlAPI.Datamodell.DTO.Events.Details;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Helper;
using blueControlAPI.Helper.DependencyInjection;
using blueControlAPI.Interface.DataManager.Events.Details;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Datamodell.DataManager.Events.Details
{
    public abstract partial class BaseEventDetailDataStoreHandler<TEventDetails> : IEventDetailDataStoreHandler, IEventDetailAssignment
    {
        protected readonly IApiEnvironment ApiEnvironment;

        public abstract IReadOnlyDictionary<EventId, IReadOnlySet<int>> ResponsibleForEventIdsAndCodes { get; }

        private readonly ILogger<BaseEventDetailDataStoreHandler<TEventDetails>> _logger;

        protected BaseEventDetailDataStoreHandler(IApiEnvironment apiEnvironment)
        {
            ApiEnvironment = apiEnvironment;
            _logger = apiEnvironment.ResolveService<ILogger<BaseEventDetailDataStoreHandler<TEventDetails>>>();
        }

        public async Task<bool> StoreEventPayloadAsync<TEventPayload>(
            Event @event,
            TEventPayload eventPayload,
            ApiDbContext dbContext,
            long? tuerkomponenteId,
            EventIdentmediumInfo? eventIdentmediumInfo)
        {
            // A null payload never matches the type pattern, so it also takes this branch and is
            // logged with "null" as its actual type.
            if (eventPayload is not TEventDetails eventDetails)
            {
                LogEventPayloadIsNotOfExpectedType(typeof(TEventDetails).Name, eventPayload?.GetType().Name ?? "null");
                return false;
            }

            return await StoreEventDetailsAsync(@event, eventDetails, dbContext, tuerkomponenteId, eventIdentmediumInfo);
        }

        /// <summary>
        /// Implemented by each concrete handler, which receives the payload already cast to its
        /// detail type and decides the success value returned to the caller.
        /// </summary>
        protected abstract Task<bool> StoreEventDetailsAsync(
            Event @event,
            TEventDetails eventDetails,
            ApiDbContext apiDbContext,
            long? tuerkomponenteId,
            EventIdentmediumInfo? eventIdentmediumInfo);

        /// <summary>
        /// The logging body is generated from this attribute by the logging source generator, which
        /// is why the class is declared partial.
        /// </summary>
        [LoggerMessage(LogLevel.Warning, "Event payload is not of expected type {expectedType}, but {actualType}")]
        partial void LogEventPayloadIsNotOfExpectedType(string expectedType, string actualType);

    }
}
