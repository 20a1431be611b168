/*
 * Serves read endpoints for VN commands in three flavours: a combined list, global commands and
 * local commands. The global and local controllers extend ReadController but take its GetItems out
 * of routing and expose their own list endpoints with typed query parameters. Each endpoint hands
 * the query to its manager and writes the result with a source-generated serializer type info from
 * SerializerContext. The local controller can also add or remove identification media on a
 * command. Each of those two requests loads the command entity with its Identmedien collection,
 * changes that collection, saves only when something changed, and then re-reads the command as a
 * DTO for the response.
 */
using System.ComponentModel.DataAnnotations;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.ApiControllers
{
    /// <summary>
    /// VN-Befehle
    /// </summary>
    [ApiController]
    [Route("api/vnBefehl")]
    public sealed class VnBefehleController(IApiEnvironment apiEnv, IVnBefehleManager manager) : FrontendControllerBase(apiEnv)
    {
        /// <summary>Liste der VN-Befehle</summary>
        [HttpGet]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BefehleAnzeigen)]
        public async Task<JsonOkResult<PagedResult<VnBefehlDTO>>> GetItemsAsync([FromQuery] VnBefehlDTO.CombinedListQueryParameters queryParameters)
        {
            // Filtering, sorting and paging from the bound query parameters are applied by the
            // manager; the controller only passes them on.
            PagedResult<VnBefehlDTO> result = await manager.GetItemsAsync(queryParameters);
            // The explicit JsonTypeInfo ties serialization to SerializerContext, so any new DTO
            // returned here also needs an entry there.
            return TypedResults.Ok(result, SerializerContext.PagedResultVnBefehlDTO);
        }

        /// <summary>Liste der VN-Befehle mit AenderungStatus-Feldern</summary>
        [HttpGet("status")]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BefehleAnzeigen)]
        public async Task<JsonOkResult<PagedResult<VnBefehlMitAenderungStatusDTO>>> GetItemsMitAenderungStatusAsync([FromQuery] VnBefehlDTO.CombinedListQueryParameters queryParameters)
        {
            // Same query parameters as the plain list, but the manager returns items that also
            // carry the change-status fields.
            PagedResult<VnBefehlMitAenderungStatusDTO> result = await manager.GetItemsMitAenderungStatusAsync(queryParameters);
            return TypedResults.Ok(result, SerializerContext.PagedResultVnBefehlMitAenderungStatusDTO);
        }
    }

    /// <summary>
    /// VN-Befehle global
    /// </summary>
    [ApiController]
    [Route("api/vnBefehl/global")]
    public sealed class VnBefehleGlobalController(IApiEnvironment apiEnv, IVnBefehleGlobalManager manager) : ReadController<VnBefehlGlobal, VnBefehlGlobalDTO>(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BefehleAnzeigen)
    {
        /// <inheritdoc />
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<VnBefehlGlobalDTO> TypeInfoSingleResult => SerializerContext.VnBefehlGlobalDTO;

        /// <inheritdoc />
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<VnBefehlGlobalDTO>> TypeInfoPagedResult => SerializerContext.PagedResultVnBefehlGlobalDTO;

        /// <summary>Liest einen Eintrag nach ID inklusive AenderungStatus-Felder</summary>
        [HttpGet("{id}/status")]
        public async Task<Results<JsonOkResult<VnBefehlGlobalMitAenderungStatusDTO>, ForbidHttpResult, NotFound>> GetByIdMitAenderungStatusAsync(long id)
        {
            // The manager returns null when no entry with this ID is found.
            VnBefehlGlobalMitAenderungStatusDTO? result = await manager.GetByIdWithStatusDtoAsync(id);
            // This endpoint has no CheckBerechtigung attribute, so the group permission check here
            // is its only authorization. It runs first and receives the result as read, possibly
            // null. Only when it passes does a null result become 404.
            if (!CheckBenutzergruppenBerechtigungGetById(result))
                return TypedResults.Forbid();
            if (result == null)
                return TypedResults.NotFound();
            // Not reached with null, because the check above has already answered NotFound.
            return TypedResults.Ok(result, SerializerContext.VnBefehlGlobalMitAenderungStatusDTO);
        }

        #region Übergeordnete Endpunkte als nonAction deklarieren

        /// <summary>
        /// NonAction removes the inherited GetItems from routing, so the GET on this controller's
        /// base route reaches GetItemsAsync. If the override is called directly from code, it only
        /// answers Forbid.
        /// </summary>
        [NonAction]
        public override Task<Results<JsonOkResult<PagedResult<VnBefehlGlobalDTO>>, ForbidHttpResult>> GetItems(string filterText, string sortBy, string? sort = null, int page = 0, int pageSize = 0)
            => Task.FromResult<Results<JsonOkResult<PagedResult<VnBefehlGlobalDTO>>, ForbidHttpResult>>(TypedResults.Forbid());

        #endregion

        /// <summary>Liste der Global-VN-Befehle</summary>
        [HttpGet]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BefehleAnzeigen)]
        public async Task<JsonOkResult<PagedResult<VnBefehlGlobalDTO>>> GetItemsAsync([FromQuery] VnBefehlGlobalDTO.ListQueryParameters queryParameters)
        {
            // Query parameters are the global-specific ListQueryParameters rather than the base
            // class's string arguments.
            PagedResult<VnBefehlGlobalDTO> result = await manager.GetItemsAsync(queryParameters);
            return TypedResults.Ok(result, SerializerContext.PagedResultVnBefehlGlobalDTO);
        }

        /// <summary>Liest Ident-Medien Liste zur ID</summary>
        /// <param name="id">ID des Eintrags</param>
        /// <param name="queryParameters">Abfrageparameter</param>
        /// <returns>PagedResult mit IDs und Texte zurück</returns>
        [HttpGet("{id:long}/identmedien")]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BefehleAnzeigen)]
        public async Task<JsonOkResult<PagedResult<VnBefehlGlobalIdentmediumDTO>>> GetIdentmedienItemsAsync(long id, [FromQuery] VnBefehlGlobalIdentmediumDTO.ListQueryParameters queryParameters)
        {
            // Lists the media linked to command id, paged and filtered by the manager using
            // queryParameters.
            PagedResult<VnBefehlGlobalIdentmediumDTO> result = await manager.GetIdentmedienItemsAsync(id, queryParameters);
            return TypedResults.Ok(result, SerializerContext.PagedResultVnBefehlGlobalIdentmediumDTO);
        }

        /// <summary>Liste der Antworten zum Befehl der Befehlsschnittstelle</summary>
        /// <param name="id">ID des Eintrags</param>
        /// <param name="queryParameters">Abfrageparameter</param>
        /// <returns>PagedResult mit IDs und Texte zurück</returns>
        [HttpGet("{id:long}/responses")]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BefehleAnzeigen)]
        public async Task<JsonOkResult<PagedResult<VnBefehlGlobalResponseDTO>>> GetResponseItemsAsync(long id, [FromQuery] VnBefehlGlobalResponseDTO.ListQueryParameters queryParameters)
        {
            // Lists the responses recorded for command id, paged by the manager.
            PagedResult<VnBefehlGlobalResponseDTO> result = await manager.GetResponseItemsAsync(id, queryParameters);
            return TypedResults.Ok(result, SerializerContext.PagedResultVnBefehlGlobalResponseDTO);
        }
    }

    /// <summary>
    /// VN-Befehle lokal
    /// </summary>
    [ApiController]
    [Route("api/vnBefehl/lokal")]
    public sealed class VnBefehleLocalController(IApiEnvironment apiEnv, IVnBefehleLocalManager manager) : ReadController<VnBefehlLocal, VnBefehlLocalDTO>(apiEnv, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BefehleAnzeigen)
    {
        /// <inheritdoc />
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<VnBefehlLocalDTO> TypeInfoSingleResult => SerializerContext.VnBefehlLocalDTO;

        /// <inheritdoc />
        protected override System.Text.Json.Serialization.Metadata.JsonTypeInfo<PagedResult<VnBefehlLocalDTO>> TypeInfoPagedResult => SerializerContext.PagedResultVnBefehlLocalDTO;

        /// <summary>Liest einen Eintrag nach ID inklusive AenderungStatus-Felder</summary>
        [HttpGet("{id}/status")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        public async Task<Results<JsonOkResult<VnBefehlLocalMitAenderungStatusDTO>, ForbidHttpResult, NotFound>> GetByIdMitAenderungStatusAsync(long id)
        {
            // Same flow as the global status endpoint: the manager read may return null.
            VnBefehlLocalMitAenderungStatusDTO? result = await manager.GetByIdWithStatusDtoAsync(id);
            // Permission is checked before the null test, so a failed check answers Forbid even
            // when the item is missing.
            if (!CheckBenutzergruppenBerechtigungGetById(result))
                return TypedResults.Forbid();
            if (result == null)
                return TypedResults.NotFound();
            return TypedResults.Ok(result, SerializerContext.VnBefehlLocalMitAenderungStatusDTO);
        }

        #region Übergeordnete Endpunkte als nonAction deklarieren

        /// <summary>
        /// Hides the inherited list action in the same way as the global controller, in favour of
        /// GetItemsAsync below.
        /// </summary>
        [NonAction]
        public override Task<Results<JsonOkResult<PagedResult<VnBefehlLocalDTO>>, ForbidHttpResult>> GetItems(string filterText, string sortBy, string? sort = null, int page = 0, int pageSize = 0)
            => Task.FromResult<Results<JsonOkResult<PagedResult<VnBefehlLocalDTO>>, ForbidHttpResult>>(TypedResults.Forbid());

        #endregion

        /// <summary>Liste der VN-Befehle lokal</summary>
        [HttpGet]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BefehleAnzeigen)]
        public async Task<JsonOkResult<PagedResult<VnBefehlLocalDTO>>> GetItemsAsync([FromQuery] VnBefehlLocalDTO.ListQueryParameters queryParameters)
        {
            // The manager applies the local ListQueryParameters.
            PagedResult<VnBefehlLocalDTO> result = await manager.GetItemsAsync(queryParameters);
            return TypedResults.Ok(result, SerializerContext.PagedResultVnBefehlLocalDTO);
        }

        /// <summary>Liest Ident-Medien Liste zur ID</summary>
        /// <param name="id">ID des Eintrags</param>
        /// <param name="queryParameters">Abfrageparameter</param>
        /// <returns>PagedResult mit IDs und Texte zurück</returns>
        [HttpGet("{id:long}/identmedien")]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BefehleAnzeigen)]
        public async Task<JsonOkResult<PagedResult<VnBefehlLocalIdentmediumDTO>>> GetIdentmedienItemsAsync(long id, [FromQuery] VnBefehlLocalIdentmediumDTO.ListQueryParameters queryParameters)
        {
            // Reads the linked media of a local command through the manager.
            PagedResult<VnBefehlLocalIdentmediumDTO> result = await manager.GetIdentmedienItemsAsync(id, queryParameters);
            return TypedResults.Ok(result, SerializerContext.PagedResultVnBefehlLocalIdentmediumDTO);
        }

        /// <summary>Hinzufügen eines Identmediums zum VN-Befehl</summary>
        /// <remarks>Es werden nur Schließmedien mit Aufbuchung hinzugefügt; die Aufbuchung erfolgt mit der nächsten AID des Mediums.</remarks>
        /// <param name="id">ID des Befehls</param>
        /// <param name="identmedienIds">Liste der IDs der Schließmedien</param>
        /// <returns>Aktualisisierten Kommandos zurück</returns>
        [HttpPut("{id:long}/identmedien")]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenFreigeben)]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        public async Task<JsonOkResult<VnBefehlLocalDTO>> AddIdentmedienToCommandAsync([Required] long id, [FromBody, Required] HashSet<long> identmedienIds)
        {
            // The tracked entity is needed, not a DTO, because its collection is changed and saved
            // below. A missing command ends the request with ObjectIsNull.
            VnBefehlLocal cmd = await manager.GetByIdExternalAsync(id)
                ?? throw new Autogenerated.CustomException.ObjectIsNull();
            // Identmedien must be loaded before the duplicate filter below. Otherwise existing
            // links would be missed and added a second time.
            await ApiEnvironment.DbContext.EnsureCollectionLoadedAsync(cmd, vb => vb.Identmedien);
            // Removes IDs that are already linked from the request set itself. For example, a
            // request of {5,7,9} on a command that already has 7 leaves {5,9}. Duplicate IDs in
            // the body already collapse in the HashSet.
            identmedienIds.ExceptWith(cmd.Identmedien.Select(im => im.IdentmediumId));
            // If every requested medium is already linked, nothing is saved and the current state
            // is returned.
            if (identmedienIds.Count > 0)
            {
                // The locking-media manager is resolved per call from the environment rather than
                // injected through the constructor.
                Interface.DataManager.ISchliessmedienManager smManager = ApiEnvironment.ResolveService<Interface.DataManager.ISchliessmedienManager>();
                // IDs that the manager cannot find are simply absent from the returned list, which
                // is keyed by ID.
                SortedList<long, Schliessmedium> smList = await smManager.GetByIdsExternalAsync(identmedienIds);
                // The loop walks backwards so that RemoveAt does not shift entries that have not
                // yet been visited. It drops media without Aufbuchung.
                for (int i = smList.Count - 1; i >= 0; i--)
                    if (!smList.GetValueAtIndex(i).Aufbuchung)
                        smList.RemoveAt(i);
                // Any unknown ID, or any medium without Aufbuchung, makes the list shorter than
                // the request, and the whole request fails before anything is added. For example,
                // with {5,9} where 9 lacks Aufbuchung, one entry remains, 1 < 2, and the request
                // throws.
                if (smList.Count < identmedienIds.Count)
                    throw new Autogenerated.CustomException.ObjectIsNull();

                // Each new link sets both the navigation and the foreign key. It books at the
                // medium's next AID: an AId of 41 gives AufbuchungMitAid 42.
                foreach (Schliessmedium sm in smList.Values)
                    cmd.Identmedien.Add(new VnBefehlLocalIdentmedium()
                    {
                        Identmedium = sm,
                        IdentmediumId = sm.Id,
                        AufbuchungMitAid = sm.AId + 1
                    });
                // Saves the changed command with the current user's principal. Reached only when
                // at least one medium was added.
                await manager.UpdateAsync(id, cmd, true, ApiEnvironment.GetUserPrincipal(), true);
            }
            // Re-reading as a DTO returns the saved state, also when no change was made.
            VnBefehlLocalDTO result = await manager.GetByIdDtoAsync(id);
            return TypedResults.Ok(result, SerializerContext.VnBefehlLocalDTO);
        }

        /// <summary>Entferne ein Identmedium vom VN-Befehl</summary>
        /// <remarks>Nur Schließmedien, welche weder aufgebucht noch ausgeführt wurden, werden aus der Liste entfernt.</remarks>
        /// <param name="id">ID des Befehls</param>
        /// <param name="identmedienIds">Liste der IDs der Schließmedien</param>
        /// <returns>Aktualisisierten Kommandos zurück</returns>
        [HttpDelete("{id:long}/identmedien")]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.AenderungenFreigeben)]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        public async Task<JsonOkResult<VnBefehlLocalDTO>> DeleteIdentmedienFromCommandAsync([Required] long id, [FromBody, Required] HashSet<long> identmedienIds)
        {
            // Same lookup as when adding: a missing command raises ObjectIsNull.
            VnBefehlLocal cmd = await manager.GetByIdExternalAsync(id) ?? throw new Autogenerated.CustomException.ObjectIsNull();
            // The collection must be loaded, or RemoveAll would see nothing to remove.
            await ApiEnvironment.DbContext.EnsureCollectionLoadedAsync(cmd, vb => vb.Identmedien);
            // The count before removal shows afterwards whether anything was actually removed.
            int oldCount = cmd.Identmedien.Count;
            // A command without linked media skips straight to the response.
            if (oldCount > 0)
            {
                // An entry is removed only if it is requested, not booked up and not executed.
                // Requested IDs that are booked, executed or not linked are ignored without error.
                // For example, with 5 unbooked, 7 booked and a request of {5,7,8}, only 5 goes.
                cmd.Identmedien.RemoveAll(im =>
                    im.BookUpTime == null && im.ExecutionTime == null && identmedienIds.Contains(im.IdentmediumId));
                // Saves only when the count shrank, which avoids an update for a request that
                // changes nothing.
                if (oldCount != cmd.Identmedien.Count)
                    await manager.UpdateAsync(id, cmd, true, ApiEnvironment.GetUserPrincipal(), true);
            }
            // Returns the command as stored, whether or not anything was removed.
            VnBefehlLocalDTO result = await manager.GetByIdDtoAsync(id);
            return TypedResults.Ok(result, SerializerContext.VnBefehlLocalDTO);
        }
    }
}
