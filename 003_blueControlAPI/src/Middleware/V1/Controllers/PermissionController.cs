using blueControlAPI.ApiControllers;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using static blueControlAPI.Datamodell.DTO.BerechtigungDTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Middleware.V1.DTOs;
using blueControlAPI.Middleware.V1.Worker;
using blueControlAPI.Resources.Localization;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Net.ServerSentEvents;

namespace blueControlAPI.Middleware.V1.Controllers
{
    /// <summary>
    /// Handles Berechtigung permissions.
    /// </summary>
    [ApiController]
    [Route("middleware/V1/permissions")]
    public sealed class PermissionController : MiddlewareControllerBase
    {
        private IBerechtigungenManager _berechtigungenManager;
        private ISchliessmedienManager _schliessmedienManager;

        public PermissionController(IApiEnvironment apiEnvironment, IBerechtigungenManager berechtigungenManager, ISchliessmedienManager schliessmedienManager)
            : base(apiEnvironment)
        {
            _berechtigungenManager = berechtigungenManager;
            _schliessmedienManager = schliessmedienManager;
        }

        /// <summary>
        /// Works like query for individual permissions granted to an identification medium for individual actuators.
        /// </summary>
        /// <param name="skip">Skip parameter for pagination purposes.</param>
        /// <param name="take">Take parameter for pagination purposes.</param>
        /// <param name="includeTotalCount">Whether or not to include the total number of results in the response.</param>
        /// <returns>Matching permissions.</returns>
        /// <response code="200">On success.</response>
        [HttpGet("singleActuator")]
        [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen)]
        public async Task<Results<JsonOkResult<CollectionOf<SingleActuatorPermissionDto>>, NotFound, ForbidHttpResult>> GetActuatorPermissionsAsync(
            [FromQuery] GetActuatorPermissionsFilter queryParameters,
            int skip = 0,
            int take = 50,
            bool includeTotalCount = true)
        {
            // The filter record implements every filter interface explicitly, so each Apply* step
            // reads only its own slice of the query parameters.
            var query = _berechtigungenManager.FilteredEinzelschliessungQueryBase
                .ApplyAktorFilters(queryParameters)
                .ApplyIdentmediumFilters(queryParameters)
                .ApplyOptionaleBerechtigungsgruppenbausteinFilters(queryParameters)
                .ApplyOptionaleBerechtigungsgruppenFilters(queryParameters)
                .ApplyGeneralFilters(queryParameters)
                .OrderBy(e => e.Id) // Same filter should always lead to the same results independently of DB state.
                .SafeProjectTo<Einzelschliessung, SingleActuatorPermissionDto>(ApiEnvironment.Mapper);
            // skip and take come straight from the query string, and take defaults to 50. With
            // includeTotalCount set to false, the count query is not run.
            var result = await CollectionOf<SingleActuatorPermissionDto>.FromQueryableAsync(query, skip, take, includeTotalCount);
            return TypedResults.Ok(result, SerializerContext.CollectionOfSingleActuatorPermissionDto);
        }

