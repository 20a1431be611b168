/*
 * Keeps a door component's permissions, open transactions and replacement history in step with its
 * single and batch updates. A single update first deletes the permissions of actors that the DTO
 * marks for removal. Before that, it closes and detaches open transactions that point at the
 * affected single-lock permissions. It then saves through the base manager and, if the component
 * has just come online, creates general-key permissions and transactions. A batch update stamps a
 * new software date on every component, saves them, records and links replacement history, and
 * regenerates general-key permissions and transactions for components that have a communication
 * server. Services are resolved per call, and the general-key work always follows the base save.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using Microsoft.VisualStudio.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using static blueControlAPI.Helper.GlobalEnums;
using AktorZuBerechtigungsgruppe = blueControlAPI.Datamodell.DbModell.AktorZuBerechtigungsgruppe;
using AktorZuBerechtigungsgruppenbaustein = blueControlAPI.Datamodell.DbModell.AktorZuBerechtigungsgruppenbaustein;
using Category = blueControlAPI.Datamodell.DbModell.Category;
using Einzelschliessung = blueControlAPI.Datamodell.DbModell.Einzelschliessung;
using JsonSerializer = System.Text.Json.JsonSerializer;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
    {

      
      
      
        /// <summary>
        /// Here id is the stored component and entity the incoming DTO. Permission cleanup runs
        /// before base.UpdateAsync, and the general-key sync runs after it.
        /// </summary>
        public override async Task UpdateAsync(Tuerkomponente id, TuerkomponenteDTO entity,
            IBlueControlPrincipal principal, bool save = false)
        {
 
            var identmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
            // The cast to the concrete TransaktionenWorker is needed because the private helper
            // takes that type, not the interface.
            var transaktionenWorker = (TransaktionenWorker)ApiEnvironment.ResolveService<ITransaktionenWorker>();


            // The sync only runs on an offline-to-online transition, decided from the values
            // before the base update. For example, IstOnline false then true syncs; true then true
            // does not.
            var doSync = id.IstOnline == false && entity.IstOnline == true;

            {
                // With an empty removal list, no actor or permission lookup happens and the update
                // goes straight to the base save.
                if (entity.RemovePermissionsForAktorNummern.Count > 0)
                {
                    var aktorenManager = ApiEnvironment.ResolveService<IAktorenManager>();
                    var aktorenD = await aktorenManager.GetDtoByTuerkomponenteIdAsync(id.Id);
                    if (aktorenD.Count > 0)
                    {
                        // The set collapses duplicate actor numbers, so each actor's permissions
                        // are fetched only once.
                        HashSet<long> aktorIdSet = new HashSet<long>(aktorenD.Count);
                        foreach (var aktorNr in entity.RemovePermissionsForAktorNummern)
                        {
                            // Actor numbers are 1-based positions in the actor list of this
                            // component. For example, number 1 maps to index 0 and number 3 to
                            // index 2. Number 0, or any number above the actor count, falls
                            // outside the range and is skipped.
                            int idx = (int)aktorNr - 1;
                            if (idx >= 0 && idx < aktorenD.Count)
                            {
                                aktorIdSet.Add(aktorenD[idx].Id);
                            }
                        }
                        if (aktorIdSet.Count > 0)
                        {
                            var berechtigungenManager = ApiEnvironment.ResolveService<IBerechtigungenManager>();
                            // The result holds the expanded single permissions, the expanded group
                            // permissions and the single-lock permissions for the chosen actors.
                            // All three are deleted below.
                            var (berechtigungExpandItems, berechtigungExpandGroupItems,  einzelschliessungen) =
                                    await berechtigungenManager.GetAktorenBerechtigungenAsync(aktorIdSet);

                            if (einzelschliessungen.Count > 0 ||
                                berechtigungExpandGroupItems.Count > 0 ||
                                berechtigungExpandItems.Count > 0)
                            {
                                // remove offene Transaktionen für Berechtigungen
                                {
                                    // Only single-lock permission ids are matched against open
                                    // transactions. Transactions of the two expanded kinds are
                                    // left as they are.
                                    var einzelschliessungIds = einzelschliessungen
                                        .Select(b => b.Id).ToHashSet();
                                    if (einzelschliessungIds.Count > 0)
                                    {
                                        var transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
                                        // The filter guards against a null BerechtigungId before
                                        // the cast, so transactions without a permission are never
                                        // matched.
                                        var offeneEinzelBTransaktionen = await transaktionenManager.EntityDbSet.Where(e => e.BerechtigungId != null &&
                                                        einzelschliessungIds.Contains((long)e.BerechtigungId))
                                                .ToListAsync();
                                        if (offeneEinzelBTransaktionen.Count > 0)
                                        {
                                            // Updates go out in batches of at most 1000 rows. For
                                            // example, 2500 transactions become three calls of
                                            // 1000, 1000 and 500.
                                            foreach (var transaktionRange in offeneEinzelBTransaktionen.Chunk(1000))
                                            {
                                                foreach (var transaktion in transaktionRange)
                                                {
                                                    // The permission link is cleared and the status set
                                                    // to completed, so no open transaction still refers
                                                    // to a permission that is about to be deleted.
                                                    transaktion.BerechtigungId = null;
                                                    transaktion.Transaktionsstatus = TransaktionsStatus.Abgeschlossen;
                                                }
                                                await transaktionenManager.UpdateRangeAsync(transaktionRange, false, principal, true);
                                            }
                                        }


                                    }

                                }

                                // delete Berechtigung
                                {
                                    // All three permission kinds are deleted together in chunks of
                                    // 1000, after the transactions that referenced them were
                                    // detached.
                                    foreach (var berechtigungsRange in berechtigungExpandItems.Concat(berechtigungExpandGroupItems)
                                        .Concat(einzelschliessungen)
                                        .Chunk(1000))
                                    {
                                        await berechtigungenManager.DeleteRangeAsync(berechtigungsRange,
                                            principal, AktionsTyp.Geloescht, true);
                                    }
                                }
                                
                            }
                        }
                        
                    }
                }
            }

            // The component itself is saved only after the permission cleanup, through the base
            // update.
            await base.UpdateAsync(id, entity, principal);
            if (doSync)
            {
                await ErzeugeGeneralschluesselBerechtigungenUndTransaktionenAsync(identmedienManager,
                    aktorIds: null, principal, transaktionenWorker, id);
            }
        }

        /// <summary>
        /// Gives every general, unblocked identification medium its missing permissions, then
        /// creates permission transactions for those media on the given component. A null aktorIds
        /// is passed through to the worker unchanged.
        /// </summary>
        private async Task ErzeugeGeneralschluesselBerechtigungenUndTransaktionenAsync(
            ISchliessmedienManager identmedienManager, IReadOnlySet<long> aktorIds,
            IBlueControlPrincipal principal, TransaktionenWorker transaktionenWorker, Tuerkomponente tuerkomponente)
        {
            // Only Id, Gesperrt and AId are loaded. Gesperrt is always false here because of the
            // filter.
            var lstschm = await identmedienManager.EntityQueryBase
                .Where(it => it.General && !it.Gesperrt)
                .Select(im => new
                {
                    im.Id,
                    im.Gesperrt,
                    im.AId
                })
                .ToListAsync();
            if (lstschm.Count > 0)
            {
                var berechtigungenWorker = ApiEnvironment
                    .ResolveService<IBerechtigungenGeneralIdentmediumWorker>();
                // This list is shared by every worker call, so each call sees the single-lock
                // permissions collected by the earlier ones.
                List<Einzelschliessung> einzelschliessungen = [];
                foreach (var im in lstschm)
                {
                    await berechtigungenWorker.ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(im.Id,
                        im.Gesperrt, aktorIds, einzelschliessungen, principal);
                }
                // Transactions are created once for the whole set of media ids, and only when at
                // least one general medium exists.
                await transaktionenWorker.ErzeugeVnBerechtigungsTransaktionenAsync(
                    lstschm.Select(im => im.Id).ToHashSet(), tuerkomponente, false, false);
            }
        }

        /// <summary>
        /// Stamps, saves and then post-processes a batch of components.
        /// </summary>
        public override async Task UpdateRangeAsync(IReadOnlyList<Tuerkomponente> entityList,
            bool trackChanges, IBlueControlPrincipal principal, bool save = false)
        {

            // Only a non-empty list is handled. With zero components nothing happens, not even the
            // base update.
            switch (entityList.Count)
            {
                case > 0:
                    {
                        // Only components whose timestamps are equal before the update get a
                        // replacement history entry.
                        List<Tuerkomponente> tuerkomponentenWithUpdatedSw =
                            entityList.Where(tk => tk.AnlagedatumDerSw == tk.Anlagedatum).ToList();

                        foreach (var tuerkomponente in entityList)
                        {
                            // Every component in the batch gets the current time as its software
                            // date, including those not chosen for history. The selection above
                            // must happen before this overwrite, or every comparison would fail.
                            tuerkomponente.AnlagedatumDerSw = DateTime.Now;
                        }

                        // The batch is saved before the history is written.
                        await base.UpdateRangeAsync(entityList, trackChanges, principal);

                        #region SmartRelais Wechsel Historie

                        var tuerkomponentenwechselHistorieManager = ApiEnvironment.ResolveService<ITuerkomponentenwechselHistorieManager>();
                        var aktorenManager = ApiEnvironment.ResolveService<IAktorenManager>();
                        var transaktionenWorker = ApiEnvironment.ResolveService<ITransaktionenWorker>();

                        if (tuerkomponentenWithUpdatedSw.Count > 0)
                        {
                            List<long> smartRelaisIds = new List<long>(tuerkomponentenWithUpdatedSw.Count);
                            foreach (var tuerkomponente in tuerkomponentenWithUpdatedSw)
                            {
                                // The history entry records the highest Gcmd version found for the
                                // component's address.
                                uint version = await aktorenManager.GetMaxGcmdVersionByAdrAsync(tuerkomponente.Adr);

                                // Wechseldatum takes the timestamp just set, so the history date
                                // matches the saved software date.
                                var tuerkomponentenwechselHistorie = new TuerkomponentenwechselHistorie()
                                {
                                    GcmdVersion = version,
                                    Wechseldatum = tuerkomponente.AnlagedatumDerSw
                                };

                                await tuerkomponentenwechselHistorieManager.InsertAsync(tuerkomponentenwechselHistorie, principal, true, true);

                                // The Id can be read right after the insert, so the new rows can
                                // be queried back by it.
                                smartRelaisIds.Add(tuerkomponentenwechselHistorie.Id);
                            }

                            var hist = await tuerkomponentenwechselHistorieManager.EntityDbSet.Where(
                                    h => smartRelaisIds.Contains(h.Id))
                                .ToListAsync();
                            if (hist.Count > 0)
                            {
                                // Each history row's TuerkomponenteId selects the component to
                                // link. The dictionary is keyed by component Id.
                                var relHistIds = hist.Select(h => h.TuerkomponenteId).ToList();
                                var tkWithHist = await EntityDbSet
                                    .Where(e => relHistIds.Contains(e.Id))
                                    .ToDictionaryAsync(e => e.Id);
                                foreach (var tkHist in hist)
                                {
                                    // The indexer expects each history's TuerkomponenteId to be
                                    // among the loaded components. A missing key throws
                                    // KeyNotFoundException.
                                    var tk = tkWithHist[tkHist.TuerkomponenteId];
                                    tk.TuerkomponentenwechselHistorieId = tkHist.Id;
                                    tk.TuerkomponentenwechselHistorie = tkHist;
                                }
                                // The link changes on the tracked components are saved through the
                                // history manager's SaveChangesAsync.
                                await tuerkomponentenwechselHistorieManager.SaveChangesAsync();
                            }
                         }

                        #endregion

                        // Only components with a communication server get general-key permissions
                        // and transactions. The rest of the batch is skipped here.
                        var entityMitKommunikationsServer = entityList.Where(tk => tk.KommunikationsserverId != null).ToList();
                        if (entityMitKommunikationsServer.Count > 0)
                        {
                            var einzelschliessungen = new List<Einzelschliessung>();

                            var identmedienManager = ApiEnvironment.ResolveService<ISchliessmedienManager>();
                            var berechtigungenWorker = ApiEnvironment.ResolveService<IBerechtigungenGeneralIdentmediumWorker>();


                            // This repeats the lookup of general, unblocked media from the helper
                            // above. Permissions are created once for all media before any
                            // transactions.
                            var lstschm = await identmedienManager.EntityQueryBase
                                .Where(it => it.General && !it.Gesperrt)
                                .Select(im => new
                                {
                                    im.Id,
                                    im.Gesperrt,
                                    im.AId
                                })
                                .ToListAsync();
                            if (lstschm.Count > 0)
                            {
                                foreach (var im in lstschm)
                                {
                                    // aktorIds is null here, so the worker receives no actor
                                    // restriction from this call.
                                    await berechtigungenWorker.ErzeugeFehlendeGeneralschluesselBerechtigungenAsync(im.Id,
                                        im.Gesperrt, aktorIds: null, einzelschliessungen, principal);
                                }
                            }

                            // Unlike the single update, transactions are created per component.
                            // With no general media, an empty id set is passed for each one.
                            foreach (var tuerkomponente in entityMitKommunikationsServer)
                            {
                                await transaktionenWorker.ErzeugeVnBerechtigungsTransaktionenAsync(
                                    [.. lstschm.Select(im => im.Id)], 
                                    tuerkomponente,
                                    doSync: false,
                                    aktorenLaden: false);

                            }


                        }

                        // The break ends the only case. Any count that is not positive falls
                        // through the switch without any action.
                        break;
                    }
            }
        }
    }
}
