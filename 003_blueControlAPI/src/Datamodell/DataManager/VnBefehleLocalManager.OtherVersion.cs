using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Converter;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// Moved aside from VnBefehleLocalManager.cs: written against another version of the model
/// (VnBefehle table with RxTransaktionsID, Befehlsstatus, VnBefehlsStatusInfo). This model's form
/// is GetByIdWithStatusDtoAsync in VnBefehleLocalManager.GetByIdWithStatus.cs. Not in the build (pending.txt).
/// </summary>
public sealed partial class VnBefehleLocalManager
{
    /// <summary>
    /// Holt ein VnBefehlLocal anhand der ID inklusive der Änderungsstatus des Befehls.
    /// </summary>
    /// <param name="id">Die eindeutige ID des VnBefehlLocal.</param>
    /// <returns>
    /// Ein Task, der das gefundene VnBefehlLocalMitAenderungStatusDTO enthält, oder null, falls nicht gefunden.
    /// </returns>
    public async Task<VnBefehlLocalMitAenderungStatusDTO?> GetByIdWithStatusDtoAsync(long id)
    {
        // Status rule: a command without RxTransaktionsID counts as executed. With an ID but no
        // matching VnBefehl row it counts as discarded or replaced. A matching row whose status is
        // still open, failed or rejected, or whose Zeitpunkt differs from this command's, yields
        // that row's mapped status. Only a matching row in any other status with the same
        // Zeitpunkt counts as executed.
        return await (from vb in EntityDtoQueryBase
                      from v in DbContext.VnBefehle.Where(b => b.RxTransaktionsID == vb.RxTransaktionsID).DefaultIfEmpty()
                      where vb.Id == id
                      select new VnBefehlLocalMitAenderungStatusDTO
                             {
                                 VnBefehlLocalDTO = vb,
                                 Vnbefehlsstatus = vb.RxTransaktionsID == null
                                                       ? VnBefehlsStatusInfo.VnBefehlsStatus.Ausgefuehrt
                                                       : v == null
                                                           ? VnBefehlsStatusInfo.VnBefehlsStatus.VerworfenErsetzt
                                                           : v.Befehlsstatus is Befehlsstatus.Unknown or Befehlsstatus.NichtAusfuehrbar or Befehlsstatus.Abgelehnt or Befehlsstatus.Timeout or Befehlsstatus.Offen or Befehlsstatus.Zurueckgewiesen || v.Zeitpunkt != vb.Zeitpunkt
                                                                           ? v.Befehlsstatus.ToVnBefehlsStatus()
                                                                           : VnBefehlsStatusInfo.VnBefehlsStatus.Ausgefuehrt
                             })
           .FirstOrDefaultAsync();
    }
}
