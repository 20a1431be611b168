using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DTO.Webhook;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class EventManager
{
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
