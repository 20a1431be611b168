/*
 * Loads the existing door components of one BDE order number as lookup info keyed by their
 * KomponentenId, reading without change tracking so the import can compare against them.
 */
using blueControlAPI.Worker.BdeImport;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;

namespace blueControlAPI.Datamodell.DataManager
{
    /// <summary>
    /// Datenmanager für Türkomponenten.
    /// </summary>
    public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager, ISupportsFilterText<TuerkomponentenManager, Tuerkomponente, FeldId>
    {
        private async Task<Dictionary<int, BdeExistingTuerkomponenteInfo>> LoadActiveNormalTuerkomponentenByBauform(
            long bdeAuftragsnummer)
        {
            // The third value is true only for an Aufbuchleser whose ZutrittAktiv is false;
            // ToDictionaryAsync throws if two rows of the order share a KomponentenId.
            var rows = await EntityDbSet.AsNoTracking()
                .Where(e => e.BdeAuftragsnummer == bdeAuftragsnummer)
                .Select(tk => new BdeExistingTuerkomponenteInfo(
                    tk.Id,
                    tk.KomponentenId,
                    tk.Bauform == Bauformen.Aufbuchleser && tk.ZutrittAktiv == false)
                )
                .ToDictionaryAsync(tk => tk.KomponentenId);

            // An order number with no components yields an empty dictionary.
            return rows;
        }
    }
}
