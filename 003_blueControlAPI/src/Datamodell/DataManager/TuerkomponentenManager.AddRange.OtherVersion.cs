/*
 * Builds two history lists for a set of door components and stores each through its own history
 * manager, resolved from the service container. Battery history rows are made only for components
 * that have a battery type, while locking history rows are made for every component. Both batches
 * take the caller's principal and pass allowSystemArt as true. Each row copies the component's Id,
 * so the components need their ids before this runs.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager
{
   /// <summary>
   /// Moved aside from <c>TuerkomponentenManager.AddRange.cs</c>'s <c>AddRangeAsync</c>: the battery and locking history of another entity model
   /// (<c>Historiedatum</c>, <c>Bemerkung</c>, <c>BatterietypCbNr</c>, <c>RegelaccesszeitCbNr</c>,
   /// <c>TuerkomponentenzustandCbNr</c>, <c>allowSystemArt</c>). In this version the BDE import writes both
   /// histories itself right after <c>AddRangeAsync</c> (<c>BdeImportWorker.AddTuerkomponentenHistorieAsync</c>).
   /// </summary>
   private async Task AddRangeHistorieAsync(IReadOnlyList<Tuerkomponente> entityList, IBlueControlPrincipal principal)
   {
      var tuerkomponentenbatterieHistorieManager = ApiEnvironment.ResolveService<ITuerkomponentenBatterieHistorieManager>();

      // Components with a null BatterietypCbNr get no battery row. If none has one, an empty list
      // is still passed to AddRangeAsync.
      var tuerkomponentenBatterieHistorieList = entityList.Where(t => t.BatterietypCbNr != null).Select(tuerkomponente => new TuerkomponentenBatterieHistorie
      {
         Historiedatum = DateTimeOffset.UtcNow,
         Bemerkung = string.Empty,
         TuerkomponenteId = tuerkomponente.Id,
         BatterietypCbNr = tuerkomponente.BatterietypCbNr
      }).ToList();

      // This is awaited before the locking history is built, so battery rows are stored first.
      await tuerkomponentenbatterieHistorieManager.AddRangeAsync(tuerkomponentenBatterieHistorieList, principal: principal, allowSystemArt: true);

      var tuerkomponentenSchliessART_HistorieManager = ApiEnvironment.ResolveService<ITuerkomponentenSchliessungenHistorieManager>();

      // Each row reads DateTimeOffset.UtcNow on its own while ToList runs, so timestamps in one
      // batch can differ slightly. Bemerkung for a component named "A" becomes "Insert: A".
      var tuerkomponentenSchliessART_HistorieList = entityList.Select(tuerkomponente => new TuerkomponentenSchliessungenHistorie
      {
         Historiedatum = DateTimeOffset.UtcNow,
         Bemerkung = "Insert: " + tuerkomponente.Bezeichnung,
         TuerkomponenteId = tuerkomponente.Id,
         RegelaccesszeitCbNr = tuerkomponente.RegelaccesszeitCbNr,
         TuerkomponentenzustandCbNr = tuerkomponente.TuerkomponentenzustandCbNr
      }).ToList();

      await tuerkomponentenSchliessART_HistorieManager.AddRangeAsync(tuerkomponentenSchliessART_HistorieList, principal: principal, allowSystemArt: true);
   }
}
