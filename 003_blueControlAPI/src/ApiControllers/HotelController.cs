/*
 * Exposes the hotel endpoints under api/hotel: check-in, check-out, issuing an additional or
 * replacement identmedium, identifying an identmedium and reading the occupancy. Each action
 * passes its request values straight to one of four injected workers. Except for the occupancy
 * query, it also passes the current user principal and the SendProgress method of a
 * MainMessageBroker resolved per request. The four write actions answer 204 No Content once the
 * worker's task completes, while the two reads return the worker's DTO as JSON. Every action
 * carries its own permission attribute in addition to the license-module attribute on the class.
 */
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.General;
using blueControlAPI.SignalR.Main;
using blueControlAPI.Worker.Hotel;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/hotel")]
    [CheckLicenseModuleActive(LizenzDTO.Modulnummern.Hotelverwaltung)]
    public sealed class HotelController : FrontendControllerBase
    {
        /// <summary>
        /// Injected once per controller instance; check-in, additional identmedium and replacement
        /// identmedium all go through hotelCheckInWorker.
        /// </summary>
        private readonly IHotelCheckInWorker hotelCheckInWorker;
        private readonly IHotelCheckOutWorker hotelCheckOutWorker;
        private readonly IHotelIdentmediumIdentifyWorker hotelIdentmediumIdentifyWorker;
        private readonly IHotelbelegungWorker hotelbelegungWorker;

        public HotelController(IApiEnvironment apiEnvironment, IHotelCheckInWorker hotelCheckInWorker, IHotelCheckOutWorker hotelCheckOutWorker, IHotelIdentmediumIdentifyWorker hotelIdentmediumIdentifyWorker, IHotelbelegungWorker hotelbelegungWorker) : base(apiEnvironment)
        {
            this.hotelCheckInWorker = hotelCheckInWorker;
            this.hotelCheckOutWorker = hotelCheckOutWorker;
            this.hotelIdentmediumIdentifyWorker = hotelIdentmediumIdentifyWorker;
            this.hotelbelegungWorker = hotelbelegungWorker;
        }

        #region CheckIn/CheckOut

        [HttpPost("check-in")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
        [CheckBerechtigung(BerechtigungsobjektId.HotelverwaltungCheckInCheckOut)]
        public async Task<NoContent> CheckInAsync([Required] HotelCheckInDTO checkInData)
        {
            // Resolved from the environment on each call rather than injected; only its
            // SendProgress method group is used, handed to the worker as a callback.
            MainMessageBroker messageBroker = ApiEnvironment.ResolveService<MainMessageBroker>();

            await hotelCheckInWorker.CheckInAsync(
                checkInData.PersonId,
                checkInData.ValidFrom,
                checkInData.ValidUntil,
                checkInData.TuerIds.ToHashSet(),
                checkInData.HotelZusatzbereichIds?.ToHashSet() ?? new(),
                checkInData.AufbuchleserTuerkomponenteId,
                ApiEnvironment.GetUserPrincipal(),
                messageBroker.SendProgress);

            // Reached only after the worker's task completes; an exception from the worker skips
            // this 204.
            return TypedResults.NoContent();
        }

        [HttpPost("check-out")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
        [CheckBerechtigung(BerechtigungsobjektId.HotelverwaltungCheckInCheckOut)]
        public async Task<NoContent> CheckOutAsync(long? aufbuchleserTuerkomponenteId = null)
        {
            MainMessageBroker messageBroker = ApiEnvironment.ResolveService<MainMessageBroker>();

            // A null aufbuchleserTuerkomponenteId is forwarded unchanged, so the null case is
            // decided by the worker, not here.
            await hotelCheckOutWorker.CheckOutAsync(aufbuchleserTuerkomponenteId, ApiEnvironment.GetUserPrincipal(), messageBroker.SendProgress);

            return TypedResults.NoContent();
        }

        [HttpPost("additional-identmedium")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
        [CheckBerechtigung(BerechtigungsobjektId.HotelverwaltungCheckInCheckOut)]
        public async Task<NoContent> CheckInAdditionalIdentmediumAsync(long tuerId, long personId, long? aufbuchleserTuerkomponenteId = null)
        {
            MainMessageBroker messageBroker = ApiEnvironment.ResolveService<MainMessageBroker>();

            // Uses the check-in worker, but door and person arrive as single ids in the request
            // instead of a body with sets and validity dates.
            await hotelCheckInWorker.CheckInAdditionalIdentmediumAsync(tuerId, personId, aufbuchleserTuerkomponenteId, ApiEnvironment.GetUserPrincipal(), messageBroker.SendProgress);

            return TypedResults.NoContent();
        }

        [HttpPost("replace-identmedium")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status400BadRequest, "application/json")]
        [ProducesResponseType<StandardErrorDto>(StatusCodes.Status404NotFound, "application/json")]
        [CheckBerechtigung(BerechtigungsobjektId.HotelverwaltungErsatzkarteErstellen)]
        public async Task<NoContent> ReplaceIdentmediumAsync(long tuerId, long? aufbuchleserTuerkomponenteId = null)
        {
            MainMessageBroker messageBroker = ApiEnvironment.ResolveService<MainMessageBroker>();

            // Requires the replacement permission instead of the check-in one and takes only the
            // door id, no person id.
            await hotelCheckInWorker.ReplaceIdentmediumAsync(tuerId, aufbuchleserTuerkomponenteId, ApiEnvironment.GetUserPrincipal(), messageBroker.SendProgress);

            return TypedResults.NoContent();
        }

        [HttpGet("identify-identmedium")]
        [CheckBerechtigung(BerechtigungsobjektId.HotelverwaltungAnzeigen)]
        public async Task<JsonOkResult<HotelIdentmediumIdentifyDTO>> IdentifyIdentmediumAsync([FromQuery] long? aufbuchleserTuerkomponenteId = null)
        {
            MainMessageBroker messageBroker = ApiEnvironment.ResolveService<MainMessageBroker>();

            HotelIdentmediumIdentifyDTO result = await hotelIdentmediumIdentifyWorker.IdentifyIdentmediumAsync(
                aufbuchleserTuerkomponenteId, ApiEnvironment.GetUserPrincipal(), messageBroker.SendProgress);

            // The DTO is returned together with the SerializerContext entry for
            // HotelIdentmediumIdentifyDTO.
            return TypedResults.Ok(result, SerializerContext.HotelIdentmediumIdentifyDTO);
        }

        [HttpGet("belegung")]
        [CheckBerechtigung(BerechtigungsobjektId.HotelverwaltungAnzeigen)]
        public async Task<JsonOkResult<HotelbelegungDTO>> GetBelegungAsync([FromQuery] TuerDTO.ListQueryParameters queryParameters)
        {
            // The only action without a progress callback or user principal; query string values
            // bind into ListQueryParameters and go to the worker as they are.
            HotelbelegungDTO result = await hotelbelegungWorker.GetBelegungAsync(queryParameters);

            return TypedResults.Ok(result, SerializerContext.HotelbelegungDTO);
        }

        #endregion
    }
}
