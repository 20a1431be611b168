/*
 * Lists locking media for the VN-command view and identifies a medium for the current user. The
 * list call hands the base query, which carries the tenant filter, and the two permission flags to
 * AuthorizationModuleFilter. A callback narrows the query by transaction status. Identification
 * reads the medium through the communication worker, then maps it to a DTO and adds the worker's
 * error code, info and transaction data.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authorization;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SchliessmedienManager
{
    /// <summary>
    /// The two flags are passed on unchanged to the permission filter. The callback below decides
    /// which media with no open FlexCode order stay in the result.
    /// </summary>
    public async Task<PagedResult<IdentmediumMitVnBefehlsStatusDTO>> GetItemsForVnBefehlAsync(SchliessmediumDTO.VnListQueryParameters queryParameters, bool schliessmedienberechtigung, bool generalberechtigung)
    {
        var ergebnis = await GetItemsAsync(
            queryParameters,
            schliessmedienberechtigung,
            generalberechtigung,
            async (apiEnvironment, queryParameters, query) =>
            {
                // If either flag asks for media without an open transaction, the query is left as
                // it is. Otherwise media whose status is KeinFlexCodeAuftrag are dropped.
                if (queryParameters.WithMediumWithoutOpenTransaction || queryParameters.VnOffeneAuftraege)
                    return query;

                return query.Where(im => im.TransaktionsStatus != TransaktionsStatus.KeinFlexCodeAuftrag);
            });
        return ergebnis;
    }

    /// <summary>
    /// Generic so that other list views can reuse the same tenant and permission filtering, each
    /// with its own query parameters, result type and narrowing callback.
    /// </summary>
    private async Task<PagedResult<TResult>> GetItemsAsync<TQueryParameters, TResult>(
        TQueryParameters queryParameters,
        bool schliessmedienberechtigung,
        bool generalberechtigung,
        Func<IApiEnvironment, TQueryParameters, IQueryable<TResult>, Task<IQueryable<TResult>>>
            hydrateQueryableAsync
    )
        where TQueryParameters : SchliessmediumDTO.ListQueryParameters
        where TResult : SchliessmediumGetDTO
    {
        IQueryable<Schliessmedium> queryStart = base.EntityQueryBase; // BaseDataManager includes the Mandant filter
        PagedResult<TResult> ergebnis =
            AuthorizationModuleFilter.GetFilteredQueryableBySchliessmedienberechtigungAndGeneralberechtigung(
                ApiEnvironment,
                queryStart,
                schliessmedienberechtigung,
                generalberechtigung,
                hydrateQueryableAsync
            );

        return ergebnis;
    }

    public async Task<SchliessmediumIdentDTO> SchliessmediumIdentifizieren(IBlueControlPrincipal principal)
    {
        // An unknown user stops the call with UserNotExist before the worker reads any medium.
        Benutzer benutzer = await GetBenutzerAsync(principal) ?? throw new UserNotExist();

        var readSchliessmediumResult = await _commSchliessmedienWorker.IdentifyItemAsync(benutzer);
        var transponder = readSchliessmediumResult.Schliessmedium;

        // The mapped DTO comes from the medium the worker read. The three result fields are then
        // copied onto it one by one.
        var schliessmediumIdentDto = Mapper.Map<SchliessmediumIdentDTO>(transponder);
        schliessmediumIdentDto.Fehlercode = readSchliessmediumResult.Fehlercode;
        schliessmediumIdentDto.Info = readSchliessmediumResult.Info;
        schliessmediumIdentDto.Transaktionsdaten = readSchliessmediumResult.Transaktionsdaten;

        return schliessmediumIdentDto;
    }
}
