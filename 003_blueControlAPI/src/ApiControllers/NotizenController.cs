using blueControlAPI.Interface.DataManager;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using Microsoft.AspNetCore.Mvc;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Http.HttpResults;
using System.Text.Json.Serialization.Metadata;
using blueControlAPI.Helper;

namespace blueControlAPI.ApiControllers
{
    /// <summary>
    /// Controller für Notizen
    /// </summary>
    [ApiController]
    [Route("api/notizen")]
    public sealed class NotizenController(IApiEnvironment apiEnvironment, INotizenManager manager) : LegacyCRUDController<Notiz, NotizDTO>(apiEnvironment, manager, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.NotizenBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.NotizenAnzeigen, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.NotizenBearbeiten, BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.NotizenBearbeiten)
    {
        /// <summary>
        /// Kept as INotizenManager so the Notiz-specific add and update methods can be called.
        /// </summary>
        private readonly INotizenManager _manager = manager;

        protected override JsonTypeInfo<NotizDTO> TypeInfoSingleResult => SerializerContext.NotizDTO;

        protected override JsonTypeInfo<PagedResult<NotizDTO>> TypeInfoPagedResult => SerializerContext.PagedResultNotizDTO;

        protected override JsonTypeInfo<List<NotizDTO>> TypeInfoListResult => SerializerContext.ListNotizDTO;

        /// <summary>
        /// Legt eine neue Notiz an
        /// </summary>
        /// <param name="notiz">Notiz die angelegt werden soll</param>
        /// <returns>IActionResult 201 Created wenn erfolgreich</returns>
        [HttpPost]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        public new async Task<CreatedAtRoute<NotizDTO>> PostAsync([FromBody] NotizDTO notiz)
        {
            // PostAsync hides the base method with new rather than overriding it, so a call made
            // through the base type runs the base version.
            var record = await _manager.AddNotizAsync(notiz);
            // The Location header is built from the route named "GetById" and the new record's Id;
            // that route name must stay in step with the route it refers to.
            return TypedResults.CreatedAtRoute(record, "GetById", new { Id = record.Id });
        }


        /// <summary>
        /// Eine notiz updaten
        /// </summary>
        /// <param name="id">Id der notiz die updated werden soll</param>
        /// <param name="notiz">Die notiz mit der die alte notiz geupdated werden soll</param>
        /// <returns>IActionResult 204 NoContent wenn erfolgreich</returns>
        [HttpPut("{id}")]
        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        public override async Task<Results<NoContent, ForbidHttpResult, NotFound>> Put(long id, [FromBody] NotizDTO notiz)
        {
            // The id from the route overwrites any id in the body, so the update always targets
            // the record named in the URL.
            notiz.Id = id;
            await _manager.UpdateNotizAsync(notiz);
            return TypedResults.NoContent();
        }

    }
}
