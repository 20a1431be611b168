/*
 * Moves the booking of a set of local commands from one medium to another and stamps the book-up
 * time. Existing identmediumId link rows that have no book-up time, or one later than bookUpTime,
 * are repointed to identmediumAId. If fewer rows changed than ids were given, commands with no
 * identmediumId link get a new one. Finally, commands whose status is 0 or 1 receive bookUpTime.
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
    public sealed partial class VnBefehleLocalManager
    {
        public async Task UpdateIdentmediumBooking(HashSet<long> ids, long identmediumId, long identmediumAId, DateTime bookUpTime, IBlueControlPrincipal principal)
        {
            // An empty set returns at once, before the user lookup and before any database call.
            if (ids.Count < 1)
                return;

            var currentUser = await GetBenutzerAsync(principal);

            var updatedCount = await DbContext.SafeExecuteUpdateAsync(
                DbContext.VnBefehlLocalIdentmedien
                    .Where(vbi => vbi.IdentmediumId == identmediumId
                        && ids.Contains(vbi.VnBefehlLocalId)
                        && (vbi.BookUpTime == null || vbi.BookUpTime > bookUpTime)),
                currentUser,
                setter => setter.SetProperty(x => x.IdentmediumId, identmediumAId));

            // This compares updated rows with the number of given ids. With 3 ids and 2 updated
            // rows the insert step runs; with 3 and 3 it is skipped.
            if (updatedCount < ids.Count)
            {
                // Only commands with no link at all for identmediumId are picked, so the insert
                // never adds a second link for that medium.
                var existingLocalIds = await EntityQueryBase
                    .Where(vb => ids.Contains(vb.Id)
                        && !vb.Identmedien.Any(vbi => vbi.IdentmediumId == identmediumId))
                    .Select(vb => new { vb.Id })
                    .ToListAsync();

                if (existingLocalIds.Count > 0)
                {
                    var newRecords = existingLocalIds.Select(vb => new VnBefehlLocalIdentmedium
                    {
                        VnBefehlLocalId = vb.Id,
                        IdentmediumId = identmediumId
                    });

                    await DbContext.VnBefehlLocalIdentmedien.AddRangeAsync(newRecords);

                    await DbContext.SaveChangesAsync(currentUser);
                }
            }

            // Only commands whose status is 0 or 1 get bookUpTime; commands in any other status
            // keep their stored time.
            await DbContext.SafeExecuteUpdateAsync(
                EntityQueryBase
                    .Where(vb => ids.Contains(vb.Id)
                        && ((int)vb.CommandStatus == 0 || (int)vb.CommandStatus == 1)),
                currentUser,
                setter => setter.SetProperty(x => x.BookUpTime, bookUpTime));
        }
    }
}
