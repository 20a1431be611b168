using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Worker;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mime;
using System.Threading.Tasks;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/tuerkomponenten/online")]
    public sealed class TuerkomponentenOnlineController : FrontendControllerBase
    {
        /// <inheritdoc />
        public TuerkomponentenOnlineController(IApiEnvironment apiEnvironment, IBenutzergruppeBerechtigungenManager benutzergruppeBerechtigungenManager, IOnlineTuerkomponentenManager onlineTuerkomponentenManager, ITuerkomponentenManager tuerkomponentenManager) : base(apiEnvironment)
        {
            this._benutzergruppeBerechtigungenManager = benutzergruppeBerechtigungenManager;
            this._onlineTuerkomponentenManager = onlineTuerkomponentenManager;
            this._tuerkomponentenManager = tuerkomponentenManager;
        }

        /// <summary>
        /// Returns a prepared <see cref="TuerkomponenteDTO"/>. 
        /// </summary>
        /// <param name="tuerkomponentenArt">The <see cref="TuerkomponenteDTO.OnlineTuerkomponentenArt"/> to prepare.</param>
        /// <returns>A prepared <see cref="TuerkomponenteDTO"/>.</returns>
        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 400, MediaTypeNames.Application.Json)]
        [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenHinzufuegen)]
        [HttpGet("tuerkomponentePrepare/{tuerkomponentenArt}")]
        public JsonOkResult<TuerkomponenteDTO> TuerkomponenteVorbereiten(TuerkomponenteDTO.OnlineTuerkomponentenArt tuerkomponentenArt)
        {
            // Only prepares a DTO for the requested type. Nothing is persisted until it is posted.
            TuerkomponenteDTO retTuerkomponenteDTO = this._onlineTuerkomponentenManager.TuerkomponenteVorbereiten(tuerkomponentenArt);
            return TypedResults.Ok(retTuerkomponenteDTO, SerializerContext.TuerkomponenteDTO);
        }

        /// <summary>
        /// Initial synchronisation of an <see cref="TuerkomponenteDTO"/>. 
        /// </summary>
        /// <param name="onlineTuerkomponente">The <see cref="TuerkomponenteDTO"/> to synchronise.</param>
        /// <returns>The given <see cref="TuerkomponenteDTO"/>.</returns>
        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 400, MediaTypeNames.Application.Json)]
        [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenHinzufuegen)]
        [HttpPost("tuerkomponenteInit")]
        public JsonOkResult<TuerkomponenteDTO> Initialsynchronisierung([FromBody] TuerkomponenteDTO onlineTuerkomponente)
        {
            // Returns the posted DTO unchanged. Nothing is stored here; the license and permission
            // attributes are the only checks applied.
            return TypedResults.Ok(onlineTuerkomponente, SerializerContext.TuerkomponenteDTO);
        }

        /// <summary>
        /// Posts an <see cref="TuerkomponenteDTO"/> and returns the online <see cref="TuerkomponenteDTO"/> object.
        /// </summary>
        /// <param name="onlineTuerkomponente">The <see cref="TuerkomponenteDTO"/> object to post.</param>
        /// <returns>The online <see cref="TuerkomponenteDTO"/> on success.</returns>
        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 400, MediaTypeNames.Application.Json)]
        [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenHinzufuegen)]
        [HttpPost()]
        public async Task<JsonCreatedResult<TuerkomponenteDTO>> PostAsync([FromBody] TuerkomponenteDTO onlineTuerkomponente)
        {
            // Check if Aktornummern OK
            // If there is a new Aktor that we need, check if we already exceeded to limit for actors
            if(onlineTuerkomponente.AktorenList != null && onlineTuerkomponente.AktorenList.Count > 0)
            {
                // Resolved per request instead of injected, because it is needed only when actors
                // are posted.
                IAktorenManager aktorenManager = this.ApiEnvironment.ResolveService<IAktorenManager>();
                LimitStatusDTO limitStatus = await aktorenManager.GetAktorenLimitStatusAsync();

                // Overwrites the current count from the manager with the highest requested
                // Aktornummer below 2000000, so LimitReached is judged against that number and not
                // against stored actors. Example: numbers 1000005 and 2000010 give Current
                // 1000005. If every number is 2000000 or above, Max over the empty sequence of
                // nullable longs yields null and Current becomes 0.
                limitStatus.Current = (uint)(onlineTuerkomponente.AktorenList
                    .Select(a => (long?)a.Aktornummer)
                    .Where(a => a < 2000000) // All Aktors with nummer 1xxxxxx are NO extern aktors so we dont take them in account
                    .Max() ?? 0);

                // Thrown before anything is written, so a component whose actor numbers exceed the
                // limit is never created.
                if (limitStatus.LimitReached)
                {
                    MaxAktornumberReached maxAktornumberReachedCustomException = Helper.Exceptions.MaxNumberOfAktorenReachedCustomExceptionBuilder.Build(ApiEnvironment.Loc, limitStatus.Limit);
                    throw maxAktornumberReachedCustomException;
                }
            }

            // Reached only when there are no actors or the limit is not reached. The Location
            // header points to GetById on the general tuerkomponenten controller, using the Id the
            // manager assigned.
            TuerkomponenteDTO retTuerkomponenteDTO = await this._onlineTuerkomponentenManager.AddOnlineTuerkomponenteAsync(onlineTuerkomponente);
            return TypedResults.Created(
                uri: this.Url.Action("GetById", new { controller = "tuerkomponenten", id = retTuerkomponenteDTO.Id}),
                value: retTuerkomponenteDTO,
                jsonTypeInfo: SerializerContext.TuerkomponenteDTO);
        }

        /// <summary>
        /// Asynchronously updates a TuerkomponenteDTO with the specified identifier using the provided update information.
        /// </summary>
        /// <remarks>The operation requires that the caller has the TuerkomponentenBearbeiten permission and that the Advanced system license is active. Changing the door assignment additionally requires the TuerkomponenteDepotZuordnen permission.</remarks>
        /// <param name="id">The unique identifier of the TuerkomponenteDTO to update.</param>
        /// <param name="onlineTuerkomponente">An object containing the values of the TuerkomponenteDTO.</param>
        /// <returns>A result indicating the outcome of the update operation. Returns HTTP 204 No Content if the update succeeds, HTTP 404 Not Found if the specified resource does not exist, or HTTP 403 Forbidden if the caller may not change the door assignment.</returns>
        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 400, MediaTypeNames.Application.Json)]
        [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]      
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenBearbeiten)]
        [HttpPut("{id}")]
        public async Task<Results<NoContent, NotFound, ForbidHttpResult>> PutAsync(long id, [FromBody] TuerkomponenteDTO onlineTuerkomponente)
        {
            // Loads the stored component first, so the old TuerId is known before the request
            // replaces anything. An unknown id returns 404 before any transaction is opened.
            Datamodell.DbModell.Tuerkomponente? tuerDe = await this._tuerkomponentenManager.GetByIdExternalAsync(id);
            if (tuerDe == null)
            {
                return TypedResults.NotFound();
            }

            // The update and the door or depot move must succeed or fail together. Without this
            // transaction a failed reassignment would leave the component updated but still on its
            // old door.
            await using IDbContextTransaction trans = await ApiEnvironment.DbContext.Database.BeginTransactionAsync();

            // The id from the route always wins over any Id sent in the body.
            onlineTuerkomponente.Id = id;
            long? neueTuerId = onlineTuerkomponente.TuerId;
            // A differing TuerId means the caller wants to move the component between a door and
            // the depot, or to another door. Null on either side counts as a value, so a null
            // request against an assigned door also takes this path.
            if (!Nullable.Equals(neueTuerId, tuerDe.TuerId))
            {
                if (!await _benutzergruppeBerechtigungenManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponenteDepotZuordnen))
                {
                    // Returning here disposes the transaction without a commit, so nothing is
                    // changed. The main permission attribute alone does not allow reassigning
                    // doors.
                    return TypedResults.Forbid();
                }

                // The stored TuerId and Depot are copied back into the request so that the plain
                // update leaves the assignment untouched. The move is then done only by the
                // dedicated calls after the update, which apply their own rules.
                onlineTuerkomponente.TuerId = tuerDe.TuerId;
                onlineTuerkomponente.Depot  = tuerDe.Depot;
            }

            // Must run before the reassignment, because the request now carries the old TuerId and
            // Depot. Running it afterwards would write the old assignment back over the new one.
            await this._onlineTuerkomponentenManager.UpdateOnlineTuerkomponenteAsync(onlineTuerkomponente);

            // Compares against the value saved in neueTuerId before the request was overwritten,
            // since onlineTuerkomponente.TuerId now equals the stored value.
            if(!Nullable.Equals(neueTuerId, tuerDe.TuerId))
            {
                // A null target TuerId means the component goes back to the depot and not to
                // another door.
                if (neueTuerId.HasValue)
                {
                    await this._tuerkomponentenManager.TuerkomponenteTuerZuordnungAsync(
                        id,
                        neueTuerId.Value,
                        ApiEnvironment.GetUserPrincipal()
                    );
                }
                else
                {
                    // neutralize is false, so the component is moved without being cleared for
                    // reuse. The mandant Id may be null when no mandant is resolved.
                    await this._tuerkomponentenManager.TuerkomponenteToDepotAsync(
                        id,
                        neutralize: false,
                        ApiEnvironment.GetUserPrincipal(),
                        ApiEnvironment.GetMandant()?.Id);
                }
            }

            // Only reached when every step succeeded. An exception before this point leaves the
            // transaction uncommitted, and it is rolled back when disposed.
            await trans.CommitAsync();
            return TypedResults.NoContent();
        }

        /// <summary>
        /// Update online child components with AufbuchkalenderBetrieb.
        /// </summary>
        /// <returns>Count of updated components</returns>
        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 400, MediaTypeNames.Application.Json)]
        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 404, MediaTypeNames.Application.Json)]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenBearbeiten)]
        [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
        [HttpPost("update-aufbuchkalender")]
        public async Task<JsonOkResult<int>> UpdateAufbuchkalenderAsync([FromQuery] bool onlyIfNeeded)
        {
            TransaktionenWorker transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            // With onlyIfNeeded set, the worker decides which components to skip. The returned
            // count is passed straight through to the client.
            int retCount = await transaktionenWorker.ErzeugeAufbuchkalenderTransaktionenAsync(onlyIfNeeded);

            return TypedResults.Ok(retCount, SerializerContext.Int32);
        }

        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 400, MediaTypeNames.Application.Json)]
        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 404, MediaTypeNames.Application.Json)]
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenTransaktionenAbschliessen)]
        [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)]
        [HttpPost("{id}/close-transactions")]
        public async Task<Microsoft.AspNetCore.Http.HttpResults.NoContent> CloseTransactionsAsync(long id)
        {
            TransaktionenWorker transaktionenWorker = new TransaktionenWorker(ApiEnvironment);
            // Closes the pending transactions of the component with this id. Nothing is returned,
            // so the client learns no count.
            await transaktionenWorker.CloseAllTapTransactionsAsync(id);
            return TypedResults.NoContent();
        }

        /// <summary>
        /// Returns a prepared <see cref="TouchTerminalDTO"/>. 
        /// </summary>
        /// <returns>A prepared <see cref="TouchTerminalDTO"/>.</returns>
        [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)] // Online-Terminals benötigen mindestens Advanced
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenBearbeiten)]
        [HttpGet("touch-terminal-prepare")]
        public JsonOkResult<TouchTerminalSetDTO> TouchTerminalVorbereiten()
        {
            // Serialized with the TouchTerminalSetDTO context, matching the declared return type,
            // although the manager returns a TouchTerminalDTO.
            TouchTerminalDTO retTouchTerminalDTO = this._onlineTuerkomponentenManager.GetDefaultTouchTerminalDTO();
            return TypedResults.Ok(retTouchTerminalDTO, SerializerContext.TouchTerminalSetDTO);
        }

        /// <summary>
        /// Attach a <see cref="TouchTerminalDTO"/> to a <see cref="TuerkomponenteDTO"/>.
        /// </summary>
        /// <param name="id">Identification of the <see cref="TuerkomponenteDTO"/>.</param>
        /// <param name="touchTerminal">The <see cref="TouchTerminalDTO"/> to attach.</param>
        /// <returns>The <see cref="TuerkomponenteDTO"/> with the attached <see cref="TouchTerminalDTO"/>.</returns>
        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 400, MediaTypeNames.Application.Json)]
        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 404, MediaTypeNames.Application.Json)] // if no terminal with given id could be found
        [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)] // Online-Terminals benötigen mindestens Advanced
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenBearbeiten)]
        [HttpPost("{id}/touch-terminal")]
        public async Task<JsonOkResult<TuerkomponenteDTO>> AttachTouchTerminalAsync(long id, [FromBody] TouchTerminalSetDTO touchTerminal)
        {
            TouchTerminalWorker touchTerminalWorker = new TouchTerminalWorker(ApiEnvironment);
            await touchTerminalWorker.AttachTouchTerminalAsync(id, touchTerminal);

            // Reloads the component after attaching, so the response shows the stored state
            // including the terminal. The cast assumes the manager returns a TuerkomponenteDTO for
            // this id.
            TuerkomponenteDTO result = await this._tuerkomponentenManager.GetByIdDtoAsync(id);
            return TypedResults.Ok(result, SerializerContext.TuerkomponenteDTO);
        }

        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 400, MediaTypeNames.Application.Json)]
        [ProducesResponseType(typeof(Datamodell.DTO.StandardErrorDto), 404, MediaTypeNames.Application.Json)]  // if no terminal with given id could be found
        [CheckSystemLizenz(LizenzDTO.Basislizenzen.Advanced)] // Online-Terminals benötigen mindestens Advanced
        [CheckBerechtigung(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerkomponentenBearbeiten)]
        [HttpDelete("{id}/touch-terminal")]
        public async Task<JsonOkResult<TuerkomponenteDTO>> RemoveTouchTerminalAsync(long id)
        {
            TouchTerminalWorker touchTerminalWorker = new TouchTerminalWorker(ApiEnvironment);
            await touchTerminalWorker.RemoveTouchTerminalAsync(id);

            // Reloads after removal, so the response reflects the component without its terminal.
            TuerkomponenteDTO result = await this._tuerkomponentenManager.GetByIdDtoAsync(id);
            return TypedResults.Ok(result, SerializerContext.TuerkomponenteDTO);
        }

        private readonly IBenutzergruppeBerechtigungenManager _benutzergruppeBerechtigungenManager;
        private readonly IOnlineTuerkomponentenManager _onlineTuerkomponentenManager;
        private readonly ITuerkomponentenManager _tuerkomponentenManager;
    }
}
