/*
 * Counts distinct pairs of AktorId and SchliessmediumId among Einzelschliessungen that are not
 * locked, using a query the caller supplies and Entity Framework Core's CountAsync.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.Worker;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Worker.Aenderungen;
internal sealed partial class AenderungenWorker : AenderungenWorkerBase, IAenderungenWorker
{
    /// <summary>
    /// Duplicate pairs count once: three unlocked rows for one pair plus one row for another pair
    /// give 2.
    /// </summary>
    private static async Task<int> EinzelschliessungenZaehlen(IQueryable<Einzelschliessung> einzelschliessungenQuery)
    {
        // Zählt eindeutige Kombinationen aus Aktor und Schliessmedium nicht gesperrter Einzelschliessungen
        return await einzelschliessungenQuery
            .Where(berecht => berecht.Sperrstatus != BerechtigungsSperrStatus.Gesperrt)
            .Select(berecht => new { berecht.AktorId, berecht.SchliessmediumId })
            .Distinct()
            .CountAsync();
    }
}
