using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Worker;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

#nullable enable
namespace blueControlAPI.ApiControllers;


/// <summary>
/// Permission-checked endpoints for connection profiles. Each action carries its own
/// CheckBerechtigung attribute, so a new action needs one too.
/// </summary>
[ApiController]
[Route("api/ldap")]
public sealed class LdapController(IApiEnvironment apiEnvironment,
                                   ILdapWorker ldapWorker,
                                   ILdapVerbindungenManager ldapVerbindungenManager)
    : FrontendControllerBase(apiEnvironment)
{
    private readonly ILdapWorker _ldapWorker = ldapWorker;
    private readonly ILdapVerbindungenManager _ldapVerbindungenManager = ldapVerbindungenManager;


    /// <summary>
    /// Gibt die Standardwerte bzw. Empfehlungen für eine LDAP-Verbindung zurück.
    /// </summary>
    [HttpGet("defaults")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungAnzeigen)]
    public JsonOkResult<LdapVerbindungDTO> GetDefaults()
    {
        // Port 636 is the standard LDAPS port. Host and BaseDn are left null because they have no
        // sensible default and must be filled in by the client.
        var defaultLdapVerbindung = ApiEnvironment.Mapper.Map<LdapVerbindungDTO>(new LdapVerbindung
        {
            Host = null,
            Port = 636,
            BaseDn = null
        });

        return TypedResults.Ok(defaultLdapVerbindung, SerializerContext.LdapVerbindungDTO);
    }


    /// <summary>
    /// Gibt die komplette LdapVerbindung zurück, inkl. Verbindungsdetails wie Hosts, Anmeldedaten, etc.
    /// </summary>
    /// <param name="id">Id der LdapVerbindung</param>
    [HttpGet("{id}")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungAnzeigen)]
    public async Task<JsonOkResult<LdapVerbindungDTO>> GetByIdAsync(long id)
    {
        // The pattern variable dto stays in scope after this statement. It is definitely assigned
        // because the other branch throws, so the discard only keeps the expression a statement.
        _ = await _ldapVerbindungenManager.GetByIdDtoAsync(id) is { } dto
                ? dto
                : throw new ObjectIsNull();

        return TypedResults.Ok(dto, SerializerContext.LdapVerbindungDTO);
    }


    /// <summary>
    /// Gibt alle LdapVerbindungen zurück.
    /// </summary>
    [HttpGet]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungAnzeigen)]
    public async Task<JsonOkResult<PagedResult<LdapVerbindungDTO>>> GetItemsAsync(
        string? filterText,
        string? sortBy,
        string? sort = null,
        int page = 0,
        int pageSize = 0)
    {
        // Null filter and sort field are passed on as empty strings. page and pageSize are passed
        // through unchanged, including their default of 0.
        var dto = await _ldapVerbindungenManager.GetItemsAsync(
                    page,
                    pageSize,
                    sortBy ?? "",
                    sort.ToSortType(),
                    filterText ?? "");

        return TypedResults.Ok(dto, SerializerContext.PagedResultLdapVerbindungDTO);
    }


    /// <summary>
    /// Fügt ein neues LDAP-Verbindungsprofil hinzu.
    /// </summary>
    [HttpPost]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungHinzufuegen)]
    public async Task<Results<Created, BadRequest>> PostAsync([FromBody] LdapVerbindungDTO entity)
    {
        // A missing body is rejected before the manager is called, so AddAsync never sees null.
        if (entity is null) throw new ObjectIsNull();

        var entityFromDb = await _ldapVerbindungenManager.AddAsync(
            entity,
            ApiEnvironment.GetUserPrincipal(),
            withTransaction: true);

        // A null result from AddAsync is reported as a bare 400 without an error body.
        if (entityFromDb is null) return TypedResults.BadRequest();

        // The Location header is built from the action name "GetById". This relies on MVC
        // stripping the Async suffix from GetByIdAsync, so renaming that method breaks URL
        // generation here.
        return TypedResults.Created(Url.Action("GetById", new { id = entityFromDb.Id })!);
    }


    /// <summary>
    /// Verändert die Verbindungsdetails wie URL/Host, Port, Anmeldedaten, etc der LdapVerbindung
    /// </summary>
    /// <param name="id">Id der LdapVerbindung</param>
    [HttpPut("{id}/connection")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungBearbeiten)]
    public async Task<NoContent> PutConnectionAsync(long id, [FromBody] LdapVerbindungBasicDTO entity)
    {
        if (entity is null) throw new ObjectIsNull();

        // Only the basic connection fields are sent. Both PUT endpoints pass specialFlag:
        // true, so this one shares its update path with the full update.
        await _ldapVerbindungenManager.UpdateAsync(
                id,
                entity,
                specialFlag: true,
                ApiEnvironment.GetUserPrincipal(),
                withTransaction: true);

        return TypedResults.NoContent();
    }


    /// <summary>
    /// Aktualisiert die komplette LdapVerbindung, inkl. Verbindungsdetails und LDAP-Importeinstellungen.
    /// </summary>
    /// <param name="id">Id der LdapVerbindung</param>
    [HttpPut("{id}")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungBearbeiten)]
    public async Task<NoContent> PutAsync(long id, [FromBody] LdapVerbindungDTO entity)
    {
        if (entity is null) throw new ObjectIsNull();

        await _ldapVerbindungenManager.UpdateAsync(
                id,
                entity,
                specialFlag: true,
                ApiEnvironment.GetUserPrincipal(),
                withTransaction: true);

        return TypedResults.NoContent();
    }


    /// <summary>
    /// Aktiviert oder deaktiviert diese LdapVerbindung. Wird dieses LdapVerbindung aktiviert, werden alle
    /// anderen deaktiviert, da immer nur eine aktives LDAP-Verbindungsprofil existieren darf.
    /// </summary>
    /// <param name="id">Id des LDAP-Verbindungsprofils</param>
    /// <param name="active">True, wenn das Profil aktiviert werden soll, sonst false zum deaktivieren des Profils</param>
    [HttpPut("{id}/active")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungBearbeiten)]
    public async Task<JsonOkResult<LdapVerbindungDTO>> PutActiveAsync(long id, bool active)
    {
        // The stored profile is loaded and only Active is changed. All other fields therefore keep
        // their saved values, and an unknown id fails before any update.
        _ = await _ldapVerbindungenManager.GetByIdExternalAsync(id) is { } entity
                ? entity
                : throw new ObjectIsNull();

        entity.Active = active;

        // specialFlag is passed as true for both activating and deactivating.
        await _ldapVerbindungenManager.UpdateAsync(id, entity, true, ApiEnvironment.GetUserPrincipal(), true);

        // The DTO is read again after saving so the response reflects the state stored by the
        // manager, not the entity modified above.
        var dto = await _ldapVerbindungenManager.GetByIdDtoAsync(id);

        return TypedResults.Ok(dto, SerializerContext.LdapVerbindungDTO);
    }


    /// <summary>
    /// Löscht ein LDAP-Verbindungsprofil.
    /// </summary>
    /// <param name="id">Id der LdapVerbindung</param>
    [HttpDelete("{id}", Order = 11)]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungLoeschen)]
    public async Task<NoContent> DeleteAsync(long id)
    {
        // Existence is checked first, so DeleteAsync always receives an entity and an unknown id
        // ends in ObjectIsNull.
        _ = await _ldapVerbindungenManager.GetByIdExternalAsync(id) is { } obj
                ? obj
                : throw new ObjectIsNull();

        await _ldapVerbindungenManager.DeleteAsync(
                obj,
                ApiEnvironment.GetUserPrincipal(),
                GlobalEnums.AktionsTyp.Geloescht,
                withTransaction: true);

        return TypedResults.NoContent();
    }


    /// <summary>
    /// Testet eine LDAP-Verbindung. Wird <paramref name="id"/> angegeben, wird die existierende LDAP-Verbindung verwendet,
    /// falls <paramref name="temporaereLdapVerbindung"/> nicht <c>null</c> ist, wird die temporäre LDAP-Verbindung verwendet,
    /// ansonsten wird der erste Eintrag aus der <see cref="LdapVerbindung"/>-Tabelle verwendet.
    /// <para>Falls <paramref name="temporaereLdapVerbindung"/> angegeben wird, muss <b>nicht</b> die Id-Eigenschaft angegeben werden!</para>
    /// </summary>
    /// <param name="id">Id der zu testenden Verbindung aus der <see cref="LdapVerbindung"/>-Tabelle.</param>
    /// <param name="temporaereLdapVerbindung">Die temporäre Ldap-Verbindung, falls die Einstellungen einer existierenden Verbindung noch nicht gespeichert wurden, jedoch getestet werden sollen. 
    /// Hat der <paramref name="temporaereLdapVerbindung"/> eine gültige Id, wird die <paramref name="id"/> ignoriert.</param>
    [HttpPost("test")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungBearbeiten)]
    public async Task<JsonOkResult<string>> CheckConnectionAsync(long? id, LdapVerbindungBasicDTO? temporaereLdapVerbindung)
    {
        // Precedence is: the temporary connection if the conversion yields one, otherwise the
        // profile with the given id, otherwise the one returned by GetAsync. If the chosen source
        // yields null, ObjectNotFound is thrown. A given id never falls back to GetAsync.
        var ldapVerbindung = (temporaereLdapVerbindung.As<ILdapVerbindung>()) ??
                             ((id is null)
                                ? await _ldapVerbindungenManager.GetAsync()
                                : await _ldapVerbindungenManager.GetByIdExternalAsync(id.Value)) ??
                             throw new ObjectNotFound();

        // The worker result is returned as a plain JSON string, not as a structured DTO.
        var erg = await _ldapWorker.CheckConnectionAsync(ldapVerbindung);

        return TypedResults.Ok(erg, SerializerContext.String);
    }


    /// <summary>
    /// Gibt, abhängig von der <paramref name="groupIdentifierAttribute"/>, alle Attribute zurück, die von der aktiven LDAP-Verbindung unterstützt werden (wie 
    /// bluecontrol-, Azure- und Windows-Attribute). Nicht unterstütze Attribute werden jedoch <b>nicht</b> zurückgegeben.
    /// </summary>
    [HttpPost("{id}/details")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungAnzeigen)]
    public async Task<JsonOkResult<LdapDetailsDTO>> GetDetailsAsync(long id, string? groupIdentifierAttribute = null)
    {
        // A null groupIdentifierAttribute is passed on unchanged to the worker.
        var ldapVerbindung = await _ldapVerbindungenManager.GetByIdExternalAsync(id) ?? throw new ObjectNotFound();

        var erg = await _ldapWorker.GetDetailsAsync(ldapVerbindung, groupIdentifierAttribute);
        return TypedResults.Ok(erg, SerializerContext.LdapDetailsDTO);
    }


    /// <summary>
    /// Führt einen vollständigen Import der Benutzer aus dem LDAP-Server durch. Übersteigt die Anzahl der zurückgegebenen
    /// Benutzer die konfigurierte Limitierung wird eine Exception geworfen, wogegen der Import aller LdapGruppen ebenfalls
    /// flexibel konfiguriert werden kann.
    /// </summary>
    /// <param name="id">Id der LdapVerbindung.</param>
    [HttpPost("{id}/performImport")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapImportStarten)]
    public async Task<NoContent> PerformImportAsync(long id)
    {
        // The profile is looked up by id, so the import runs for the requested profile whether or
        // not it is marked active.
        var ldapVerbindung = await _ldapVerbindungenManager.GetByIdExternalAsync(id) ?? throw new ObjectNotFound();
        await _ldapWorker.PerformImportAsync(ldapVerbindung);
        return TypedResults.NoContent();
    }


    /// <summary>
    /// Ändert den BenutzerIdentifier für jeden Ldap-Benutzer, der <b>nicht</b> gelöscht wurde (kann umkehrbar gemacht werden).
    /// </summary>
    /// <param name="id">Id der LdapVerbindung.</param>
    /// <param name="newUserIdentifierAttribute">Falls eine explizite Auswahl getroffen werden soll, welches Attribut, s. <see cref="AttributeConstants"/>, als 
    /// UserIdentifier für Ldap-Benutzer dienen soll, muss der ReadOnly-Name angegeben werden. Diese finden sich in den Eigenschafte <see cref="LdapDetailsDTO.Attributes"/>.</param>
    [HttpPost("{id}/performUserIdentifierChange")]
    [ProducesResponseType<StandardErrorDto>(400, "application/json")]
    [ProducesResponseType<StandardErrorDto>(404, "application/json")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapImportStarten)]
    public async Task<NoContent> PerformUserIdentifierChangeAsync(long id, [FromQuery] string? newUserIdentifierAttribute)
    {
        // Besides LdapImportStarten from the attribute, this action also requires
        // LdapVerbindungBearbeiten. The second check is done here at runtime because the attribute
        // names only one permission.
        var berechtigungenManager = ApiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>();
        var hasBerechtigung = await berechtigungenManager.IsBenutzerBerechtigtAsync(BerechtigungsobjektId.LdapVerbindungBearbeiten);
        if(!hasBerechtigung) throw new UserHasNotTheAuthorization();

        // The permission check comes first, so a user without LdapVerbindungBearbeiten gets the
        // authorization error even for an unknown id.
        var ldapVerbindung = await _ldapVerbindungenManager.GetByIdExternalAsync(id);
        if (ldapVerbindung is null) throw new ObjectNotFound();

        // A null newUserIdentifierAttribute is passed on to the worker as is.
        await _ldapWorker.PerformUserIdentifierChangeAsync(ldapVerbindung, newUserIdentifierAttribute);
        return TypedResults.NoContent();
    }


    /// <summary>
    /// Uniqueness check for the Bezeichnung of a profile, used before create or rename.
    /// </summary>
    [HttpPost("exists/Bezeichnung")]
    [CheckBerechtigung(BerechtigungsobjektId.LdapVerbindungAnzeigen)]
    public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(UniqueCheckRequestDTO<string> query, CancellationToken cancellationToken)
    {
        // This is an exact equality filter evaluated by the database, so case sensitivity depends
        // on its collation. The id of a matching profile is returned, and if there is no match
        // FromOptional reports the value as free.
        var id = await _ldapVerbindungenManager.EntityDbSet.GetIdWithFilterAsync(e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);
        return TypedResults.Ok(UniqueCheckResultDTO.FromOptional(query.QueriedValue, id), SerializerContext.UniqueCheckResultDTOString);
    }
}
