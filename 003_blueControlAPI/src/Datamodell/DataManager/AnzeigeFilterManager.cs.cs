/*
 * Reads display filters from the database. Two lookups fetch one entity by object ID and filter
 * name, either for a single user or among filters marked for all users, and return null when
 * nothing matches. The list method orders filters by the translated text of their object ID rather
 * than the raw enum value, then passes the query to the shared paging helper, which maps each page
 * to DTOs.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;

namespace blueControlAPI.Datamodell.DataManager;

public class AnzeigeFilterManager : BaseDataManager<AnzeigeFilter, AnzeigeFilterDTO>, IAnzeigeFilterManager
{
    /// <summary>
    /// Kept so that the two lookups can query the database context directly.
    /// </summary>
    private readonly IApiEnvironment _apiEnv;
    /// <summary>
    /// Konstruktor für das AnzeigeFilter-Management
    /// </summary>
    public AnzeigeFilterManager(IApiEnvironment apiEnv) : base(apiEnv)
    {
        _apiEnv = apiEnv;
    }

    public AnzeigeFilter? GetAnzeigeFilterByObjectAndUserId(long benutzerId, FeldsteuerungObjektId objektId, string bezeichnung)
    {
        // All three keys must match, so a filter with the same name under another user or object
        // is not found here.
        return _apiEnv.DbContext.AnzeigeFilter.FirstOrDefault(e => e.BenutzerId == benutzerId && e.ObjektId == objektId && e.FilterBezeichnung == bezeichnung);
    }

    public AnzeigeFilter? GetGlobalAnzeigeFilterByObjectId(FeldsteuerungObjektId objektId, string bezeichnung)
    {
        // Matches on the all-users flag instead of a user ID.
        return _apiEnv.DbContext.AnzeigeFilter.FirstOrDefault(e => e.AlleBenutzer && e.ObjektId == objektId && e.FilterBezeichnung == bezeichnung);
    }

    /// <summary>
    /// Eine Liste von Anzeigefiltern laden
    /// </summary>
    /// <param name="queryParameters">Parameter für Paging, Sortieren, Filtern</param>
    public override async Task<PagedResult<AnzeigeFilterDTO>> GetItemsAsync(BaseDataListQueryParameters queryParameters)
    {
        // Sortieren
        var query = EntityQueryBase.SortItemsByLocalizedEnum(
                e => e.ObjektId,
                (objektId) =>
                {
                    // Each object ID is translated with the current localization, so the order
                    // follows the names users see.
                    return SatzAenderungTabelleUebersetzen(objektId, ApiEnvironment.Loc);
                },
                queryParameters,
                "FeldsteuerungObjektId"
            );
        // Ausgabe als DTO generieren
        var pagedResult = await PagedResult<AnzeigeFilterDTO>.GetPagedResultAsync(Mapper, query, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort);
        return pagedResult;
    }
}
