using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.AspNetCore.Mvc;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;


namespace blueControlAPI.ApiControllers
{
    /// <summary>
    /// Controller Klasse, um Tuerkomponente-Historie Daten anzuzeigen
    /// </summary>
    [ApiController]
    [Route("api/tuerkomponentenwechselhistorie")]
    public sealed class TuerkomponentenwechselHistorieController : FrontendControllerBase
    {
        /// <summary>
        /// Set once in the constructor and only read by Get; every request goes through this one
        /// manager instance.
        /// </summary>
        private ITuerkomponentenwechselHistorieManager tuerkomponentenwechselHistorieManager;
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="TuerkomponentenwechselHistorieController"/> Klasse.
        /// </summary>
        /// <param name="apiEnv">Das ApiEnvironment-Objekt.</param>
        /// <param name="manager">Manager-Objekt für Datenbankzugriff/-logik für Tuerkomponentenwechsel-Historie-Daten.</param>
        public TuerkomponentenwechselHistorieController(IApiEnvironment apiEnv, ITuerkomponentenwechselHistorieManager manager) : base(apiEnv)
        {
            // The manager is taken as given; no null check is done here, so a missing registration
            // only shows up when Get is called.
            tuerkomponentenwechselHistorieManager = manager;
        }

        /// <summary>
        /// Holt eine paginierte Liste von Tuerkomponente-Historie-Daten.
        /// </summary>
        /// <param name="TuerkomponenteId">Historie zu einer bestimmten Tuerkomponente</param>
        /// <param name="sortBy">Die Spalte, nach der sortiert werden soll.</param>
        /// <param name="sort">Die Richtung der Sortierung (z.B. ASC oder DESC). Optional.</param>
        /// <param name="page">Die Seitenzahl. Standard ist 0.</param>
        /// <param name="pageSize">Die Anzahl der Einträge pro Seite. Standard ist 10.</param>
        /// <returns>Ein JsonOkResult mit einem PagedResult.</returns>
        [HttpGet()]
        [CheckBerechtigung(BerechtigungsobjektId.TuerkomponentenAnzeigen)]
        public JsonOkResult<PagedResult<TuerkomponentewechselHistorieDTO>> Get(long? TuerkomponenteId, string sortBy, string sort = null, int page = 0, int pageSize = 10)
        {
            // sortBy is replaced by an empty string when absent, and a missing TuerkomponenteId
            // becomes 0, so the manager receives no nulls. sort may be null here, so ToSortType
            // has to accept null as an extension call. Paging values are forwarded unchecked, for
            // example page 0 with pageSize 10 asks for the first ten entries.
            var result = tuerkomponentenwechselHistorieManager.GetItems(page, pageSize, sortBy ?? "", sort.ToSortType(), TuerkomponenteId??0);

            // The paged result is serialized with the source-generated type info for this DTO, so
            // changes to the DTO must be reflected in SerializerContext.
            return Ok(result, SerializerContext.PagedResultTuerkomponentewechselHistorieDTO);
        }

    }
}
