using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.ActionFilter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Text.Json.Serialization.Metadata;
using static blueControlAPI.Datamodell.DTO.BenutzergruppeBerechtigungDTO;

namespace blueControlAPI.ApiControllers
{
    /// <summary>
    /// Sites controller. Besides the generic CRUD endpoints, it adds paging filtered by region and
    /// a uniqueness check on the name.
    /// </summary>
    [ApiController]
    [Route("api/standorte")]
    public sealed class StandorteController : CRUDController<Standort, StandortDTO>
    {
        /// <summary>
        /// The typed manager is kept alongside the base DataManager because the region-filtered
        /// GetItems overload exists only on IStandorteManager.
        /// </summary>
        private readonly IStandorteManager _manager;

        public StandorteController(
            IApiEnvironment apiEnv,
            IStandorteManager manager) : base(
            apiEnv,
            manager,
            BerechtigungsobjektId.EinstellungenStandorteHinzufuegen,
            BerechtigungsobjektId.EinstellungenStandorteAnzeigen,
            BerechtigungsobjektId.EinstellungenStandorteBearbeiten,
            BerechtigungsobjektId.EinstellungenStandorteLoeschen)
        {
            _manager = manager;
        }

        protected override JsonTypeInfo<StandortDTO> TypeInfoSingleResult 
            => SerializerContext.StandortDTO;
        protected override JsonTypeInfo<PagedResult<StandortDTO>> TypeInfoPagedResult 
            => SerializerContext.PagedResultStandortDTO;
        protected override JsonTypeInfo<List<StandortDTO>> TypeInfoListResult 
            => SerializerContext.ListStandortDTO;


        /// <summary>
        /// Gibt die Standorte seitenweise zurück, optional gefiltert
        /// nach einem Filtertext und nach Regionen.
        /// </summary>
        /// <param name="filterText">Optinaler Filtertext</param>
        /// <param name="regionen">Standorte filtern nach diesen Regionen</param>
        /// <param name="page">Seitennummer, beginnend mit 0 (optional,
        /// ansonsten wird der Wert mit 0 belegt)</param>
        /// <param name="pageSize">Anzahl der zurückzugebenden Elemente pro Seite
        /// (optional, ansonsten wird der Wert mit 0, d. h. alle verfügbaren
        /// Elemente, belegt)</param>
        /// <param name="sortBy">Nach diesen Header-Felder wird sortiert
        /// (optional, ansonsten wird der Wert mit <c>string.Empty</c> belegt)</param>
        /// <param name="sort">Art der Sortierung (optional, ansonsten wird
        /// der Wert mit <c>asc</c> belegt)</param>
        /// <returns>Ein Ergebnis, welches Elemente in Seiten enthält, die mithilfe
        /// von <paramref name="page"/> und <paramref name="pageSize"/> aufgeteilt
        /// und deren Elemente nach <paramref name="sort"/> und <paramref name="sortBy"/>
        /// sortiert sind.</returns>
        [HttpGet(Order = 1)]
        public Results<JsonOkResult<PagedResult<StandortDTO>>, ForbidHttpResult> GetItems(
            string? filterText,
            [FromQuery(Name = "regionen")] List<long> regionen,
            string? sortBy,
            string? sort = null,
            int page = 0,
            int pageSize = 0)
        {
            // This is a hand-made check of the view permission passed to the base constructor, not
            // an attribute. On failure it returns 403 before any query runs.
            if (!CheckBenutzergruppenBerechtigung(BerechtigungsobjektIdAnzeigen))
                return TypedResults.Forbid();

            // A null sortBy becomes an empty string, and a null sort is mapped by ToSortType. Per
            // the summary, page 0 is the first page and pageSize 0 returns all items. An absent
            // regionen query parameter binds to an empty list, not null.
            var pagedResult = _manager.GetItems(page, pageSize, regionen,
                sortBy ?? string.Empty, sort.ToSortType(), filterText);

            return pagedResult.Ok<PagedResult<StandortDTO>>(SerializerContext.PagedResultStandortDTO);
        }

        //// For querying if anything is already using a unique value
        [HttpPost("exists/Bezeichnung")]
        [CheckBerechtigung(BerechtigungsobjektId.EinstellungenStandorteAnzeigen)]
        public async Task<JsonOkResult<UniqueCheckResultDTO<string>>> IsBezeichnungInUseAsync(
            UniqueCheckRequestDTO<string> query,
            CancellationToken cancellationToken)
        {
            // This is an exact equality match on Bezeichnung, translated to the database. Whether
            // case differs counts as a duplicate therefore depends on the column's collation. Only
            // the id of a matching row is fetched.
            var element = await DataManager.EntityDbSet.GetIdWithFilterAsync(
                e => e.Bezeichnung == query.QueriedValue, cancellationToken: cancellationToken);

            // The response echoes the queried value together with whether a matching id was found.
            return UniqueCheckResultDTO
                .FromOptional(query.QueriedValue, element)
                .Ok(SerializerContext.UniqueCheckResultDTOString);
        }
    }
}
