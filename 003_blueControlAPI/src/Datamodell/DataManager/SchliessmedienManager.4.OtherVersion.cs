using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell.DataManager;

public partial class SchliessmedienManager
{
    public async Task<PagedResult<IdentmediumMitVnBefehlsStatusDTO>> GetItemsForVnBefehlAsync(SchliessmediumDTO.VnListQueryParameters queryParameters, bool schliessmedienberechtigung, bool generalberechtigung)
    {
        var ergebnis = await GetItemsAsync(
            queryParameters,
            schliessmedienberechtigung,
            generalberechtigung,
            async (apiEnvironment, queryParameters, query) =>
            {
                // Either flag keeps keys without an open FlexCode order in the list; otherwise
                // those keys are filtered out.
                if (queryParameters.WithMediumWithoutOpenTransaction || queryParameters.VnOffeneAuftraege)
                    return query;

                return query.Where(im => im.TransaktionsStatus != TransaktionsStatus.KeinFlexCodeAuftrag);
            });
        return ergebnis;
    }
}