        /// <param name="IdentificationMediumIds">Identification medium IDs of identification media to find permissions for.</param>
        /// <param name="PersonIds">Person IDs of persons whose identification media to find permissions for.</param>
        /// <param name="PersonDepartmentIds">Person department IDs of persons whose identification media to find permissions for.</param>
        /// <param name="PersonLocationIds">Person location IDs of persons whose identification media to find permissions for.</param>
        /// <param name="PersonCompanyIds">Person company IDs of persons whose identification media to find permissions for.</param>
        /// <param name="AuthorizationGroupIds">Authorization group IDs of authorization groups to find permissions for.</param>
        /// <param name="TargetPermissionTypes">Target permission types to find permissions for.</param>
        /// <param name="ValidFromMin">Limits what the minimum allowable ValidFrom value is.</param>
        /// <param name="ValidToMax">Limits what the maximum allowable ValidTo value is.</param>
        public record GetActuatorPermissionsFilter(
            [FromQuery(Name = "a")][property: FromQuery(Name = "a")] List<long> ActuatorIds,
            [FromQuery(Name = "dc")][property: FromQuery(Name = "dc")] List<long> DoorComponentIds,
            [FromQuery(Name = "d")][property: FromQuery(Name = "d")] List<long> DoorIds,
            [FromQuery(Name = "dt")][property: FromQuery(Name = "dt")] List<long> DoorTypeIds,
            [FromQuery(Name = "dg")][property: FromQuery(Name = "dg")] List<long> DoorGroupIds,
            [FromQuery(Name = "odc")][property: FromQuery(Name = "odc")] bool? OnlineDoorComponent,
            [FromQuery(Name = "im")][property: FromQuery(Name = "im")] List<long> IdentificationMediumIds,
            [FromQuery(Name = "p")][property: FromQuery(Name = "p")] List<long> PersonIds,
            [FromQuery(Name = "pd")][property: FromQuery(Name = "pd")] List<long> PersonDepartmentIds,
            [FromQuery(Name = "pl")][property: FromQuery(Name = "pl")] List<long> PersonLocationIds,
            [FromQuery(Name = "pc")][property: FromQuery(Name = "pc")] List<long> PersonCompanyIds,
            [FromQuery(Name = "ag")][property: FromQuery(Name = "ag")] List<long> AuthorizationGroupIds,
            [FromQuery(Name = "agm")][property: FromQuery(Name = "agm")] List<long> AuthorizationGroupModuleIds,
            [FromQuery(Name = "tp")][property: FromQuery(Name = "tp")] List<SingleActuatorPermissionType> TargetPermissionTypes,
            [FromQuery(Name = "vf")][property: FromQuery(Name = "vf")] DateTime? ValidFromMin,
            [FromQuery(Name = "vt")][property: FromQuery(Name = "vt")] DateTime? ValidToMax)
         : IAktorQueryParameters, IIdentmediumQueryParameters, IBerechtigungsgruppenbausteinQueryParameters, IBerechtigungsgruppenQueryParameters, ICommonQueryParameters
        {
            // Passed through as bound, without the empty-list fallback the door filters get below,
            // so ApplyAktorFilters sees exactly what model binding produced for "a".
            List<long> IAktorQueryParameters.Aktoren => ActuatorIds;

            // The fallback to an empty list means a missing "dc" key reaches the filter as an
            // empty list, never null. The same holds for the other "?? []" members.
            List<long> IAktorQueryParameters.Tuerkomponenten => DoorComponentIds ?? [];

            List<long> IAktorQueryParameters.Tueren => DoorIds ?? [];

            List<long> IAktorQueryParameters.Tuerarten => DoorTypeIds ?? [];

            List<long> IAktorQueryParameters.Tuergruppen => DoorGroupIds ?? [];

            bool? IAktorQueryParameters.OnlineTuerkomponenten => OnlineDoorComponent;

            // Passed through as bound, unlike the person lists below that fall back to an empty
            // list.
            List<long> IIdentmediumQueryParameters.Identmedien => IdentificationMediumIds;

            List<long> IIdentmediumQueryParameters.Personen => PersonIds ?? [];

            List<long> IIdentmediumQueryParameters.Abteilungen => PersonDepartmentIds ?? [];

            List<long> IIdentmediumQueryParameters.Standorte => PersonLocationIds ?? [];

            List<long> IIdentmediumQueryParameters.Unternehmen => PersonCompanyIds ?? [];

            // Both group lists are passed through as bound, with no empty-list fallback.
            List<long> IBerechtigungsgruppenbausteinQueryParameters.Berechtigungsgruppenbausteine => AuthorizationGroupModuleIds;

            List<long> IBerechtigungsgruppenQueryParameters.Berechtigungsgruppen => AuthorizationGroupIds;

            // Enum values are cast to their int codes. "?." keeps a null list null, so
            // ApplyGeneralFilters can tell that no "tp" key was sent apart from an empty
            // selection.
            List<int>? ICommonQueryParameters.Berechtigungsarten => TargetPermissionTypes?.Cast<int>().ToList();

            DateTime? ICommonQueryParameters.GueltigVon => ValidFromMin;

            DateTime? ICommonQueryParameters.GueltigBis => ValidToMax;
        }

