/*
 * Reads event data for two uses: a paged list of attendance records, and the payload of a webhook
 * message for one stored event. The paging method builds a visitors query from the caller's
 * filters and hands it to PagedResult, which maps the rows to AnwesenheitDTO. The webhook method
 * loads the event from a read-only database context. It then picks how much person data to include
 * from the webhook's SendPerson setting and how much medium data from its SendMedium setting.
 * Finally it wraps that payload with the webhook's delivery settings.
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
    /// <summary>
    /// Filtering comes from queryParameters.Filters, while paging and sort order come from the
    /// other query parameters, so one call returns a single page rather than the full set.
    /// </summary>
    public async Task<PagedResult<AnwesenheitDTO>> GetAnwesenheitenAsync(PagingQueryParameters queryParameters, bool onlyCurrent)
    {
        // onlyCurrent is passed through to choose between current attendances only and all
        // attendance records.
        IQueryable<Event> anwesenheitQuery = this.GenerateVisitorsQuery(queryParameters.Filters, onlyCurrent);
        // The last argument sorts by the member's first name when no SortBy is given.
        return await PagedResult<AnwesenheitDTO>.GetPagedResultAsync(this.ApiEnvironment.Mapper, anwesenheitQuery, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort, static dto => dto.Mitglied.Vorname);
    }

    /// <summary>
    /// Returns null in two cases: no event has the given id, or any step throws. An unknown
    /// SendPerson value does not fail; it only leaves the payload's Mitglied empty.
    /// </summary>
    public async Task<WebhookEventDto?> GetWebhookEventDtoAsync(long eventId, WebhookDTO webhook)
    {
        // Every query and payload step sits inside this try. An unknown SendMedium value throws
        // InvalidOperationException, which is caught below and ends in a null result like any
        // other failure.
        try
        {
            // The mapper is used twice: for ProjectTo queries that run against the read-only
            // context, and for mapping the loaded Medium into its UID or complete payload type.
            IMapper? mapper = Mandant.ReadonlyApiEnvironment.Mapper;
            // The read-only context is disposed when this method returns, so every query that uses
            // it must run before then.
            await using ProjectDbContext? projectDbContext = this.ApiEnvironment.DbContext.ReadonlyCopy;
            // Each SendMedium branch reads AktionID and AktionTyp from eventResult.Aktion, and the
            // UID and KOMPLETT branches map eventResult.Medium, so both navigations are included
            // in this single query.
            Event? eventResult = await projectDbContext.Events
                .Include(evt => evt.Depot)
                .Include(e => e.Aktion)
                .Include(e => e.Medium)
                .FirstOrDefaultAsync(e => e.EventId == eventId);

            // Stops before any payload is built; the person lookups below use this event's
            // MitgliedTyp and MitgliedID.
            if (eventResult == null)
                return null;
            // Filter payload based on webhook.SendPerson
            var includeMitgliedWithPerson = webhook.SendPerson switch
            {
                (int)WebhookPersonType.NONE => new MitgliedOnlyMediumIdPayload { MitgliedID = eventResult.MitgliedID, MitgliedTyp = eventResult.MitgliedTyp },
                (int)WebhookPersonType.UID => mapper.ProjectTo<MitgliedUidPayload>(projectDbContext.Mitgliederliste.Where(p => p.MitgliedTyp == eventResult.MitgliedTyp && p.MitgliedID == eventResult.MitgliedID)).FirstOrDefault(),
                (int)WebhookPersonType.KOMPLETT => mapper.ProjectTo<MitgliedCompletePayload>(projectDbContext.Mitgliederliste.Where(p => p.MitgliedTyp == eventResult.MitgliedTyp && p.MitgliedID == eventResult.MitgliedID)).FirstOrDefault(),
                _ => null
            };

            // Filter payload based on webhook.SendMedium
            EventWebhookPayload payload = webhook.SendMedium switch
            {
                (int)WebhookMediumType.NONE => new EventMinimalPayload
                {
                    EventId = eventResult.EventId,
                    UhrzeitErfassung = eventResult.UhrzeitErfassung,
                    UhrzeitSystem = eventResult.UhrzeitSystem,
                    UhrzeitUngueltig = eventResult.UhrzeitUngueltig,
                    Aktion = new AktionPayload
                    {
                        AktionId = eventResult.Aktion.AktionID,
                        AktionTyp = eventResult.Aktion.AktionTyp
                    },
                    Mitglied = includeMitgliedWithPerson
                },
                (int)WebhookMediumType.ID_ONLY => new EventIdOnlyMediumPayload
                {
                    EventId = eventResult.EventId,
                    UhrzeitErfassung = eventResult.UhrzeitErfassung,
                    UhrzeitSystem = eventResult.UhrzeitSystem,
                    UhrzeitUngueltig = eventResult.UhrzeitUngueltig,
                    MediumID = eventResult.MediumID,
                    MediumTyp = eventResult.MediumTyp,
                    Aktion = new AktionPayload
                    {
                        AktionId = eventResult.Aktion.AktionID,
                        AktionTyp = eventResult.Aktion.AktionTyp

                    },
                    Mitglied = includeMitgliedWithPerson
                },
                (int)WebhookMediumType.UID => new EventUidMediumPayload
                {
                    EventId = eventResult.EventId,
                    UhrzeitErfassung = eventResult.UhrzeitErfassung,
                    UhrzeitSystem = eventResult.UhrzeitSystem,
                    UhrzeitUngueltig = eventResult.UhrzeitUngueltig,
                    Aktion = new AktionPayload
                    {
                        AktionId = eventResult.Aktion.AktionID,
                        AktionTyp = eventResult.Aktion.AktionTyp
                    },
                    Mitglied = includeMitgliedWithPerson,
                    Medium = eventResult.Medium != null? mapper.Map<MediumUidPayload>(eventResult.Medium) : null
                },
                (int)WebhookMediumType.KOMPLETT => new EventFullMediumPayload
                {
                    EventId = eventResult.EventId,
                    UhrzeitErfassung = eventResult.UhrzeitErfassung,
                    UhrzeitSystem = eventResult.UhrzeitSystem,
                    UhrzeitUngueltig = eventResult.UhrzeitUngueltig,
                    MediumID = eventResult.MediumID,
                    MediumTyp = eventResult.MediumTyp,
                    Aktion = new AktionPayload
                    {
                        AktionId = eventResult.Aktion.AktionID,
                        AktionTyp = eventResult.Aktion.AktionTyp

                    },
                    Mitglied = includeMitgliedWithPerson,
                    Medium = eventResult.Medium != null ? mapper.Map<MediumCompletePayload>(eventResult.Medium) : null

                },
                _ => throw new InvalidOperationException("SendMedium value is unknown.")
            };

            // The webhook's headers, id, retry limit and URL are copied next to the payload.
            // EventId is the id that was requested, which equals the loaded event's id.
            return new WebhookEventDto
            {
                Payload = payload,
                SensitiveHeaders = webhook.Headers,
                WebhookId = webhook.Id,
                WebhookRetries = webhook.MaxRetries,
                Url = webhook.Url,
                EventId = eventId
            };
        }
        catch (Exception exception)
        {
            // The log line holds the full exception text along with the event id.
            Log.File($"EventManager::GetWebhookEventDtoAsync: Could not send webhook with Event-Id {eventId}, {exception}");
            // A caller gets the same null here as for a missing event, so the two outcomes cannot
            // be told apart from the return value.
            return null;
        }
    }
}
