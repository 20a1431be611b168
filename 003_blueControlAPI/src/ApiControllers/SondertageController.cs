/*
 * Exposes the special-day (Sondertag) records under api/sondertage through the generic CRUD base,
 * which is given the manager and the four Feiertage permission ids for adding, viewing, editing
 * and deleting. Only creation is overridden. Post first runs a holiday-count check: per region
 * when the DTO names one, and otherwise per country, taken from the system settings. It then hands
 * the entity to the base Post.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.DataManager;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Text.Json.Serialization.Metadata;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers
{
    [ApiController]
    [Route("api/sondertage")]
    public sealed class SondertageController : CRUDController<Sondertag, SondertagDTO>
    {
        private readonly IFeiertageValidator _validator;
        private readonly ISystemeinstellungenManager _systemeinstellungenManager;

        public SondertageController(
            IApiEnvironment apiEnv,
            ISondertageManager manager,
            IFeiertageValidator validator,
            ISystemeinstellungenManager systemeinstellungenManager) : base(
            apiEnv,
            manager,
            BerechtigungsobjektId.EinstellungenFeiertageHinzufuegen,
            BerechtigungsobjektId.EinstellungenFeiertageAnzeigen,
            BerechtigungsobjektId.EinstellungenFeiertageBearbeiten,
            BerechtigungsobjektId.EinstellungenFeiertageLoeschen)
        {
            _validator = validator;
            _systemeinstellungenManager = systemeinstellungenManager;
        }

        /// <summary>
        /// These three type infos let the base class serialize single, paged and list results
        /// through the source-generated SerializerContext.
        /// </summary>
        protected override JsonTypeInfo<SondertagDTO> TypeInfoSingleResult 
            => SerializerContext.SondertagDTO;
        protected override JsonTypeInfo<PagedResult<SondertagDTO>> TypeInfoPagedResult 
            => SerializerContext.PagedResultSondertagDTO;
        protected override JsonTypeInfo<List<SondertagDTO>> TypeInfoListResult 
            => SerializerContext.ListSondertagDTO;

        [ProducesResponseType<StandardErrorDto>(400, "application/json")]
        [ProducesResponseType<StandardErrorDto>(404, "application/json")]
        public override async Task<Results<JsonCreatedResult<SondertagDTO>, BadRequest, ForbidHttpResult>> Post(SondertagDTO entity)
        {
            //// Prüfen ob nicht zu viele Feiertage angelegt werden
            if (entity.RegionId is not null)
            {
                // RegionId was checked for null just above, so the cast to long cannot fail here,
                // and the country check is skipped entirely for region-bound days.
                _validator.ValidateFeiertagCountForRegion(entity, (long)entity.RegionId);
            }
            else
            {
                //// Validieren das Feiertage nur in den Bundesland angelegt werden darf. Kann folgende Exceptions verursachen:
                //// 1x BadHttpRequestException (falls zu viele Feiertage angelegt werden sollen)
                var systeinst = await _systemeinstellungenManager.GetSystemeinstellungenAsync();
                // When LandId is null, GetValueOrDefault passes the type's default value instead,
                // so the country check still runs rather than failing on the null.
                _validator.ValidateFeiertagCountForLand(entity, systeinst.LandId.GetValueOrDefault());
            }

            // Creation reaches the base only after the count check has returned without throwing,
            // so a rejected holiday is never handed on.
            return await base.Post(entity);
        }
    }
}
