/*
 * Links a set of local commands to one identmedium and stamps each link with the given Aid and the
 * current time. Existing links are updated in place. Commands without a link get a new row, saved
 * through the change tracker. Then bulk updates set the Aid and booking time across all links of
 * that medium for the ids. The user looked up at the start is passed to every save and update.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker.UpdateSettersSinks;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    public sealed partial class VnBefehleLocalManager : BaseDataManager<VnBefehlLocal, VnBefehlLocalDTO>, IVnBefehleLocalManager
    {
        /// <summary>
        /// Transaction ids arrive as uint and are matched against command ids.
        /// </summary>
        public async Task InsertIdentmedium(HashSet<uint> transactionIds, long identmediumId, long identmediumAId, IBlueControlPrincipal principal)
        {
            // Nothing is read or written for an empty set.
            if (transactionIds.Count < 1)
                return;

            // Widening uint to long cannot overflow, e.g. 4294967295 stays 4294967295. The HashSet
            // keeps the ids distinct.
            var ids = transactionIds.Select(t => (long)t).ToHashSet();

            // The same user is passed to every update and to the save below.
            var currentUser = await GetBenutzerAsync(principal);

            // The query filters below compare against this local rather than against the
            // parameter.
            var id = identmediumId;

            // Only links that already exist receive the Aid here; rows created further down are
            // covered by the repeated update after them.
            await DbContext.SafeExecuteUpdateAsync(
                DbContext.VnBefehlLocalIdentmedien
                    .Where(x => x.IdentmediumId == id && ids.Contains(x.VnBefehlLocalId)),
                currentUser,
                setter =>
                    setter.SetProperty(x => x.AufbuchungMitAid, identmediumAId)
                );

            // This counts links on the medium among the ids, whether or not the update changed
            // them; e.g. 3 ids with 2 links gives 2, so the insert branch runs.
            var migratedCount = await DbContext.VnBefehlLocalIdentmedien.Where(x => x.IdentmediumId == id && ids.Contains(x.VnBefehlLocalId)).CountAsync();

            // transactionIds.Count equals ids.Count, since each distinct uint widens to a distinct
            // long.
            if (migratedCount < transactionIds.Count)
            {
                // Selects commands in ids that have no link to identmediumId, so no duplicate link
                // is created for it.
                var existingLocalIds = await EntityQueryBase
                    .Where(vb => ids.Contains(vb.Id)
                        && !vb.Identmedien.Any(vbi => vbi.IdentmediumId == id))
                    .Select(vb => new { vb.Id })
                    .ToListAsync();

                if (existingLocalIds.Count > 0)
                {
                    // New rows carry only the command and medium ids; Aid and booking time come
                    // from the updates after the save.
                    var newRecords = existingLocalIds.Select(vb => new VnBefehlLocalIdentmedium
                    {
                        VnBefehlLocalId = vb.Id,
                        IdentmediumId = identmediumId
                    });

                    await DbContext.VnBefehlLocalIdentmedien.AddRangeAsync(newRecords);

                    // The save puts the new rows in the database before the updates below query
                    // it.
                    await DbContext.SaveChangesAsync(currentUser);
                }
            }

            // This repeat reaches the rows just inserted, which the first update could not see.
            await DbContext.SafeExecuteUpdateAsync(
                DbContext.VnBefehlLocalIdentmedien
                    .Where(x => x.IdentmediumId == id && ids.Contains(x.VnBefehlLocalId)),
                currentUser,
                setter =>
                    setter.SetProperty(x => x.AufbuchungMitAid, identmediumAId)
                );

            // The booking time is the local clock at this moment, not a passed value, and is set
            // on every matching link, old or new.
            await DbContext.SafeExecuteUpdateAsync(
                DbContext.VnBefehlLocalIdentmedien
                    .Where(x => x.IdentmediumId == id && ids.Contains(x.VnBefehlLocalId)),
                currentUser,
                setter =>
                    setter.SetProperty(x => x.BookUpTime, DateTime.Now)
                );
        }
    }
}