        /// <summary>
        /// Works like query for collective permissions granted to an identification medium for authorization groups.
        /// </summary>
        /// <param name="skip">Skip parameter for pagination purposes.</param>
        /// <param name="take">Take parameter for pagination purposes.</param>
        /// <param name="includeTotalCount">Whether or not to include the total number of results in the response.</param>
        /// <returns>Matching permissions.</returns>
        /// <response code="200">On success.</response>
        [HttpGet("authorizationGroups")]
        [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixPersonenAnzeigen)]
        public async Task<Results<JsonOkResult<CollectionOf<AuthorizationGroupPermissionDto>>, NotFound, ForbidHttpResult>> GetAuthorizationGroupPermissionsAsync(
            [FromQuery] GetAuthorizationGroupPermissionsFilter queryParameters,
            int skip = 0,
            int take = 50,
            bool includeTotalCount = true)
        {
            // Only identification-medium, group and general filters apply here. Actuator and
            // module filters have no meaning for group permissions.
            var query = _berechtigungenManager.FilteredGruppenschliessungQueryBase
                .ApplyIdentmediumFilters(queryParameters)
                .ApplyBerechtigungsgruppenFilters(queryParameters)
                .ApplyGeneralFilters(queryParameters)
                .OrderBy(e => e.Id) // Same filter should always lead to the same results independently of DB state.
                .SafeProjectTo<Gruppenschliessung, AuthorizationGroupPermissionDto>(ApiEnvironment.Mapper);
            var result = await CollectionOf<AuthorizationGroupPermissionDto>.FromQueryableAsync(query, skip, take, includeTotalCount);
            return TypedResults.Ok(result, SerializerContext.CollectionOfAuthorizationGroupPermissionDto);
        }

        /// <param name="IdentificationMediumIds">Identification medium IDs of identification media to find permissions for.</param>
        /// <param name="PersonIds">Person IDs of persons whose identification media to find permissions for.</param>
        /// <param name="PersonDepartmentIds">Person department IDs of persons whose identification media to find permissions for.</param>
        /// <param name="PersonLocationIds">Person location IDs of persons whose identification media to find permissions for.</param>
        /// <param name="PersonCompanyIds">Person company IDs of persons whose identification media to find permissions for.</param>
        /// <param name="AuthorizationGroupIds">Authorization group IDs of authorization groups to find permissions for.</param>
        /// <param name="TargetPermissionTypes">Target permission types to find permissions for.</param>
        /// <param name="ValidFromMin">Limits what the minimum allowable ValidFrom value is.</param>
        /// <param name="ValidToMax">Limits what the maximum allowable ValidTo value is.</param>
        public record GetAuthorizationGroupPermissionsFilter(
            [FromQuery(Name = "im")][property: FromQuery(Name = "im")] List<long> IdentificationMediumIds,
            [FromQuery(Name = "p")][property: FromQuery(Name = "p")] List<long> PersonIds,
            [FromQuery(Name = "pd")][property: FromQuery(Name = "pd")] List<long> PersonDepartmentIds,
            [FromQuery(Name = "pl")][property: FromQuery(Name = "pl")] List<long> PersonLocationIds,
            [FromQuery(Name = "pc")][property: FromQuery(Name = "pc")] List<long> PersonCompanyIds,
            [FromQuery(Name = "ag")][property: FromQuery(Name = "ag")] List<long> AuthorizationGroupIds,
            [FromQuery(Name = "tp")][property: FromQuery(Name = "tp")] List<AuthorizationGroupPermissionType> TargetPermissionTypes,
            [FromQuery(Name = "vf")][property: FromQuery(Name = "vf")] DateTime? ValidFromMin,
            [FromQuery(Name = "vt")][property: FromQuery(Name = "vt")] DateTime? ValidToMax)
          : IIdentmediumQueryParameters, IBerechtigungsgruppenQueryParameters, ICommonQueryParameters
        {
            /// <summary>
            /// Passed through as bound, while the person lists fall back to an empty list.
            /// </summary>
            List<long> IIdentmediumQueryParameters.Identmedien => IdentificationMediumIds;

            List<long> IIdentmediumQueryParameters.Personen => PersonIds ?? [];

            List<long> IIdentmediumQueryParameters.Abteilungen => PersonDepartmentIds ?? [];

            List<long> IIdentmediumQueryParameters.Standorte => PersonLocationIds ?? [];

            List<long> IIdentmediumQueryParameters.Unternehmen => PersonCompanyIds ?? [];

            List<long> IBerechtigungsgruppenQueryParameters.Berechtigungsgruppen => AuthorizationGroupIds;

            /// <summary>
            /// Same int conversion as in the actuator filter, and a null list stays null.
            /// </summary>
            List<int>? ICommonQueryParameters.Berechtigungsarten => TargetPermissionTypes?.Cast<int>().ToList();

            DateTime? ICommonQueryParameters.GueltigVon => ValidFromMin;

            DateTime? ICommonQueryParameters.GueltigBis => ValidToMax;
        }

        /// <summary>
        /// Takes permissions and tries to grant (assign) them to the respective targets and identification media.
        /// </summary>
        /// <param name="permissions">Permissions.</param>
        /// <param name="allOrNothing">If true, all permissions need to be valid for any to be granted, or else none will be granted.</param>
        /// <returns>Result of the operation, plus possible validation exceptions.</returns>
        /// <response code="200">On success.</response>
        [HttpPut("authorizationGroups")]
        [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixPersonenBearbeiten)]
        public async Task<Results<JsonOkResult<BulkResultDto>, NotFound, ForbidHttpResult>> PutAuthorizationGroupPermissionsAsync(
            [FromBody] List<TargetedAuthorizationGroupPermissionDto> permissions,
            [FromQuery] bool allOrNothing = true)
        {
            // The manager is resolved per request through the environment and is not injected in
            // the constructor.
            var permissionsManger = ApiEnvironment.ResolveService<IPermissionManager>();
            // With allOrNothing set to true, one invalid entry means none are granted. The outcome
            // is reported in the BulkResultDto with a 200 status, not as an error status.
            var result = await permissionsManger.AssignIdentmediumToAuthorizationGroupAsync(permissions, allOrNothing);
            return TypedResults.Ok(result, SerializerContext.BulkResultDto);
        }

        /// <summary>
        /// Takes permissions and tries to remove them.
        /// </summary>
        /// <param name="permissions">Permissions.</param>
        /// <param name="allOrNothing">If true, all permissions need to be valid for any to be removed, or else none will be removed.</param>
        /// <returns>Result of the operation, plus possible validation exceptions.</returns>
        /// <response code="200">On success.</response>
        [HttpDelete("authorizationGroups")]
        [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixPersonenBearbeiten)]
        public async Task<Results<JsonOkResult<BulkResultDto>, NotFound, ForbidHttpResult>> DeleteAuthorizationGroupPermissionsAsync(
            [FromBody] List<SelectedAuthorizationGroupPermissionDto> permissions,
            [FromQuery] bool allOrNothing = true)
        {
            var permissionsManager = ApiEnvironment.ResolveService<IPermissionManager>();
            // Failures are reported inside the BulkResultDto under the same allOrNothing rule as
            // the grant endpoint.
            var result = await permissionsManager.DeletePermissionsAsync(permissions, allOrNothing);
            return TypedResults.Ok(result, SerializerContext.BulkResultDto);
        }

        /// <summary>
        /// Creates an identmedium based on the provided request but already assigned with means of the intended permission to access a visitor's room via the virtual network.
        /// </summary>
        /// <param name="request">Creation request.</param>
        /// <returns>Result of the operation with the created identification medium, plus possible validation exceptions.</returns>
        /// <response code="200">On success.</response>
        [HttpPut("createVisitorIdentificationMedium")]
        [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixPersonenBearbeiten)]
        public async Task<Results<JsonOkResult<BulkResultDto<IdentificationMediumDto>>, NotFound, ForbidHttpResult>> CreateVisitorIdentificationMediumAsync([FromBody] CreateVisitorIdentificationMediumDto request)
        {
            var permissionManager = ApiEnvironment.ResolveService<IPermissionManager>();
            // On success the result context holds the new medium's id as a long.
            var result = await permissionManager.CreateVisitorMediumAsync(request);
            // The medium is loaded again through the DTO projection, but only when the context
            // really is a long. Any other context leaves the medium null, and FirstOrDefaultAsync
            // also gives null if no row has that id.
            var identificationMedium = result.Context is long identificationMediumId
                ? await _schliessmedienManager.EntityDbSet.SafeProjectTo<Schliessmedium, IdentificationMediumDto>(ApiEnvironment.Mapper).FirstOrDefaultAsync(im => im.Id == identificationMediumId)
                : null;
            return TypedResults.Ok(result.AddContext(identificationMedium), SerializerContext.BulkResultDtoIdentificationMediumDto);
        }

        /// <summary>
        /// Creates an identmedium based on the provided request but already assigned with means of the intended permission to access a visitor's room via the virtual network.
        /// </summary>
        /// <param name="request">Creation request.</param>
        /// <returns>Progress events, followed by the result of the operation with the created identification medium.</returns>
        /// <response code="200">On success.</response>
        [HttpPut("createVisitorIdentificationMedium/stream")]
        [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixPersonenBearbeiten)]
        public ServerSentEventsResult<ProgressOrResultDto<CreateVisitorIdentificationMediumStep, BulkResultDto<IdentificationMediumDto>>> CreateVisitorIdentificationMediumStream([FromBody] CreateVisitorIdentificationMediumDto request)
        {
            var permissionManager = ApiEnvironment.ResolveService<IPermissionManager>();
            // Progress events are pushed through sendEvent while the manager runs. The returned
            // item is the final event, marked with SseEventTypeResult.
            return AnyController.ExecuteWithServerSentEvents<CreateVisitorIdentificationMediumDto, ProgressOrResultDto<CreateVisitorIdentificationMediumStep, BulkResultDto<IdentificationMediumDto>>>(
                request,
                async (context, sendEvent) =>
                {
                    // The sink turns each worker callback into a localized "progress" event.
                    var result = await permissionManager.CreateVisitorMediumAsync(context, new CreateVisitorIdentificationMediumSink(ApiEnvironment.Loc, sendEvent));
                    var identificationMedium = result.Context is long identificationMediumId
                        ? await _schliessmedienManager.EntityDbSet.SafeProjectTo<Schliessmedium, IdentificationMediumDto>(ApiEnvironment.Mapper).FirstOrDefaultAsync(im => im.Id == identificationMediumId)
                        : null;
                    // A ProgressOrResultDto with a null progress part and a filled result is the
                    // final event.
                    return new(new(null, result.AddContext(identificationMedium)), SseEventTypeResult);
                },
                exception =>
                {
                    // An exception ends the stream with one error event in the same result shape,
                    // so the client always receives exactly one final event.
                    var errorResult = WrapException(exception, default(IdentificationMediumDto));
                    return new(new(null, errorResult), SseEventTypeError);
                });
        }

        /// <summary>
        /// Progress events use a total of 3 with step indexes 0 to 3. That gives four events, and
        /// the last one has index equal to the total (3 of 3). The order of the indexes follows the
        /// order in which the worker calls the sink.
        /// </summary>
        private sealed class CreateVisitorIdentificationMediumSink(IStringLocalizer<L10n> loc, Action<SseItem<ProgressOrResultDto<CreateVisitorIdentificationMediumStep, BulkResultDto<IdentificationMediumDto>>>> sendEvent)
            : ICreateVisitorIdentmediumWorker.IEventSink
        {
            public Task ValidatingInputAsync()
            {
                // The progress part fills the outer record, and the result part stays null until
                // the final event.
                sendEvent(new(new(new(3, 0, CreateVisitorIdentificationMediumStep.ValidatingInput, loc.ValueForKey(L10n.ProgressSteps.EingabenUeberpruefen)), null), "progress"));
                return Task.CompletedTask;
            }

            public Task WaitingForIdentificationMediumAsync()
            {
                sendEvent(new(new(new(3, 1, CreateVisitorIdentificationMediumStep.WaitingForIdentificationMedium, loc.ValueForKey(L10n.ProgressSteps.WaitingForIdentificationMedium)), null), "progress"));
                return Task.CompletedTask;
            }

            /// <summary>
            /// The medium argument is not used. Only the step is reported.
            /// </summary>
            public Task IdentificationMediumIsBeingCreatedAsync(Schliessmedium identificationMedium)
            {
                sendEvent(new(new(new(3, 2, CreateVisitorIdentificationMediumStep.IdentificationMediumIsBeingCreated, loc.ValueForKey(L10n.ProgressSteps.IdentificationMediumIsBeingCreated)), null), "progress"));
                return Task.CompletedTask;
            }

            /// <summary>
            /// Index 3 of 3 is the last progress step before the result event.
            /// </summary>
            public Task IdentificationMediumCreatedAsync(Schliessmedium identificationMedium)
            {
                sendEvent(new(new(new(3, 3, CreateVisitorIdentificationMediumStep.IdentificationMediumCreated, loc.ValueForKey(L10n.ProgressSteps.IdentificationMediumCreated)), null), "progress"));
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Removes identmedium based on the provided virtual network hub ID but removes the intended permission to access a visitor's room via the virtual network.
        /// </summary>
        /// <param name="virtualNetworkHubId">Virtual network hub ID.</param>
        /// <returns>Result of the operation with the removed identification medium, plus possible validation exceptions.</returns>
        /// <response code="200">On success.</response>
        [HttpPut("removeVisitorIdentificationMedium")]
        [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixPersonenBearbeiten)]
        public async Task<Results<JsonOkResult<BulkResultDto<IdentificationMediumDto>>, NotFound, ForbidHttpResult>> RemoveVisitorIdentificationMediumAsync([FromQuery] long virtualNetworkHubId)
        {
            var permissionManager = ApiEnvironment.ResolveService<IPermissionManager>();
            // The context holds the removed medium's id when one was found for the hub id.
            var result = await permissionManager.RemoveVisitorMediumAsync(virtualNetworkHubId);
            // After removal the row may be gone. In that case FirstOrDefaultAsync yields null and
            // the response carries no medium.
            var identificationMedium = result.Context is long identificationMediumId
                ? await _schliessmedienManager.EntityDbSet.SafeProjectTo<Schliessmedium, IdentificationMediumDto>(ApiEnvironment.Mapper).FirstOrDefaultAsync(im => im.Id == identificationMediumId)
                : null;
            return TypedResults.Ok(result.AddContext(identificationMedium), SerializerContext.BulkResultDtoIdentificationMediumDto);
        }

        /// <summary>
        /// Removes identmedium based on the provided virtual network hub ID but removes the intended permission to access a visitor's room via the virtual network.
        /// </summary>
        /// <param name="virtualNetworkHubId">Virtual network hub ID.</param>
        /// <returns>Progress events, followed by the result of the operation with the removed identification medium.</returns>
        /// <response code="200">On success.</response>
        [HttpPut("removeVisitorIdentificationMedium/stream")]
        [CheckBerechtigung(BerechtigungsobjektId.BerechtigungsmatrixPersonenBearbeiten)]
        public ServerSentEventsResult<ProgressOrResultDto<RemoveVisitorIdentificationMediumStep, BulkResultDto<IdentificationMediumDto>>> RemoveVisitorIdentificationMediumStream([FromQuery] long virtualNetworkHubId)
        {
            var permissionManager = ApiEnvironment.ResolveService<IPermissionManager>();
            // The hub id is the whole input context for the worker.
            return AnyController.ExecuteWithServerSentEvents<long, ProgressOrResultDto<RemoveVisitorIdentificationMediumStep, BulkResultDto<IdentificationMediumDto>>>(
                virtualNetworkHubId,
                async (context, sendEvent) =>
                {
                    // Progress is reported through the removal sink and follows the same step
                    // numbering as the creation stream.
                    var result = await permissionManager.RemoveVisitorMediumAsync(context, new RemoveVisitorIdentificationMediumSink(ApiEnvironment.Loc, sendEvent));
                    var identificationMedium = result.Context is long identificationMediumId
                        ? await _schliessmedienManager.EntityDbSet.SafeProjectTo<Schliessmedium, IdentificationMediumDto>(ApiEnvironment.Mapper).FirstOrDefaultAsync(im => im.Id == identificationMediumId)
                        : null;
                    return new(new(null, result.AddContext(identificationMedium)), SseEventTypeResult);
                },
                exception =>
                {
                    // The context is default(IdentificationMediumDto), so the error result carries
                    // no medium.
                    var errorResult = WrapException(exception, default(IdentificationMediumDto));
                    return new(new(null, errorResult), SseEventTypeError);
                });
        }

        /// <summary>
        /// This mirrors the creation sink with the removal steps: total 3, indexes 0 to 3, and
        /// event type "progress".
        /// </summary>
        private sealed class RemoveVisitorIdentificationMediumSink(IStringLocalizer<L10n> loc, Action<SseItem<ProgressOrResultDto<RemoveVisitorIdentificationMediumStep, BulkResultDto<IdentificationMediumDto>>>> sendEvent)
            : IRemoveVisitorIdentmediumWorker.IEventSink
        {
            public Task ValidatingInputAsync()
            {
                sendEvent(new(new(new(3, 0, RemoveVisitorIdentificationMediumStep.ValidatingInput, loc.ValueForKey(L10n.ProgressSteps.EingabenUeberpruefen)), null), "progress"));
                return Task.CompletedTask;
            }

            public Task WaitingForIdentificationMediumAsync()
            {
                sendEvent(new(new(new(3, 1, RemoveVisitorIdentificationMediumStep.WaitingForIdentificationMedium, loc.ValueForKey(L10n.ProgressSteps.WaitingForIdentificationMedium)), null), "progress"));
                return Task.CompletedTask;
            }

            /// <summary>
            /// The medium argument is ignored, and only the step is sent.
            /// </summary>
            public Task IdentificationMediumIsBeingRemovedAsync(Schliessmedium identificationMedium)
            {
                sendEvent(new(new(new(3, 2, RemoveVisitorIdentificationMediumStep.IdentificationMediumIsBeingRemoved, loc.ValueForKey(L10n.ProgressSteps.IdentificationMediumIsBeingRemoved)), null), "progress"));
                return Task.CompletedTask;
            }

            public Task IdentificationMediumRemovedAsync(Schliessmedium identificationMedium)
            {
                sendEvent(new(new(new(3, 3, RemoveVisitorIdentificationMediumStep.IdentificationMediumRemoved, loc.ValueForKey(L10n.ProgressSteps.IdentificationMediumRemoved)), null), "progress"));
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// A failed stream is reported as one entry that failed: TotalEntries 1 and
        /// ErroneousEntries 1. The exception is turned into a localized Error entry, so clients
        /// read it like any other bulk result.
        /// </summary>
        private BulkResultDto<TContext> WrapException<TContext>(Exception exception, TContext context)
        {
            return new()
            {
                Context = context,
                TotalEntries = 1,
                ErroneousEntries = 1,
                Errors = [BulkResultDto.Error.FromException(ApiEnvironment.Loc, exception, null)],
            };
        }
    }
}
