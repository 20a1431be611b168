// Other version, moved aside from LdapController.cs (left out of the build): GET api/ldap as the one configuration or a template; this model lists its connections there (GetItemsAsync), as EntraIdController does.
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.HttpResults;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

#nullable enable
namespace blueControlAPI.ApiControllers;

public sealed partial class LdapController
{
    /// <summary>
    /// Gibt die LDAP-Konfiguration zurück. Falls noch keine Konfiguration existiert, wird eine Vorlage zurückgegeben.
    /// </summary>
    [HttpGet]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungAnzeigen)]
    public async Task<JsonOkResult<LdapVerbindungDTO>> GetAsync()
    {
        // A missing configuration is not an error here. The caller then gets the same template as
        // the defaults endpoint, so this action always returns a DTO.
        if (await _ldapVerbindungenManager.GetDtoAsync() is not { } dto)
            return GetDefaults();

        return TypedResults.Ok(dto, SerializerContext.LdapVerbindungDTO);
    }
}
