/*
 * Serves the permission matrix over HTTP: several list endpoints each return one paged pairing of
 * the matrix, and one endpoint creates assignments. Each list endpoint first checks the caller's
 * right to view the person matrix, then checks rights for the filters the request uses, and only
 * then asks the permission data manager for a paged result. That result is serialized through the
 * matching serializer context entry. The assignment endpoint checks an edit right for each kind of
 * list that has entries and passes all lists to the assignment worker. It rethrows the first error
 * reported for any item and notifies the change worker only when no item failed.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Helper.Extensions;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;

namespace blueControlAPI.ApiControllers
{
    [Route("api/berechtigungen")]
    [ApiController]
    public sealed class BerechtigungenController : FrontendControllerBase
    {
        /// <summary>
        /// Supplies the paged matrix queries that every list endpoint forwards to.
        /// </summary>
        private readonly IBerechtigungenManager _berechtigungenManager;
        /// <summary>
        /// Used only after a successful assignment, to announce the changed transaction status.
        /// </summary>
        private readonly IAenderungenWorker _aenderungenWorker;
        /// <summary>
        /// Performs the actual assignment of all submitted lists in one call.
        /// </summary>
        private readonly IBerechtigungenZuordnenWorker _berechtigungenZuordnenWorker;

        public BerechtigungenController(IApiEnvironment apiEnvironment, IBerechtigungenManager berechtigungenManager, IAenderungenWorker aenderungenWorker, IBerechtigungenZuordnenWorker berechtigungenZuordnenWorker) : base(apiEnvironment)
        {
            _berechtigungenManager=berechtigungenManager;
            _aenderungenWorker=aenderungenWorker;
            _berechtigungenZuordnenWorker=berechtigungenZuordnenWorker;

            // The caller's permission checks come from a service resolved through the API
            // environment rather than from a constructor parameter; the property has no setter, so
            // this is its only assignment.
            BerechtigungsManager=apiEnvironment.ResolveService<IBenutzergruppeBerechtigungenManager>();
        }

        private IBenutzergruppeBerechtigungenManager BerechtigungsManager {get;}

        /// <summary>
        /// The same query type as the POST endpoints below, but bound from the query string instead
        /// of the request body.
        /// </summary>
        [HttpGet(Order = 1)]
        public async Task<Results<JsonOkResult<PagedResult<BerechtigungDTO>>, ForbidHttpResult>> GetItemsAsync([FromQuery] BerechtigungDTO.ListQueryParameters queryParameters)
        {
            // A missing view right yields 403 before the filter rights are checked or any data is
            // read.
            if(!await BerechtigungsManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen))
                return TypedResults.Forbid();

            // Even with the base right, each filter the caller sets needs its own right; see
            // CheckFilterRights.
            if(!CheckFilterRights(queryParameters))
                return TypedResults.Forbid();

            var erg=await _berechtigungenManager.GetItemsAsync(queryParameters);
            return TypedResults.Ok(erg, SerializerContext.PagedResultBerechtigungDTO);
        }

        /// <summary>
        /// Returns actor-to-group-building-block pairs, with the same two-step rights check as
        /// GetItemsAsync.
        /// </summary>
        [HttpPost("aktorToGsb")]
        public async Task<Results<JsonOkResult<PagedResult<AktorZuBerechtigungsgruppenbausteinDTO>>, ForbidHttpResult>> GetAktorToGsbItemsAsync([FromBody] BerechtigungDTO.ListQueryParameters queryParameters)
        {
            if(!await BerechtigungsManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen))
                return TypedResults.Forbid();

            if(!CheckFilterRights(queryParameters))
                return TypedResults.Forbid();

            var erg=await _berechtigungenManager.GetAktorZuBerechtigungsgruppenbausteinItemsAsync(queryParameters);
            return TypedResults.Ok(erg, SerializerContext.PagedResultAktorZuBerechtigungsgruppenbausteinDTO);
        }

        /// <summary>
        /// Returns actor-to-group pairs, guarded like the other list endpoints.
        /// </summary>
        [HttpPost("aktorToGs")]
        public async Task<Results<JsonOkResult<PagedResult<AktorZuBerechtigungsgruppeDTO>>, ForbidHttpResult>> GetAktorToGsItemsAsync([FromBody] BerechtigungDTO.ListQueryParameters queryParameters)
        {
            if(!await BerechtigungsManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen))
                return TypedResults.Forbid();

            if(!CheckFilterRights(queryParameters))
                return TypedResults.Forbid();

            var erg=await _berechtigungenManager.GetAktorZuBerechtigungsgruppeItemsAsync(queryParameters);
            return TypedResults.Ok(erg, SerializerContext.PagedResultAktorZuBerechtigungsgruppeDTO);
        }

        /// <summary>
        /// Returns group-building-block-to-group pairs, guarded like the other list endpoints.
        /// </summary>
        [HttpPost("gsbToGs")]
        public async Task<Results<JsonOkResult<PagedResult<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>>, ForbidHttpResult>> GetGsbToGsItemsAsync([FromBody] BerechtigungDTO.ListQueryParameters queryParameters)
        {
            if(!await BerechtigungsManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen))
                return TypedResults.Forbid();

            if(!CheckFilterRights(queryParameters))
                return TypedResults.Forbid();

            var erg=await _berechtigungenManager.GetBerechtigungsgruppenbausteinZuBerechtigungsgruppeItemsAsync(queryParameters);
            return TypedResults.Ok(erg, SerializerContext.PagedResultBerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO);
        }

        /// <summary>
        /// Returns group locking entries from the "imToGs" route, guarded like the other list
        /// endpoints.
        /// </summary>
        [HttpPost("imToGs")]
        public async Task<Results<JsonOkResult<PagedResult<GruppenschliessungDTO>>, ForbidHttpResult>> GetImToGsItemsAsync([FromBody] BerechtigungDTO.ListQueryParameters queryParameters)
        {
            if(!await BerechtigungsManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen))
                return TypedResults.Forbid();

            if(!CheckFilterRights(queryParameters))
                return TypedResults.Forbid();

            var erg=await _berechtigungenManager.GetGruppenschliessungItemsAsync(queryParameters);
            return TypedResults.Ok(erg, SerializerContext.PagedResultGruppenschliessungDTO);
        }

        /// <summary>
        /// Returns single locking entries from the "imToAktor" route, guarded like the other list
        /// endpoints.
        /// </summary>
        [HttpPost("imToAktor")]
        public async Task<Results<JsonOkResult<PagedResult<EinzelschliessungDTO>>, ForbidHttpResult>> GetImToAktorItemsAsync([FromBody] BerechtigungDTO.ListQueryParameters queryParameters)
        {
            if(!await BerechtigungsManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen))
                return TypedResults.Forbid();

            if(!CheckFilterRights(queryParameters))
                return TypedResults.Forbid();

            var erg=await _berechtigungenManager.GetEinzelschliessungItemsAsync(queryParameters);
            return TypedResults.Ok(erg, SerializerContext.PagedResultEinzelschliessungDTO);
        }

        [HttpPost("Zuordnung")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
        public async Task<Results<JsonOkResult<List<BerechtigungDTO>>, ForbidHttpResult>> ZuordnungAsync([FromBody] BerechtigungenZuordnungDTO dataObject)
        {
            // Null lists become empty, so the Count checks below never see null and the worker
            // always receives non-null lists.
            var listGsbAktor=dataObject.ListGSBAktor ?? [];
            var listGsAktor=dataObject.ListGSAktor ?? [];
            var listSmAktor=dataObject.ListSMAktor ?? [];
            var listSmGs=dataObject.ListSMGS ?? [];
            var listGsGsb=dataObject.ListGSGSB ?? [];

            // Rights are checked only for list kinds that hold entries, and && skips the
            // permission call for empty ones. For example, a body with only ListSMAktor entries
            // needs only the person-edit right.
            if((listSmAktor.Count>0 || listSmGs.Count>0) && !await BerechtigungsManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixPersonenBearbeiten))
                return TypedResults.Forbid();

            if((listGsAktor.Count>0 || listGsGsb.Count>0) && !await BerechtigungsManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenBearbeiten))
                return TypedResults.Forbid();

            if(listGsbAktor.Count>0 && !await BerechtigungsManager.IsBenutzerBerechtigtAsync(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineBearbeiten))
                return TypedResults.Forbid();

            // This check runs after the rights checks, so an empty request from a caller lacking
            // rights still gets 403, while one with sufficient rights gets ObjectIsNull.
            if(listGsbAktor.Count<1 && listGsAktor.Count<1 && listSmAktor.Count<1 && listSmGs.Count<1 && listGsGsb.Count<1)
                throw new ObjectIsNull();

            // The list arguments follow the worker's parameter order (gsbAktor, gsGsb, gsAktor,
            // smGs, smAktor), not the order of the locals above; the six positional booleans are
            // interpreted by the worker.
            var result=await _berechtigungenZuordnenWorker.ZuordnenAsync(listGsbAktor, listGsGsb, listGsAktor, listSmGs, listSmAktor, ApiEnvironment.GetUserPrincipal(), false, true, false, true, false, true);
            // The worker reports failures per item instead of throwing. The first item with a
            // processing error fails the whole request, and the successful result list is then not
            // returned.
            var first=result.FirstOrDefault(it=>it.FehlerVerarbeitung!=null);
            if(first!=null)
            {
                // Rethrows the stored exception with its original stack trace intact instead of
                // starting a new trace here.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(first.FehlerVerarbeitung!);
                throw first.FehlerVerarbeitung!;
            }

            // Runs only when no item reported an error, so failed requests send no status
            // notification.
            await _aenderungenWorker.SendTransactionStatusChangedAsync();
            return TypedResults.Ok(result, SerializerContext.ListBerechtigungDTO);
        }

        [HttpGet("is-zeitliche-einzelschliessung-an-offline-tuerkomponenten-supported")]
        public async Task<Ok<bool>> IsZeitlicheEinzelschliessungAnOfflineTkSupportedAsync()
        {
            // The door component manager is resolved per call, not held as a field.
            var tkManager=ApiEnvironment.ResolveService<ITuerkomponentenManager>();
            // The result is negated: it is true only when no booking reader lacks support. One
            // reader without support makes the endpoint return false.
            var res=!await tkManager.ExistsAnyAufbuchleserWithoutSupportForZeitlicheEinzelschliessungAnOfflineTkAsync();
            return TypedResults.Ok(res);
        }

        /// <summary>
        /// Uses the synchronous permission check. A filter that is null or empty needs no right,
        /// while each non-empty filter needs its own right. For example, Mandanten=[5] alone
        /// requires only the right to switch client view.
        /// </summary>
        private bool CheckFilterRights(BerechtigungDTO.ListQueryParameters queryParameters)
        {
            if(queryParameters.Berechtigungsgruppen!=null && queryParameters.Berechtigungsgruppen.Count>0 && !BerechtigungsManager.IsBenutzerBerechtigt(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungenAnzeigen))
                return false;
            if(queryParameters.Berechtigungsgruppenbausteine!=null && queryParameters.Berechtigungsgruppenbausteine.Count>0 && !BerechtigungsManager.IsBenutzerBerechtigt(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixGruppenschliessungsbausteineAnzeigen))
                return false;
            if(queryParameters.Mandanten!=null && queryParameters.Mandanten.Count>0 && !BerechtigungsManager.IsBenutzerBerechtigt(BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.BerechtigungsmatrixMandantenansichtWechseln))
                return false;

            return true;
        }
    }
}
