/*
 * Read-only Microsoft Entra ID connection settings: authority host, tenant, client id and secret,
 * and a group filter.
 */
using System;

namespace blueControlAPI.Datamodell.Interface;

public interface IEntraIdVerbindung
{
    Uri AuthorityHost { get; }
    string TenantId { get; }
    string ClientId { get; }
    string ClientSecret { get; }
    string GroupFilter { get; }
}
