/*
 * Builds holiday-region download transactions for the door components and Zkz entries of one
 * region, then saves them in one batch. Door components come either from the region (skipping
 * defective ones and online readers) or from a single door. Each component needs an actor before a
 * transaction is made, and it is kept only if the online-status check passes. All Zkz rows are
 * loaded and matched by their related region id, then turned into transactions that are released
 * before being added.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.WhComm;
using CommandLine;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using static blueControlAPI.Helper.GlobalEnums;
using static blueControlAPI.Datamodell.DbModell.Zkz;
using Microsoft.Extensions.Logging;
using static blueControlAPI.Worker.TransaktionenWorker;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {

        /// <summary>
        /// Returns true only when at least one transaction was built and handed to the transaction
        /// manager; withTransaction is passed through to AddRangeAsync.
        /// </summary>
        public async Task<bool> ErzeugeFeiertagRegionenTransaktionenAsync(long? regionId, long? tuerId = null, bool withTransaction = false)
        {
            // Both null and zero mean no region, so nothing is built or saved.
            if (regionId == null || regionId == 0)
            {
                return false;
            }

            List<Transaktion> transaktionen = new List<Transaktion>();
            List<Tuerkomponente> tuerkomponenten = new List<Tuerkomponente>();
            // Filtere die Türkomponenten
            if(tuerId == null)
            {
                tuerkomponenten.AddRange(_dbContext.Tuerkomponenten.Where(komp =>
                    komp.Defekt != true && komp.Bauform != TuerkomponenteDTO.Bauformen.Onlineleser && komp.Tuer != null && komp.Tuer.Standort != null &&
                    komp.Tuer.Standort.RegionId == regionId.Value).ToList());
            }
            else
            {
                // With a door id, only the defect flag is checked; region and build form are not
                // filtered in this branch.
                tuerkomponenten = _dbContext.Tuerkomponenten.Where(tk => tk.TuerId == tuerId && tk.Defekt != true).ToList();
            }
            foreach (var tuerkomponente in tuerkomponenten)
            {
                // Ermittele den Aktor zur Türkomponente
                var aktorZuKomp = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id, 1);

                // Components without an actor, or whose actor id is 0, get no transaction.
                if (aktorZuKomp == null || aktorZuKomp.Id == 0)
                {
                    continue;
                }

                var steuerungTransaktion = await ErzeugeTransaktionAsync(aktorZuKomp.Id, tuerkomponente, null, TransaktionsTyp.DownFeiertagRegion, TransaktionsArt.Default);

                if (steuerungTransaktion != null)
                {
                    // The transaction is queued only when UpdateStatusIfOnlineKomponente returns
                    // true; a false result drops it.
                    if (UpdateStatusIfOnlineKomponente(tuerkomponente, steuerungTransaktion))
                        transaktionen.Add(steuerungTransaktion);
                }
            }

            // Suche nach Zkz
            var _zkzManager = _serviceResolver.ResolveService<IZkzManager>();
            List<Zkz> betroffeneZkz = new List<Zkz>();
            // Every Zkz row is loaded and its region is resolved one at a time, so the cost grows
            // with the table size.
            var zkzs = await _dbContext.Zkz.ToListAsync();
            foreach (Zkz zkz in zkzs)
            {
                var zkzRegionId = await _zkzManager.GetRelatedRegionIdAsync(zkz);
                if (zkzRegionId == regionId.Value)
                {
                    betroffeneZkz.Add(zkz);
                }
            }

            var zkzTransList = await BuildFeiertagRegionTransactionsForZkzsAsync(betroffeneZkz.Select(zkz => zkz.Id));
            foreach (var transaktion in zkzTransList)
            {
                // Zkz transactions are released before being queued, unlike the door-component
                // ones.
                TransaktionFreigeben(transaktion);
                transaktionen.Add(transaktion);
            }

            // With an empty list nothing is saved and false is returned.
            if (transaktionen.Count == 0)
            {
                return false;
            }
            
            await _transaktionManager.AddRangeAsync(transaktionen, _serviceResolver.GetUserPrincipal(), withTransaction);
            return true;
        }
    }
}
