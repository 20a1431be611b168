/*
 * Builds the webhook payload for a single event by projecting the event row into a nested
 * WebhookEventDto in one query. The webhook first supplies two authorization sets, group-based and
 * single-door, which are matched to the event's locking medium inside the projection. The payload
 * also carries the holder's name, the door component and its door name, the creation time and the
 * authorized flag.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Webhook;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.WhComm.Events;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class EventManager : BaseDataManager<Event, EventDTO>, IEventManager
    {
        /// <summary>
        /// Returns null when no event has the given id; otherwise a single DTO whose authorization
        /// lists contain only entries from the webhook-filtered sets.
        /// </summary>
        public async Task<WebhookEventDto?> GetWebhookContentAsync(WebhookDTO webhook, long eventId)
        {
            // Both sets are used inside the query expression, so their filtering decides which
            // authorizations can appear in the payload.
            var (gruppenschliessungen, einzelschliessungen) = FilterBerechtigungenQueryableForWebhook(webhook);

            // Every optional navigation is null-checked inside the expression, so an event without
            // a medium, person, component or door yields null members rather than failing. Group
            // entries get a null door. Single entries get a door only when the actor's component
            // has one, and a group name only when a group is linked.
            var result = await EntityQueryBase
                .Where(e => e.Id == eventId)
                .Select(e => new WebhookEventDto(
                    e.Id,
                    e.EventCategory,
                    e.EventId,

                    e.Schliessmedium == null
                        ? null
                        : new WebhookEventDto.IdentmediumDto(
                            e.Schliessmedium.Id,
                            e.Schliessmedium.LanbeNex,
                            e.Schliessmedium.Person == null ? null : e.Schliessmedium.Person.Vorname,
                            e.Schliessmedium.Person == null ? null : e.Schliessmedium.Person.Nachname,

                            gruppenschliessungen
                                .Where(b => b.SchliessmediumId == e.Schliessmedium.Id)
                                .Select(b => new WebhookEventDto.AuthorizationDto(
                                    null, // keine Tür!
                                    b.Berechtigungsgruppe.Gruppenbezeichnung
                                ))
                                .ToList(),

                            einzelschliessungen
                                .Where(b => b.SchliessmediumId == e.Schliessmedium.Id)
                                .Select(b => new WebhookEventDto.AuthorizationDto(
                                    b.Aktor.Tuerkomponente.Tuer == null
                                        ? null
                                        : new WebhookEventDto.DoorDto(
                                            b.Aktor.Tuerkomponente.Tuer.Id,
                                            b.Aktor.Tuerkomponente.Tuer.Tuernummer,
                                            b.Aktor.Tuerkomponente.Tuer.Tuername
                                        ),
                                    b.Berechtigungsgruppe != null
                                        ? b.Berechtigungsgruppe.Gruppenbezeichnung
                                        : null
                                ))
                                .ToList()
                        ),

                    e.Tuerkomponente == null
                        ? null
                        : new WebhookEventDto.DoorcomponentDto(
                            e.Tuerkomponente.Id,
                            e.Tuerkomponente.LanbeNex,
                            e.Tuerkomponente.Tuer == null ? null : e.Tuerkomponente.Tuer.Tuername
                        ),

                    e.UhrzeitErstellt,
                    e.Berechtigt
                ))
                .FirstOrDefaultAsync();

            // Null here means the id matched no event.
            return result;
        }
    }
}
