using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Webhook;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class EventManager
{
    /// <summary>
    /// Builds one event as a webhook payload, or returns null when no event has the given id (or it
    /// lies outside the current tenant). The medium's authorizations are listed as the webhook's
    /// IncludedIdentmediumAuthorizations asks (see FilterBerechtigungenQueryableForWebhook).
    /// </summary>
    public async Task<WebhookEventDto?> GetWebhookContentAsync(WebhookDTO webhook, long eventId)
    {
        // Both queryables stay untranslated here so they become subqueries of the single event
        // query below, not separate round trips.
        var (gruppenschliessungen, einzelschliessungen) = FilterBerechtigungenQueryableForWebhook(webhook);

        return await EntityQueryBase
            .Where(e => e.Id == eventId)
            .Select(e => new WebhookEventDto(
                e.Id,
                e.EventCategory,
                e.EventId,
                e.Schliessmedium == null
                    ? null!
                    : new WebhookEventDto.IdentmediumDto(
                        e.Schliessmedium.Id,
                        e.Schliessmedium.LanbeNex,
                        e.Schliessmedium.Person == null ? null : e.Schliessmedium.Person.Vorname,
                        e.Schliessmedium.Person == null ? null : e.Schliessmedium.Person.Nachname,
                        gruppenschliessungen
                            .Where(b => b.SchliessmediumId == e.Schliessmedium.Id)
                            .Select(b => new WebhookEventDto.AuthorizationDto(
                                null!, // a group grant names no door
                                b.Berechtigungsgruppe.Gruppenbezeichnung))
                            .ToList(),
                        einzelschliessungen
                            .Where(b => b.SchliessmediumId == e.Schliessmedium.Id)
                            .Select(b => new WebhookEventDto.AuthorizationDto(
                                b.Aktor.Tuerkomponente.Tuer == null
                                    ? null!
                                    : new WebhookEventDto.DoorDto(
                                        b.Aktor.Tuerkomponente.Tuer.Id,
                                        b.Aktor.Tuerkomponente.Tuer.Tuernummer,
                                        b.Aktor.Tuerkomponente.Tuer.Tuername),
                                b.Berechtigungsgruppe != null ? b.Berechtigungsgruppe.Gruppenbezeichnung : null!))
                            .ToList()),
                e.Tuerkomponente == null
                    ? null
                    : new WebhookEventDto.DoorcomponentDto(
                        e.Tuerkomponente.Id,
                        (long?)e.Tuerkomponente.LanbeNex,
                        e.Tuerkomponente.Tuer == null ? null : e.Tuerkomponente.Tuer.Tuername),
                e.UhrzeitErstellt,
                e.Berechtigt))
            .FirstOrDefaultAsync();
    }

    /// <summary>
    /// The grants a webhook payload lists, both restricted to active access (a grant of some kind
    /// that is not locked, as FilterForActiveAccess): door grants only with the Doors flag; group
    /// grants whose group is the target of an LDAP or Entra ID group mapping only with
    /// ExternallyMappedGroups, the others only with NotExternallyMappedGroups.
    /// </summary>
    private (IQueryable<Gruppenschliessung> Gruppenschliessungen, IQueryable<Einzelschliessung> Einzelschliessungen)
        FilterBerechtigungenQueryableForWebhook(WebhookDTO webhook)
    {
        var filter = webhook.IncludedIdentmediumAuthorizations;
        var ldapGroupMappings = DbContext.LdapGroupMappings;
        var entraIdGroupMappings = DbContext.EntraIdGroupMappings;

        var gruppenschliessungen = FilterForActiveAccess(DbContext.Gruppenschliessungen);
        gruppenschliessungen = (filter.HasFlag(WebhookDTO.AuthorizationFilter.NotExternallyMappedGroups),
                filter.HasFlag(WebhookDTO.AuthorizationFilter.ExternallyMappedGroups)) switch
        {
            (true, true) => gruppenschliessungen,
            (true, false) => gruppenschliessungen.Where(g =>
                !ldapGroupMappings.Any(m => m.TargetGroupId == g.BerechtigungsgruppeId)
                && !entraIdGroupMappings.Any(m => m.TargetGroupId == g.BerechtigungsgruppeId)),
            (false, true) => gruppenschliessungen.Where(g =>
                ldapGroupMappings.Any(m => m.TargetGroupId == g.BerechtigungsgruppeId)
                || entraIdGroupMappings.Any(m => m.TargetGroupId == g.BerechtigungsgruppeId)),
            _ => gruppenschliessungen.Where(_ => false),
        };

        var einzelschliessungen = DbContext.Einzelschliessungen.Where(b =>
            b.Berechtigungsart != GlobalEnums.BerechtigungsArtEinzelschliessung.KeineBerechtigung &&
            (b.Sperrstatus == GlobalEnums.BerechtigungsSperrStatus.NichtGesperrt ||
             b.Sperrstatus == GlobalEnums.BerechtigungsSperrStatus.SollEntsperrtWerden));
        if (!filter.HasFlag(WebhookDTO.AuthorizationFilter.Doors))
            einzelschliessungen = einzelschliessungen.Where(_ => false);

        return (gruppenschliessungen, einzelschliessungen);
    }
}
