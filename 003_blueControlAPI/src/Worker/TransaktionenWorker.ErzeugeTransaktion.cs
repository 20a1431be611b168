/*
 * Builds a new open transaction for an actor or a target id and returns it, or returns null when
 * no target can be determined. Authorization downloads are handed off entirely to
 * ErzeugeDownBerechtigungTransaktionAsync after the actor of the door component is looked up. For
 * most other download and firmware types, the refId is taken as the actor id, and a matching
 * transaction that is still open is first marked for removal in the DbContext, so that it is
 * replaced rather than duplicated. The new transaction is then built by ErzeugeOffeneTransaktion.
 * If change reporting is requested and still applies, IAenderungenWorker is notified afterwards.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.Migrations.Operations;
using System.Net.Security;
using Grpc.Net.Client.Balancer;

using Microsoft.AspNetCore.Http.Features;

using blueControlAPI.WhComm;

using blueControlAPI.Datamodell.DbModell;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Microsoft.SqlServer.Management.Smo;
using blueControlAPI.Interface.Helper;
using Newtonsoft.Json.Linq;
using Seq.Api;
using Microsoft.Extensions.Configuration;
using blueControlAPI.Helper;
using blueControlAPI.Datamodell.DTO;
using Microsoft.Graph.Models.ODataErrors;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.VisualBasic;
using blueControlAPI.Interface.Worker;
using System.Text.Json;
using blueControlAPI.Interface.Helper.DependencyInjection;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Http;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        #region create Transaktionen

        /// <summary>
        /// Auf dieser Methode basiert jeder Einstieg und in der Datenbank werden alle Transaktionen erzeugt, die zur Abwicklung benötigt werden. Sowohl für Downloadtransaktionen als auch für Uploadtransaktionen.
        /// </summary>
        /// <param name="tuerkomponente">Komponente, die die Transaktion ausgelöst hat.</param>
        /// <param name="transaktionsArt">Art der Transaktion als defineirte Auflistung.</param>
        /// <param name="transaktionsTyp">Typ der Transktion .</param>
        /// <param name="refId">Referenz-Id. Kann zum Beipiel die Tuerkomponenten-Id sein</param>
        /// <param name="data">Nutzdaten für die Tranaktion</param>
        /// <param name="zkzId">Id des Zielklassenzylinders falls vorhanden</param>
        /// <param name="identmediumId">Id des Schliessmediums falls vorhanden</param>
        /// <param name="aId">Referenz-Id, die an der offenen Transaktion gespeichert wird</param>
        /// <param name="gruppe">Gruppe der Transaktion</param>
        /// <param name="preCacheAenderungenErhoehen">Meldet die Statusänderung, sofern die Komponente kein Aufbuchleser ist</param>
        /// <returns>Liefert die erzeugte Transaktion oder aber auch null</returns>
        public async Task<Transaktion> ErzeugeTransaktionAsync<TTransaktionArt>(long refId, Tuerkomponente tuerkomponente, long? zkzId, TransaktionsTyp transaktionsTyp, TTransaktionArt transaktionsArt, long aId = 0, string data = null, int gruppe = 0, bool preCacheAenderungenErhoehen = false, long? identmediumId = null) where TTransaktionArt : struct, Enum, IConvertible
        {

            // Without a reference id and without a target cylinder there is nothing to address.
            // This check runs before any database access.
            if (refId == 0 && !zkzId.HasValue)
                return null;


            long? zutrittsberechtigung = null;
            Transaktion? retTrans = null;
            long aktorId = 0;

            // Change reporting survives only with a known component whose design is not
            // Aufbuchleser. Passing true with a null component also ends up as false.
            if (preCacheAenderungenErhoehen && tuerkomponente is not null)
            {
                var type = tuerkomponente.Bauform;

                preCacheAenderungenErhoehen = type != TuerkomponenteDTO.Bauformen.Aufbuchleser;
            }
            else
            {
                preCacheAenderungenErhoehen = false;
            }

            if (transaktionsTyp == TransaktionsTyp.DownBerechtigung)
            {
                // The actor belonging to the door component is looked up first. Without a
                // component the actor id stays null and is passed on that way.
                var aktorID = tuerkomponente != null ? (await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id, 1))?.Id : null;
                var berechtigungTrans = await ErzeugeDownBerechtigungTransaktionAsync(await _berechtManager.GetEinzelschliessungByIdAsync(refId), aktorID, zkzId, transaktionsArt, aId, gruppe, preCacheAenderungenErhoehen);
                // The called method does not receive the identmediumId. It is therefore set on the
                // result here, and only if a transaction was created.
                if (berechtigungTrans != null)
                    berechtigungTrans.SchliessmediumId = identmediumId;
                return berechtigungTrans;
            }


            // The generic enum value is stored as a raw int, because the query below compares
            // TransaktionsArt as an integer.
            int artTransRawValue = transaktionsArt.ToInt32(null);

            #region Vorhandene offene Transaktionen ersetzen

            switch (transaktionsTyp)
            {
                // For these types, refId is the actor id. At most one existing open transaction
                // with the same actor, target cylinder, type and kind is removed, namely the first
                // match. The removal is only tracked in the context and is not saved here.
                case Helper.GlobalEnums.TransaktionsTyp.DownBerechtigungKomplett:
                case Helper.GlobalEnums.TransaktionsTyp.DownKomponente:
                case Helper.GlobalEnums.TransaktionsTyp.DownTapParameter:
                case Helper.GlobalEnums.TransaktionsTyp.DownTapConfig:
                case Helper.GlobalEnums.TransaktionsTyp.DownTapDeviceData:
                case Helper.GlobalEnums.TransaktionsTyp.DownTapLockerNames:
                case Helper.GlobalEnums.TransaktionsTyp.DownFeiertagSondertag:
                case Helper.GlobalEnums.TransaktionsTyp.DownFeiertagRegion:
                case Helper.GlobalEnums.TransaktionsTyp.DownUmschalttag:
                case Helper.GlobalEnums.TransaktionsTyp.DownAufbuchkalender:
                case Helper.GlobalEnums.TransaktionsTyp.FirmwareupdateVn:
                    aktorId = refId;
                    // With refId 0 the actor filter does not apply. For example, refId 0 and zkzId
                    // 5 match an open transaction of any actor on target cylinder 5.
                    var trans = await _dbContext.Transaktionen.FirstOrDefaultAsync(p => (aktorId == 0 || p.AktorId == aktorId) &&
                        (p.ZkzId == zkzId) &&
                        ((int)p.Transaktionstyp == (int)transaktionsTyp) &&
                        (p.TransaktionsArt == artTransRawValue) &&
                        p.Transaktionsstatus == TransaktionsStatus.Offen);
                    if (trans != null)
                    {
                        _dbContext.Transaktionen.Remove(trans);
                    }
                    break;
                case Helper.GlobalEnums.TransaktionsTyp.DownZeitprofil:
                    aktorId = refId;
                    // Time profiles are additionally distinguished by their payload. A transaction
                    // with different Daten stays open next to the new one.
                    var timeProfileTrans = await _dbContext.Transaktionen.FirstOrDefaultAsync(p => (aktorId == 0 || p.AktorId == aktorId) &&
                        (p.ZkzId == zkzId) &&
                        ((int)p.Transaktionstyp == (int)transaktionsTyp) &&
                        (p.TransaktionsArt == artTransRawValue) &&
                        p.Transaktionsstatus == TransaktionsStatus.Offen && p.Daten == data);
                    if (timeProfileTrans != null)
                    {
                        _dbContext.Transaktionen.Remove(timeProfileTrans);
                        // If an identical transaction was replaced, the open state does not change
                        // effectively, so the change notification is suppressed.
                        preCacheAenderungenErhoehen = false;
                    }
                    break;
                // These types only set the actor id and replace nothing, so several open
                // transactions of this kind can exist side by side.
                case Helper.GlobalEnums.TransaktionsTyp.ReadKomponenteVn:
                case Helper.GlobalEnums.TransaktionsTyp.InitKomponenteVn:
                case Helper.GlobalEnums.TransaktionsTyp.DownDfgKalender:
                case Helper.GlobalEnums.TransaktionsTyp.DownSchliessmedium:
                case Helper.GlobalEnums.TransaktionsTyp.DownSchliessmediumKomplett:
                case Helper.GlobalEnums.TransaktionsTyp.WriteActorConfig:
                    aktorId = refId;
                    break;
                // Any other type leaves aktorId at 0. Without zkzId, the check below then ends
                // with null.
                default:
                    break;
            }
   
            #endregion

            // This check catches the case where refId was not nonzero, or was not adopted as the
            // actor by the switch, and no target cylinder exists either.
            if (aktorId == 0 && !zkzId.HasValue)
                return null;

            // An actor id of 0 is passed as null, so that the transaction is only bound to the
            // target cylinder.
            retTrans = ErzeugeOffeneTransaktion(typTrans: transaktionsTyp, aId: aId, data: data, gruppe: gruppe, berechtRef: zutrittsberechtigung, identmediumId: identmediumId, aktorId: (aktorId != 0 ? aktorId : null), zkzId: zkzId,
                artTransRawValue: artTransRawValue);

            // The notification runs only after the transaction has been built. The worker is
            // resolved for each call.
            if (preCacheAenderungenErhoehen)
                await _serviceResolver.ResolveService<IAenderungenWorker>().SendTransactionStatusChangedAsync();

            return retTrans;
        }

        #endregion
    }
}
