/*
 * Holds the connection settings for a directory tenant: tenant, client, optional secret, authority
 * host and an optional group filter.
 */
using Azure.Identity;
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Datamodell.DTO;

public class EntraIdVerbindungBasicDTO : PersonenImportVerbindungDTO, IEntraIdVerbindung
{
    public required string TenantId { get; set; }
    public required string ClientId { get; set; }
    public string? ClientSecret { get; set; }
    /// <summary>
    /// Defaults to the Azure public cloud authority from Azure.Identity.
    /// </summary>
    public Uri AuthorityHost { get; set; } = AzureAuthorityHosts.AzurePublicCloud;
    public string? GroupFilter { get; set; }
}
