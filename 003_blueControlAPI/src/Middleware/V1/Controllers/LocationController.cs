/*
 * Serves the middleware/V1/locations route by binding the generic value-collection controller base
 * to the location data manager, the Standort entity and LocationDto. The class declares no actions
 * of its own. It only fixes the type arguments, the permission object ids given to the base
 * constructor and the JSON metadata for single and collection results.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization.Metadata;

namespace blueControlAPI.Middleware.V1.Controllers
{
    /// <summary>
    /// API controller for location-related operations.
    /// </summary>
    [ApiController]
    [Route("middleware/V1/locations")]
    [SuppressMessage("Performance", "CA1822")]
    public sealed class LocationController : ValueCollectionControllerBase<IStandorteManager, Standort, LocationDto>
    {
        /// <summary>
        /// The collection expression gives the base constructor three permission object ids for
        /// this controller.
        /// </summary>
        public LocationController(
            IApiEnvironment apiEnvironment,
            IStandorteManager dataManager,
            IBenutzergruppeBerechtigungenManager berechtigungsManager)
            : base(
                apiEnvironment,
                dataManager,
                berechtigungsManager,
                [
                    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen,
                    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.TuerenAnzeigen,
                    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenStandorteAnzeigen
                ])
        { }


        /// <summary>
        /// JSON metadata for a single LocationDto, taken from the shared source-generated
        /// serializer context.
        /// </summary>
        protected override JsonTypeInfo<LocationDto> TypeInfoSingleResult => SerializerContext.LocationDto;
        /// <summary>
        /// Matching metadata for the CollectionOf wrapper, which must agree with the single-result
        /// type.
        /// </summary>
        protected override JsonTypeInfo<CollectionOf<LocationDto>> TypeInfoCollectionResult => SerializerContext.CollectionOfLocationDto;
    }
}
