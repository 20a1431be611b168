/*
 * Loads one local command by id and returns it with its change status. It reads the record as a
 * DTO, gathers the transactions linked to it with their device and user rows, and lets the status
 * worker turn them into per-transaction changes. The DTO is then mapped to the status-carrying
 * type, whose status is filled in by the command manager.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using static blueControlAPI.Helper.Extensions.IQueryableMethods;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <inheritdoc cref="IVnBefehleLocalManager"/>
    public sealed partial class VnBefehleLocalManager : BaseDataManager<VnBefehlLocal, VnBefehlLocalDTO>, IVnBefehleLocalManager
    {
        /// <inheritdoc cref="IVnBefehleLocalManager.GetByIdWithStatusDtoAsync(long)"/>
        public async Task<VnBefehlLocalMitAenderungStatusDTO> GetByIdWithStatusDtoAsync(long id)
        {
            var item = await EntityDtoQueryBase.FirstOrDefaultAsync(p => p.Id == id);

            // A missing id ends here with null, before any service is resolved or any transactions
            // are queried.
            if (item is null) return null;

            var aenderungsStatusWorker = ApiEnvironment.ResolveService<IAenderungenStatusWorker>();
            var vnBefehleManager = ApiEnvironment.ResolveService<IVnBefehleManager>();

            // Only transactions whose nullable VnBefehlLocalId equals this id are taken. Each is
            // paired with the device whose LanbeNex matches TransportiertId and the user who last
            // changed it.
            var changesByTransaction = await aenderungsStatusWorker.GetTransactionChangesAsync(DbContext.Transaktionen
                .Where(transaktion => transaktion.VnBefehlLocalId != null && transaktion.VnBefehlLocalId.Value == id)
                .LeftJoin(DbContext.Programmiergeraete, transaktion => transaktion.TransportiertId, programmiergeraet => programmiergeraet.LanbeNex,
                    (transaktion, programmiergeraet) => new { transaktion, programmiergeraet })
                .LeftJoin(DbContext.Benutzer, t => t.transaktion.GeaendertBenutzerId, benutzerdb => benutzerdb.Id,
                    (t, benutzerdb) => new { t.transaktion, t.programmiergeraet, benutzerdb }).AsQueryableFactory(t => t.transaktion, t => t.programmiergeraet, t => t.benutzerdb));


            var result = Mapper.Map<VnBefehlLocalDTO, VnBefehlLocalMitAenderungStatusDTO>(item);

            // The status is filled from both the grouped changes and the original DTO, after
            // mapping has created the status collection.
            await vnBefehleManager.PopulateAenderungStatusAsync(result.AenderungsStatus, changesByTransaction, item);

            return result;
        }
    }
}
