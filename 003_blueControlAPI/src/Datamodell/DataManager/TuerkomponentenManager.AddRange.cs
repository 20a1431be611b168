/*
 * Runs the follow-up work after the base class saves a batch of door components. A single pass
 * over the batch creates an actor record for each counted actor and collects Aufbuchleser ids,
 * online readers and a free-locker-selection flag into local lists. Change history is then
 * recorded for the whole batch and the actors are saved. The generated actor ids are written back
 * into the components' actor lists. Finally the collected values drive bookup-authorization
 * updates, read and ZKZ transactions, and a locker-names transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Worker;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager
   : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
{
   /// <summary>
   /// Mutates the passed components: entries of their AktorenList are replaced by mapped actors and
   /// later get database ids.
   /// </summary>
   public override async Task AddRangeAsync(IReadOnlyList<Tuerkomponente> entityList, IBlueControlPrincipal principal, bool withTransaction = true)
   {
      // The base saves the range (its AfterAddingRangeAsync hook is empty); the work below needs the new Ids.
      await base.AddRangeAsync(entityList, principal, withTransaction);

      #region Greife auf den letzten gespeicherten Aktor aus der Datenbank zu

      var newAktorenList = new List<Aktor>();
      var newTuerkomponenteIdList = new List<long>();
      var aufbuchleserHinzugefuegt = false;
      var hasExistingMitFreierSchrankwahlGeaerbeitet = false;
      var onlineleserTuerkomponenten = new List<Tuerkomponente>();
      var tuerkomponentenwechselHistorieManager = ApiEnvironment.ResolveService<ITuerkomponentenwechselHistorieManager>();
      var aktorenManager = new AktorenManager(ApiEnvironment);
      // Actors without a supplied number are numbered after this maximum; for example, with a
      // maximum of 120 and two such actors, they become 121 and 122.
      var lastAktorId = await aktorenManager.GetCurrentMaxAktorNummerAsync();
      // Shared across all components of the batch, so generated numbers do not repeat within one
      // call.
      var aktorOffset = 0;

      #endregion

      #region Generiere Aktoren zu den Türkomponenten

      foreach (var tuerkomponente in entityList)
      {
         // A null AnzahlAktoren creates no actors; actors beyond the length of AktorenList get an
         // empty name and a generated number.
         for (var i = 0; tuerkomponente.AnzahlAktoren != null && i < tuerkomponente.AnzahlAktoren; i++)
         {
            string aktorName = "";
            long aktorNummer = 0;
            if (tuerkomponente.AktorenList is not null && tuerkomponente.AktorenList.Count > i)
            {
               aktorName = tuerkomponente.AktorenList[i].Bezeichnung ?? "";
               aktorNummer = tuerkomponente.AktorenList[i].Aktornummer;
            }

            var newAktor = new Aktor
            {
               TuerkomponenteId = tuerkomponente.Id,
               Aktornummer = aktorNummer,
               Bezeichnung = aktorName,
               KonfigurationCbNr = AktorDTO.AktorKonfiguration.NormallyOpen
            };

            // A number of zero means none was supplied.
            if (aktorNummer == 0)
            {
               newAktor.Aktornummer = lastAktorId + (++aktorOffset);
            }

            newAktorenList.Add(newAktor);

            if (tuerkomponente.AktorenList is not null && tuerkomponente.AktorenList.Count > i) // aktualisiere entityList
            {
               // Writes the final number back into the list entry so the lookup by Aktornummer
               // after saving can find this entry.
               tuerkomponente.AktorenList[i] = Mapper.Map<AktorDTO>(newAktor);
            }
         }

         switch (tuerkomponente.Bauform)
         {
            case TuerkomponenteDTO.Bauformen.Aufbuchleser:
            {
               newTuerkomponenteIdList.Add(tuerkomponente.Id);
               // Once true, the flag stays true for the rest of the loop.
               aufbuchleserHinzugefuegt = aufbuchleserHinzugefuegt || IsAktiverAufbuchleserMitKommunikationsgeraet(tuerkomponente);
               break;
            }
            // Only online readers with both a ZKZ id and a module address are collected, which is
            // what the later ZkzId!.Value accesses rely on.
            case TuerkomponenteDTO.Bauformen.Onlineleser when tuerkomponente is { ZkzId: not null, ZkzModulAdresse: not null }:
            {
               onlineleserTuerkomponenten.Add(tuerkomponente);
               break;
            }
         }

         // Set when any component uses free locker selection with a door and a mode that is
         // neither null nor Disabled.
         hasExistingMitFreierSchrankwahlGeaerbeitet = hasExistingMitFreierSchrankwahlGeaerbeitet
                                                      || tuerkomponente is not null
                                                      && tuerkomponente.MitFreierSchrankwahl
                                                      && tuerkomponente is { TuerId: not null, FreieSchrankwahlModeCbNr: not (null or TuerkomponenteDTO.FreieSchrankwahlModes.Disabled) };
      }

      #endregion

      #region Wechselstatus

      // Runs for every component in the batch, whatever its design.
      await tuerkomponentenwechselHistorieManager.AddInitialTuerkomponenteWechselAsync(entityList, principal);

      #endregion

      #region Speichern

      if (newAktorenList.Count > 0)
      {
         await aktorenManager.AddRangeAsync(newAktorenList, principal);

         // hole die neu gespeicherten Ids aus der Datenbank

         foreach (var item in newAktorenList)
         {
            var tuerKomponente = entityList.FirstOrDefault(t => t.Id == item.TuerkomponenteId);
            // Matches first by component id, then by the actor number assigned in the loop.
            tuerKomponente?.AktorenList?.Find(akt => akt.Aktornummer == item.Aktornummer)?.Id = item.Id;
         }
      }

      #endregion

      #region Erzeuge Transaktionen

      TransaktionenWorker transaktionenWorker = new(ApiEnvironment);

      #region Erzeuge Ausbuchberechtigungen

      if (newTuerkomponenteIdList.Count > 0)
      {
         var aufbuchberechtigungenManager = ApiEnvironment.ResolveService<IAufbuchberechtigungenManager>();
         await aufbuchberechtigungenManager.PopulateExistingBookupAuthorizationsWithNewBookupLocations(newTuerkomponenteIdList);

         // Transactions are created only for Aufbuchleser components.
         await transaktionenWorker.ErzeugeReadComponentInfoTransaktionAsync(newTuerkomponenteIdList);

         // Connections are refreshed only if an active Aufbuchleser with a communication device
         // was added.
         if (aufbuchleserHinzugefuegt)
            RefreshComTaskConnectionsAfterChangesArePersisted();
      }

      #endregion

      #region Erzeuge ReadZkzTuerkomponentenParameterTransaction for onlinereader

      if (onlineleserTuerkomponenten.Count > 0)
      {
         var transaktionen = new List<Transaktion>();
         var zkzManager = ApiEnvironment.ResolveService<IZkzManager>();
         var zkzIds = onlineleserTuerkomponenten.Select(t => t.ZkzId!.Value).ToHashSet();
         // Of the referenced ZKZ ids, only those flagged IstAufAnlage get an ensure-on-system
         // transaction.
         var zkzIdsAufAnlage = await zkzManager.EntityDbSet
                                               .Where(zkz => zkzIds.Contains(zkz.Id) && zkz.IstAufAnlage)
                                               .Select(zkz => zkz.Id)
                                               .ToListAsync();

         transaktionen.AddRange(await transaktionenWorker.BuildZkzEnsureComponentIsOnSystemTransaktionAsync(zkzIdsAufAnlage));

         foreach (var tuerkomponente in onlineleserTuerkomponenten)
         {
            // A parameter-read transaction is built for each collected online reader; AddIfNotNull
            // drops null results.
            transaktionen.AddIfNotNull(await transaktionenWorker.BuildReadZkzTuerkomponentenParameterTransactionAsync(tuerkomponente.ZkzId!.Value, tuerkomponente));
         }

         var transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();
         // Transactions are released before they are saved.
         TransaktionenWorker.TransaktionFreigeben(transaktionen);
         await transaktionenManager.AddRangeAsync(transaktionen, principal: principal);
      }

      #endregion
      #endregion

      #region ÄnderungsHistorie

      if (hasExistingMitFreierSchrankwahlGeaerbeitet)
      {
         // The returned value is discarded.
         _ = await transaktionenWorker.ErzeugeDownTapLockerNamesTransactionsAsync();
      }

      #endregion
   }
}
