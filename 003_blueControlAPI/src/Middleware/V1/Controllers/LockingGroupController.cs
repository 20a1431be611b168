/*
 * Serves the middleware/V1/lockingGroups route by binding the generic value-collection controller
 * base to the locking group manager and the Schliessgruppe entity. Results use the general
 * LabeledValueDto rather than a dedicated DTO. The class declares no actions and only supplies
 * permission ids and serializer metadata.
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
    /// API controller for LockingGroup related operations.
    /// </summary>
    [ApiController]
    [Route("middleware/V1/lockingGroups")]
    [SuppressMessage("Performance", "CA1822")]
    public sealed class LockingGroupController : ValueCollectionControllerBase<ISchliessgruppenManager, Schliessgruppe, LabeledValueDto>
    {
        /// <summary>
        /// Unlike the location controller, only two permission object ids are given to the base
        /// constructor here.
        /// </summary>
        public LockingGroupController(
            IApiEnvironment apiEnvironment,
            ISchliessgruppenManager dataManager,
            IBenutzergruppeBerechtigungenManager berechtigungsManager)
            : base(
                apiEnvironment,
                dataManager,
                berechtigungsManager,
                [
                    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.PersonenAnzeigen,
                    BenutzergruppeBerechtigungDTO.BerechtigungsobjektId.EinstellungenOrgEinheitenAnzeigen
                ])
        { }

        /// <summary>
        /// Source-generated JSON metadata for a single LabeledValueDto result.
        /// </summary>
        protected override JsonTypeInfo<LabeledValueDto> TypeInfoSingleResult => SerializerContext.LabeledValueDto;
        /// <summary>
        /// Metadata for the CollectionOf LabeledValueDto wrapper used for list results.
        /// </summary>
        protected override JsonTypeInfo<CollectionOf<LabeledValueDto>> TypeInfoCollectionResult => SerializerContext.CollectionOfLabeledValueDto;
    }
}
