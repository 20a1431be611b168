/*
 * Builds complete-download transactions for identification media at door components. It gathers
 * every medium id from both inputs, loads those media and optionally gives the media in the first
 * set a new AId. It then resolves each medium's door components from its Aufbuchberechtigung plus
 * any explicitly required ones. For each qualifying component it creates one transaction per
 * medium, reusing a cached Aktor. Finally it saves the re-numbered media with after-update
 * transaction creation suppressed and persists the transactions.
 */
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Worker.Comm;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static blueControlAPI.Helper.GlobalEnums;


namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        public async Task<List<Transaktion>> ErzeugeVnKomplettTransaktionenAsync(ISet<long> identmediumIdsMitAidInkrement,
          IReadOnlyDictionary<long, ISet<long>> identmediumIdMindestensAnTuerkomponentenIds, bool incrementIdentmediumAId = true, bool withTransaction = false)
        {
            // The working id set is the union of both inputs, e.g. {1,2} with dictionary keys
            // {2,3} gives {1,2,3}, so a medium listed in both places is handled once.
            var identmediumIds = new HashSet<long>(identmediumIdsMitAidInkrement);
            identmediumIds.UnionWith(identmediumIdMindestensAnTuerkomponentenIds.Keys);
            // Returns an empty list when neither input supplies an id, before any database access.
            if (identmediumIds == null || identmediumIds.Count <= 0)
                return [];

            List<Transaktion> transaktions = new();

            // Ids without a matching Schliessmedium row are absent from this dictionary and are
            // skipped by all later steps.
            var schliessmedienById = _dbContext.Schliessmedien
              .Where(it => identmediumIds.Contains(it.Id))
              .ToDictionary(it => it.Id, it => it);

            if (incrementIdentmediumAId)
            {
                // Only media in the increment set get a new AId; media named only in the
                // dictionary keep theirs. This runs before transaction creation so the
                // transactions carry the new AId.
                foreach (var identmediumId in identmediumIdsMitAidInkrement)
                {
                    if (schliessmedienById.TryGetValue(identmediumId, out var identmedium))
                    {
                        identmedium.AId = _schliessmedienManager.GetNextSchliessmediumAId(identmedium);
                    }
                }
            }

            var aufbuchberechtigungIds = schliessmedienById.Where(it => it.Value.AufbuchberechtigungId!=null)
              .Select(it => it.Value.AufbuchberechtigungId.Value).ToHashSet();
            // Maps each Aufbuchberechtigung id to the set of door component ids of its Ort rows.
            var tuerkomponentenIdsProAufbuchberechtigungenId = await _dbContext.AufbuchberechtigungOrt
              .Where(it => aufbuchberechtigungIds.Contains(it.AufbuchberechtigungId))
              .GroupBy(it => it.AufbuchberechtigungId, (aufbuchberechtigungId, orte) => new
              {
                  AufbuchberechtigungId = aufbuchberechtigungId,
                  TuerkomponenteIds = orte.Select(ort => ort.TuerkomponenteId).ToHashSet()
              })
              .ToDictionaryAsync(t => t.AufbuchberechtigungId, t => t.TuerkomponenteIds);

            // All door component ids from both sources are loaded in one query so the loop can
            // index tuerkomponentenById directly. An id without a matching row would raise
            // KeyNotFoundException there.
            var tuerkomponentenIds = tuerkomponentenIdsProAufbuchberechtigungenId.Values.SelectMany(tuerkomponenteIds => tuerkomponenteIds)
              .Concat(identmediumIdMindestensAnTuerkomponentenIds.Values.SelectMany(tuerkomponenteIds => tuerkomponenteIds)).ToHashSet();
            var tuerkomponentenById = await _apiEnvironment.DbContext.Tuerkomponenten
              .Where(tk => tuerkomponentenIds.Contains(tk.Id))
              .ToDictionaryAsync(tk => tk.Id);

            Dictionary<long, long> aufbuchleserAktorIdProTuerkomponenteId = new();
            foreach (var identmedium in schliessmedienById.Values)
            {
                // Null when the medium has no Aufbuchberechtigung or that Aufbuchberechtigung has
                // no Ort rows.
                HashSet<long> tuerkomponenteIdsAtInAufbuchberechtigung = identmedium.AufbuchberechtigungId is long aufbuchberechtigungId &&
                  tuerkomponentenIdsProAufbuchberechtigungenId.TryGetValue(aufbuchberechtigungId, out var tuerkomponenteIds) ? tuerkomponenteIds : null;
                ISet<long> tuerkomponenteIdsMindestensAnAufbuchTuerkomponententen = identmediumIdMindestensAnTuerkomponentenIds.
                  TryGetValue(identmedium.Id, out var tuerkomponentenIdsAtInTuerkomponentenIds) ? tuerkomponentenIdsAtInTuerkomponentenIds : null;

                // A component that appears in both sources is visited once, giving at most one
                // transaction per medium and component.
                foreach (var tuerkomponente in IEnumerableMethods.ToUnionHashSet<long>([tuerkomponenteIdsAtInAufbuchberechtigung, tuerkomponenteIdsMindestensAnAufbuchTuerkomponententen])
                    .Select(tuerkomponenteId => tuerkomponentenById[tuerkomponenteId]))
                {
                    if (TuerkomponentenManager.IsAktiverAufbuchleserMitKommunikationsgeraet(tuerkomponente))
                    {
                        // Caches the Aktor per door component, so three media at the same reader
                        // cause one lookup instead of three.
                        if (!aufbuchleserAktorIdProTuerkomponenteId.TryGetValue(tuerkomponente.Id, out var aktorId))
                        {
                            var aktor = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id, 1);
                            aktorId = aktor.Id;
                            aufbuchleserAktorIdProTuerkomponenteId.Add(tuerkomponente.Id, aktorId);
                        }

                        var transaktion = await ErzeugeTransaktionAsync(aktorId, tuerkomponente, tuerkomponente.ZkzId,
                          TransaktionsTyp.DownSchliessmediumKomplett, TransaktionsArt.Default, identmedium.AId!, "",
                            1, false, identmediumId: identmedium.Id);
                        if (transaktion != null)
                        {
                            // Each created transaction is marked as released online before it is
                            // stored.
                            transaktion.Transaktionsstatus = TransaktionsStatus.OnlineFreigegeben;
                            transaktions.Add(transaktion);
                        }
                    }
                }
            }
            if (incrementIdentmediumAId)
            {
                //Bei diesem Update sollen nicht nachträglich Transaktionen erstellt werden.
                var skipCreateTransactionsForModificationsInAfterUpdate = _schliessmedienManager.SkipCreateTransactionsForModificationsInAfterUpdate;
                try
                {
                    _schliessmedienManager.SkipCreateTransactionsForModificationsInAfterUpdate = true;
                    // Saves only the re-numbered media that were actually found, as a read-only
                    // collection.
                    await _schliessmedienManager.UpdateRangeAsync(identmediumIdsMitAidInkrement.SelectValuesIfPresent(schliessmedienById).AsReadOnlyCollection(),
                      false, _apiEnvironment.GetUserPrincipal(), true);
                }
                finally
                {
                    _schliessmedienManager.SkipCreateTransactionsForModificationsInAfterUpdate = skipCreateTransactionsForModificationsInAfterUpdate;
                }
            }
            // Persists only when at least one transaction was created. The returned list holds the
            // same objects that were passed to AddRangeAsync.
            if (transaktions.Count > 0)
            {
                var transaktionsManager = _apiEnvironment.ResolveService<ITransaktionenManager>();
                await transaktionsManager.AddRangeAsync(transaktions, _apiEnvironment.GetUserPrincipal(), withTransaction);
            }
            return transaktions;
        }
    }
}
