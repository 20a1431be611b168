/*
 * Loads a local command together with its change-status entries, and marks local commands found by
 * transaction id as halting. Halting takes two database writes: link rows to the given identmedium
 * are added and saved first, then a bulk update switches the still-active commands to Anhaltend
 * and records the identmedium A id. Both writes are tagged with the user resolved from the
 * principal.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Worker.UpdateSettersSinks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager;
public sealed partial class VnBefehleLocalManager
    : BaseDataManager<VnBefehlLocal, VnBefehlLocalDTO>, IVnBefehleLocalManager
{
    /// <summary>
    /// Returns null when no command with this id is visible through the mandant-wise projection;
    /// otherwise pairs it with the change-status entries whose original command id is this id.
    /// </summary>
    public async Task<VnBefehlLocalMitAenderungStatusDTO?> GetVnBefehlLocalMitStatusAenderung(long id)
    {
        VnBefehlLocalDTO? befehlDTO =
            await this.QueryableToMandantenantWiseTargetType<DTO.VnBefehlLocalDTO>(this.FindByPk(id).AsQueryable())
                .SingleOrDefaultAsync();

        if (befehlDTO is null)
            return null;

        // The commands manager is resolved from the service provider on every call.
        IVnBefehleManager vnBefehleManager = this.ServiceProvider.GetRequiredService<IVnBefehleManager>();

        List<DTO.AenderungStatusDTO> aenderungStatusDTOs = await vnBefehleManager.GetAenderungStatusDTOsByOriginalBefehlId(id);

        VnBefehlLocalMitAenderungStatusDTO? vnBefehlLocal = new()
        {
            VnBefehlLocal = befehlDTO,
            Aenderungstests = aenderungStatusDTOs
        };

        return vnBefehlLocal;
    }

    /// <summary>
    /// Hinterlegt für alle betreffenden Befehle das anzuhaltende <see cref="VnBefehlLocalIdentmedium"/> und setzt sie auf Anhaltend.
    /// </summary>
    /// <param name="transactionIds">Vom <paramref name="principal"/> angefragte Befehls-Transaktionen.</param>
    /// <param name="principal">Authentifizierter Nutzer.</param>
    public async Task DeleteByTransactionsAsync(HashSet<uint> transactionIds
        , long identmediumId
        , long identmediumAId
        , IBlueControlPrincipal principal)
    {
        // Removing 0 changes the caller's own set. An empty set afterwards, or no matching
        // commands, ends the call without any write.
        _ = transactionIds.Remove(0);
        if (transactionIds.Count < 1)
            return;

        HashSet<long> ids = await this.EntityQueryBase
            .Where(vb => transactionIds.Contains(vb.TransactionId))
            .Select(vb => vb.Id)
            .ToHashSetAsync();

        if (ids.Count < 1)
            return;

        Benutzer currentUser = await this.GetBenutzerAsync(principal);

        // Erst die anzuhaltenden Identmedien in die DB eintragen, dann alle betreffenden Befehle auf Anhalten setzen.
        var identmedienZu = await this.EntityQueryBase
            .Where(vb => ids.Contains(vb.Id)
                && !vb.Identmedien.Any(vbi => vbi.IdentmediumId == identmediumId))
            .Select(vb => new
            {
                vb.Id
            })
            .ToListAsync();
        // Matched commands of every status get a link, but only where none to this identmedium
        // exists, so repeated calls add no duplicates.
        if (identmedienZu.Count > 0)
        {
            await this.DbContext.VnBefehlLocalIdentmedien
                .AddRangeAsync(identmedienZu.Select(vb => new VnBefehlLocalIdentmedium()
                {
                    VnBefehlId = vb.Id,
                    IdentmediumId = identmediumId
                }));

            _ = await this.DbContext.SaveChangesAsync(currentUser);
        }

        // Only Aktiv commands change: of three matched commands with one already Anhaltend, two
        // are updated, yet all three are linked.
        _ = await this.DbContext.SafeExecuteUpdateAsync(this.EntityQueryBase
                .Where(vb => ids.Contains(vb.Id) && vb.CommandStatus == CommandStatus.Aktiv)
            , currentUser
            , a =>
            {
                _ = a.SetProperty(p => p.CommandStatus, p => CommandStatus.Anhaltend);
                _ = a.SetProperty(p => p.IdentmediumAId, p => identmediumAId);
            });
    }

    /// <summary>
    /// Hides the base method and passes the call through, returning the base result unchanged.
    /// </summary>
    public new async Task<int> UpdateRangeAsync(List<VnBefehlLocalDTO> dtos, IBlueControlPrincipal principal)
    {
        return await base.UpdateRangeAsync(dtos, principal);
    }
}
