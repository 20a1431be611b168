/*
 * Loads the responses to one global command as a paged list of DTOs. When the command's code, cast
 * to DoorComponentType, equals Next, the list is sorted by execution status weight, highest first,
 * unless the caller already asked for a sort order.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public sealed partial class VnBefehleGlobalManager
{
    public async Task<PagedResult<VnBefehlGlobalResponseDTO>> GetResponseItemsAsync(long id,
        VnBefehlGlobalResponseDTO.ListQueryParameters queryParameters)
    {
        var command = await ApiEnvironment.DbContext.VnBefehleGlobal.FirstOrDefaultAsync(vb => vb.Id == id);
        if ((DoorComponentType)command.Command!.Cmd is DoorComponentType.Next)
        {
            // The ??= operator keeps any sorting the caller passed in; the default applies only
            // when SortingFields is null.
            queryParameters.SortingFields ??= [new OrderingParameterFieldParameters
            {
                OrderBy = nameof(VnBefehlGlobalResponseDTO.ExecutionstatusWeight),
                OrderByDescending = true
            }];
        }

        // The query is only composed and projected here; it runs inside GetPagedResultAsync.
        var result = ApiEnvironment.DbContext.VnBefehlGlobalResponses
            .Where(vbr => vbr.VnBefehlGlobalId == id)
            .Include(vb => vb.Tuerkomponente)
            .SafeProjectTo<VnBefehlGlobalResponse, VnBefehlGlobalResponseDTO>(Mapper);

        var pagedResult = await PagedResult.GetPagedResultAsync(result, queryParameters);

        return pagedResult;
    }
}
