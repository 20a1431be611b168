using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Helper.HttpResults;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Middleware.V1.DTOs;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;

namespace blueControlAPI.Middleware.V1.Controllers
{
    /// <summary>
    /// Basisklasse für einem Controller mit der REST-Api zum
    /// Verwalten einer Sammlung von <see cref="TDto"/> inkl.
    /// Filterung
    /// </summary>
    /// <typeparam name="TManager">Datenmanager für dem Zugriff auf die
    /// Datensammlung vom Typ <see cref="TEntity"/></typeparam>
    /// <typeparam name="TEntity">Datenentität, auf dem der Datenmanager
    /// arbeitet</typeparam>
    /// <typeparam name="TDto">Datenformat für die Datenübertragung</typeparam>
    public abstract class FilteredCollectionControllerBase
        <TManager, TEntity, TDto>
        : ValueCollectionControllerBase<TManager, TEntity, TDto>
        where TManager : IBaseDataManager<TEntity>,
            ISupportsFilterText<TEntity>
        where TEntity : BaseDataFields
        where TDto : BaseDataFieldsDto
    {
        /// <summary>
        /// This provider supplies the filtered query that the listing endpoint reads from.
        /// </summary>
        private readonly IFiltrationProvider<TEntity> _filtrationProvider;

        /// <summary>
        /// The permission IDs are optional. Leaving them out makes GetItems reachable without any
        /// permission check.
        /// </summary>
        protected FilteredCollectionControllerBase(
            IApiEnvironment apiEnvironment,
            TManager dataManager,
            IBenutzergruppeBerechtigungenManager berechtigungsManager,
            IFiltrationProvider<TEntity> filtrationProvider,
            IReadOnlyCollection<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId>
                berechtigungsobjektIdsAnzeigen = null)
            : base(apiEnvironment, dataManager, berechtigungsManager,
                berechtigungsobjektIdsAnzeigen)
        {
            _filtrationProvider = filtrationProvider;
        }

        /// <summary>
        /// Listet alle Objekte dieses Typs mit zusätzliche Filterung
        /// </summary>
        /// <param name="filterText">Benutzerdefinierter Filtertext für
        /// schnelle einfaches Suchen im Text/In den Feldern der
        /// gefilterten Objekte</param>
        /// <param name="filter">Optionaler Parameter, der die
        /// Eigenschaften beschreibt, die das Filtelistenobjekt haben
        /// soll</param>
        /// <param name="skip">Anzahl der zu überspringenden Objekte
        /// (Versätze)</param>
        /// <param name="take">Anzahl der zu Einträge, die zurückgegeben
        /// werden sollen. Parameter weglassen oder -1 angeben, um alle
        /// Einträge zurückzugeben.</param>
        /// <param name="includeTotalCount">Wenn <b>true</b> wird in der
        /// zurückgegebene Rückgabe die Gesamtanzahl der Datei zurückgegeben,
        /// sonst ist kein Wert angegeben</param>
        /// <returns>Eine Sammlung von Objekten des angeforderten Typs.</returns>
        [HttpGet(Order = 5)]
        public async Task<Results<JsonOkResult<CollectionOf<TDto>>,
            ForbidHttpResult>>
            GetItems(string filterText = null,
                [FromQuery]
                [Bind(Prefix = "filter")]
                Dictionary<string, string> filter = null,
                int skip = 0,
                int take = 50, bool includeTotalCount = true)
        {
            // Callers are refused only when viewing permissions are configured and the user holds
            // none of them. A null or empty set lets every caller through.
            if (BerechtigungsobjektIdsAnzeigen is { Count: > 0 }
                && !BerechtigungsobjektIdsAnzeigen.Any(
                    BerechtigungsManager.
                        IsBenutzerBerechtigt))
                return TypedResults.Forbid();

            // The filtering is composed on the provider's queryable, so paging and counting below
            // run against the filtered query and not against a loaded list.
            var items = _filtrationProvider.
                GetFilteredItems<TDto>(filterText, filter);

            // Skip, take and the total count are applied here. By the parameter description, take
            // defaults to 50 items, and -1 returns all of them.
            var dto = await CollectionOf<TDto>.FromQueryableAsync(items,
                skip, take, includeTotalCount);

            // Setzen der von diesem Controller aktuell benutzten Formate
            foreach (var p in dto.Data)
            {
                // Only the returned page is finalized, so the per-item work grows with take and
                // not with the size of the collection.
                FinalizeDtoContents(p);
            }

            // The collection type info from the base class is passed along so that the page is
            // serialized in the format this controller declares.
            return TypedResults.Ok(dto, TypeInfoCollectionResult);
        }
    }
}
