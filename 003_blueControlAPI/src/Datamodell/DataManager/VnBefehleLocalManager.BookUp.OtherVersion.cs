/*
 * Books a set of local commands up onto one identification medium. The two medium ids are checked
 * first. Then the existing link rows for identmediumId are updated, link rows are written for each
 * command found, and those commands are marked Aufgebucht. Every change carries the current user
 * and the book-up time.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.Datamodell.DataManager
{
    public sealed partial class VnBefehleLocalManager
    {
        /// <inheritdoc cref="IVnBefehleLocalManager.BookUpAsync(IBlueControlPrincipal, HashSet{long}, long, long, DateTime)"/>
        public async Task BookUpAsync(IBlueControlPrincipal principal, HashSet<long> ids, long identmediumId, long identmediumAId, DateTime bookUpTime)
        {
            // The two medium ids must differ. For 5 and 5 the distinct count is 1, and the call
            // throws before anything is written.
            if (EnumerableHelper.GetDistinctCount([identmediumId, identmediumAId]) != 2)
            {
                throw new ArgumentException($"[{identmediumId}, {identmediumAId}] must only contain distinct values");
            }

            Benutzer? currentUser = await context.GetCurrentUserIfExistAsync(principal, registerChange: true);

            // Only the link rows of identmediumId for the given commands change. AufbuchungMitAid
            // keeps the smaller of the stored value and identmediumAId: a stored 9 with
            // identmediumAId 4 becomes 4, while a stored 3 stays 3.
            await Context.IdentmedienJeVnBefehleLocal.Where(ent => ent.IdentmediumId == identmediumId && ids.Contains(ent.VnBefehlLocalId)).BulkUpdateAsync(sink => sink
                .SetProperty(vbi => vbi.BookUpTime, bookUpTime)
                .SetProperty(vbi => vbi.AufbuchungMitAid, vbi => vbi.AufbuchungMitAid > identmediumAId ? identmediumAId : vbi.AufbuchungMitAid)
                .SetGeaendertFelder(currentUser?.Id, bookUpTime));

            // Ids that match no command drop out here, so the steps below touch only commands that
            // exist.
            List<em<long>> list = [.. await Context.VnBefehleLocal.Where(c => ids.Contains(c.Id)).Select(c => new em<long>(c.Id)).WithEventListAsync()];

            await list.Select(vb => new VnBefehlLocalIdentmedium() { VnBefehlLocalId = vb.Id, IdentmediumId = identmediumId, AufbuchungMitAid = identmediumAId, BookUpTime = bookUpTime }).ForEachAsync(Context, ids);

            await Context.Commands.BulkUpdateAsync([.. list], [.. StatusNotificationManager.GetCompiledUpdateExpressions(context.ServiceProvider)], sink => sink
                .SetProperty(vbi => vbi.CommandStatus, VnBefehlStatus.Aufgebucht)
                .SetGeaendertFelder(currentUser?.Id, bookUpTime));
        }
    }
}
