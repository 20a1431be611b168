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
        /// Builds one event as a webhook payload, or returns null when no event has the given id;
        /// the permission sets are narrowed to the webhook first.
        /// </summary>
        public async Task<WebhookEventDto?> GetLatestEventForWebhook(long eventId, WebhookDTO webhook)
        {
            // Both queryables stay untranslated here so they become subqueries of the single event
            // query below, not separate round trips.
            var (gruppenschliessungen, einzelschliessungen) = FilterBerechtigungenQueryableForWebhook(webhook);

            // The null checks inside this projection keep missing navigations (medium, person,
            // door) as null fields in the payload instead of failing the mapping.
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
                            (long?)e.Tuerkomponente.LanbeNex,
                            e.Tuerkomponente.Tuer == null ? null : e.Tuerkomponente.Tuer.Tuername
                        ),

                    e.UhrzeitErstellt,
                    e.Berechtigt
                ))
                .FirstOrDefaultAsync();

            return result;
        }

        /// <summary>
        /// Returns whether access was allowed and the second flag from the use bookkeeping; an
        /// event without a medium counts as allowed with no use recorded.
        /// </summary>
        public async Task<(bool nachEinbindungToEventmapping_effizient, bool nachNutzung)> GetNachEinbindungToEventmapping_effizient(EventIdentmediumInfo eventIdentmediumInfo, TransponderEvent transponderEvent, Event? dbEvent, IApiEnvironment apiEnvironment, Tuerkomponente eventTuerkomponente)
        {
            if (eventIdentmediumInfo.Schliessmedium == null)
            {
                return (true, false);
            }

            // Both flags start false so that a failure inside the try reports denied and unused.
            bool isNachEinbindungToEventmapping = false;
            bool isNachNutzung = false;

            try
            {
                var schliessmedium = eventIdentmediumInfo.Schliessmedium;
                // The event id is narrowed to short for the check; values outside the short range
                // wrap.
                isNachEinbindungToEventmapping = IsAccessAllowed(schliessmedium, eventTuerkomponente.TuerkomponenteMac, (short)transponderEvent.EventId, transponderEvent.Timestamp);
                // The access decision is passed on so the use state is recorded against the same
                // result that is returned.
                var nachNutzung = GetAccessInfoAndUpdateState_effizient(transponderEvent, schliessmedium, dbEvent!, apiEnvironment, eventTuerkomponente, isNachEinbindungToEventmapping);
                isNachNutzung = nachNutzung.convertedAs;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; the caller only sees the flags as far as they
                // were set before the failure.
                SqlApplication.Logger.Error(ex);
            }

            return (isNachEinbindungToEventmapping, isNachNutzung);
        }
    }
}
