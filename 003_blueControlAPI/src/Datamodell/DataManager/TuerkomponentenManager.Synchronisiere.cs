/*
 * Queues the transactions that bring one door component in line with the server's data, chosen by
 * four flags: initialisation, employee authorisations, parameters and a read-back of component
 * info. The component is loaded by id and its actor list filled in; with no actors the method
 * returns without queuing anything or writing an action log entry. One TransaktionenWorker creates
 * all transactions. Components with a ZkzId skip init, parameter, virtual network and read-back
 * transactions, and online ones also skip identity media selection. The run ends by logging a
 * Synchronised action with the current UTC time.
 */
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Berechtigungen;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Interface.Worker.Berechtigungen;
using blueControlAPI.Worker;
using LinqKit;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using System.Net.Http.Headers;
using static blueControlAPI.Datamodell.DTO.TuerkomponenteDTO;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class TuerkomponentenManager : BaseDataManager<Tuerkomponente, TuerkomponenteDTO>, ITuerkomponentenManager
    {
        /// <summary>
        /// Throws ObjectNotFound for an unknown id. The flags combine freely; with both mitInit and
        /// mitParameter set, the virtual network command is still queued only once because both
        /// share one check further down.
        /// </summary>
        public async Task SynchronisiereAsync(long id, bool mitInit, bool mitMitarbeiterdaten, bool mitParameter, bool mitDatenLesen)
        {
            var tuerkomponente = await GetByIdAsync(id) ?? throw new ObjectNotFound();

            var aktorenManager = ApiEnvironment.ResolveService<IAktorenManager>();

            // Fills the actor list from the actor manager when the loaded component does not
            // already carry one.
            tuerkomponente.AktorenList ??= tuerkomponente.AktorenList = await aktorenManager.GetDtoByTuerkomponenteIdAsync(id);

            // A component without actors gets no transactions at all, so every later step,
            // including the action log, depends on this check.
            if (tuerkomponente.AktorenList is { Count: > 0 })
            {
                // Outstanding repairs are handled before any other transaction is queued for the
                // component.
                if (tuerkomponente.RecommendedRepairs != RecommendedRepair.Ok)
                    await GetOrCreateRepairTransactionsAsync([tuerkomponente]);
                var berechtigungManger = ApiEnvironment.ResolveService<IBerechtigungenManager>();
                var transaktionenWorker = new TransaktionenWorker(ApiEnvironment);

                // Init is only queued for online components outside a ZkzId; offline components
                // and ZkzId members ignore mitInit here.
                if (mitInit && tuerkomponente is { OnlineKomponente: true, ZkzId: null })
                {
                    await transaktionenWorker.ErzeugeComponentInitTransaktionAsync([id], false);
                    // Only a component that has never been initially synchronised moves to
                    // Scheduled; a later status is left unchanged.
                    if (tuerkomponente.InitialsynchronisierungStatus == InitialsynchronisierungsStatus.None)
                    {
                        tuerkomponente.InitialsynchronisierungStatus = InitialsynchronisierungsStatus.Scheduled;
                        // Update marks the component as modified in the DbContext; this method
                        // does not save it.
                        DbContext.Tuerkomponenten.Update(tuerkomponente);
                    }
                }

                if (mitMitarbeiterdaten)
                {
                    //Daten für Mitarbeit synchronisieren
                    if (!tuerkomponente.OnlineKomponente) //Offline TK
                    {
                        var (_, _, listeEinzelschliessungDtos) =
                            await berechtigungManger.GetListByAktorDtosAsync(tuerkomponente.AktorenList, false);
                        
                        // A single-lock authorisation is processed when it is blocked, or when it
                        // is an offline authorisation other than ZutrittAutorisationOnlyDezentral;
                        // all others are skipped. For example, a blocked online authorisation
                        // still goes through and becomes SperrungUnterwegs.
                        foreach (var einzelschliessungDto in listeEinzelschliessungDtos)
                        {
                            if ((!BerechtigungsartHelper.IsOfflineBerechtigung(einzelschliessungDto.Berechtigungsart) ||
                                einzelschliessungDto.Berechtigungsart == BerechtigungsArtEinzelschliessung.ZutrittAutorisationOnlyDezentral) &&
                                einzelschliessungDto.Sperrstatus != BerechtigungsSperrStatus.Gesperrt)
                                continue;

                            // Blocked entries change only their block status and keep their
                            // Status; the rest are marked as in transport.
                            if (einzelschliessungDto.Sperrstatus == BerechtigungsSperrStatus.Gesperrt)
                            {
                                einzelschliessungDto.Sperrstatus = BerechtigungsSperrStatus.SperrungUnterwegs;
                            }
                            else
                            {
                                einzelschliessungDto.Status = BerechtigungsStatus.Transport;
                            }
                            await berechtigungManger.UpdateAsync(einzelschliessungDto.Id, einzelschliessungDto, false, ApiEnvironment.GetUserPrincipal(), true);
                        }

                        // After the statuses are updated, the complete authorisation download for
                        // all actors of the offline component is queued.
                        _ = await transaktionenWorker.ErzeugeDownBerechtigungKomplettTransaktionenAsync(tuerkomponente, tuerkomponente.AktorenList, true);
                    }
                    else if (tuerkomponente.ZkzId is null) //Wenn im VirtNetz OnlineTKs vorhanden sind, werden diese als Schliessmedium verwendet und haben eine eigene Berechtigungserzeugung
                    {
                        // The base predicate selects general, unblocked media; each following
                        // condition widens the set with Or, so media matching any single condition
                        // are loaded.
                        var selectIdentity = PredicateBuilder.New<Schliessmedium>(im => im.General && !im.Gesperrt);
                        
                        if (tuerkomponente.ZutrittAktiv)
                        {
                            var einzelschliessungen = berechtigungManger.EinzelschliessungQueryBase;
                            //Aktor Berechtigung zur OnlineTk
                            selectIdentity = selectIdentity.Or(im => einzelschliessungen
                                                                            .Any(b => b.SchliessmediumId == im.Id
                                                                                    && b.Aktor.TuerkomponenteId == tuerkomponente.Id));
                        }

                        if (tuerkomponente.Bauform is Bauformen.Aufbuchleser)
                            //Wenn Medien an AufbuchTK ausgebucht werden können, muss auch eine VirtInit der OnlineTKs an die ausgebuchten Medien erfolgen
                            selectIdentity = selectIdentity.Or(im => im.Aufbuchung
                                                                     && im.Aufbuchberechtigung != null
                                                                     && im.Aufbuchberechtigung.AufbuchberechtigungOrtList.Any(ao => ao.TuerkomponenteId == tuerkomponente.Id));

                        if (tuerkomponente is { EmaKomponente: true, Betriebsart: Betriebsarten.EmaBerechtigung })
                            //Noch nicht ausgebuchte Medien sollen auch alle EMA berechitgt sein
                            //Bei ausgebuchten Medien bleibt die Berechtigung bestehen
                            selectIdentity = selectIdentity
                                             .Or(im => im.Emaberechtigt);

                        // Ordering by WHSchliessmediumId gives the transactions below a stable
                        // media order.
                        var listIdentityOnlines = await DbContext.Schliessmedien
                                                                 .Where(selectIdentity)
                                                                 .IgnoreAutoIncludes()
                                                                 .OrderBy(s => s.WHSchliessmediumId)
                                                                 .ToListAsync();

                        // Because the Or branches can add media that are not general, are blocked
                        // or are defective, the list is narrowed again before general
                        // authorisations are created.
                        var onlineZutrittIms = listIdentityOnlines.Where(it => it is { General: true, Gesperrt: false, Defekt: false }).ToList();

                        if (onlineZutrittIms.Count > 0)
                        {
                            var generalBerechtigungenWorker = ApiEnvironment.ResolveService<IBerechtigungenGeneralIdentmediumWorker>();
                            await generalBerechtigungenWorker.ErzeugeGeneralBerechtigungenFuerOnlineTuerkomponentenAsync(onlineZutrittIms, [tuerkomponente.Id]);
                        }
                        //Transaktion incl KomplettSync für Online-Komponenten. Der KomplettSync wird zur Replikationssteuerung genutzt.
                        (var imsMitAutorisationOnly, var imsNurEmaAktiv) = listIdentityOnlines.Split(im => im.AIdBuchungen >= im.AId);

                        _ = await transaktionenWorker.ErzeugeStammdatenTransaktionAsync([tuerkomponente], imsMitAutorisationOnly, true);
                        _ = await transaktionenWorker.ErzeugeStammdatenTransaktionAsync([tuerkomponente], imsNurEmaAktiv, false);
                    }
                }

                if (mitParameter)
                {
                    if (tuerkomponente.ZkzId is null)
                    {
                        // One id filter is built for the component and reused by the calendar-type
                        // transactions below.
                        var id1 = IdFilter.Single(id);
                        //Überprüfung ob eine Zeitprofilfreigabe zu dieser TK existiert. Falls nicht, wird Standardzeitprofil verwendet
                        await DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tk => tk.Zeitprofildauerfreigabe);

                        // A global time profile counts only from number 2 upward, so a system with
                        // just profile 1 and no component-specific profiles sends no time profile
                        // transaction unless the component's own release is Spezifisch.
                        var zeitprofilListeNotEmpty = await DbContext.ZeitprofilHeader.AnyAsync(zh =>
                            zh.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global && zh.Zeitprofilnummer > 1)
                            || await DbContext.TuerkomponentenZeitprofile.AnyAsync(tz => tz.TuerkomponenteId == tuerkomponente.Id);

                        if (zeitprofilListeNotEmpty || tuerkomponente.Zeitprofildauerfreigabe is
                        { Zeitprofiltyp: ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch })
                        {
                            await transaktionenWorker.ErzeugeZeitprofileTransaktionenAsync(null, id1, IdFilter.None, false);
                        }

                        // Holidays and switchover days are sent for every parameter sync,
                        // independent of the time profile check above.
                        await transaktionenWorker.ErzeugeFeiertagAllgemeinSondertagTransaktionenAsync(id1, IdFilter.None, "", false);

                        await transaktionenWorker.ErzeugeSwUmschalttageTransaktionenAsync(id1, IdFilter.None, false);

                        await transaktionenWorker.ErzeugeKomponentenTuerbezeichnungTransaktionenAsync(null, [tuerkomponente], false, true);
                        
                        await transaktionenWorker.ErzeugeKomponentenZeitzonenOffsetTransaktionenAsync(null, [tuerkomponente], false, true);

                        await transaktionenWorker.ErzeugeAufbuchkalenderTransaktionenAsync([id], false);

                        await transaktionenWorker.ErzeugeKomponentenTransaktionenAsync(null, tuerkomponente, false);

                        await transaktionenWorker.ErzeugeResetCinDeStTransaktionenAsync([id], false);

                        // The limit on media locker assignments is only sent to components with
                        // free locker choice.
                        if (tuerkomponente.MitFreierSchrankwahl)
                        {
                            await transaktionenWorker.ErzeugeFreieSchrankwahlMaxAnzahlIdentmediumSchrankbelegungenTransaktionAsync(tuerkomponente, false);
                        }
                    }
                }

                if (mitInit || mitParameter)
                {
                    // Only Aufbuchleser components outside a ZkzId get the viral virtual network
                    // commands.
                    if (tuerkomponente.ZkzId is null && tuerkomponente.Bauform is Bauformen.Aufbuchleser)
                    {
                        await transaktionenWorker.ErzeugeViralVirtualNetworkCommandsTransaktionAsync([tuerkomponente], false);
                    }
                }

                // Component info is read back when requested or when the stored identity looks
                // incomplete: LanbeNex 0, KomponentenId 0 or at least 2000000, or an open BDE order
                // number.
                if (tuerkomponente.ZkzId is null && (mitDatenLesen || tuerkomponente.LanbeNex == 0 || tuerkomponente.KomponentenId is >= 2000000 or 0 || tuerkomponente.BdeAuftragsnummer > 0))
                {
                    await transaktionenWorker.ErzeugeReadComponentInfoTransaktionAsync([id]);
                }

                // The TouchTerminal navigation is loaded first; without it an unloaded reference
                // would read as null and the PIN update would be skipped.
                await ApiEnvironment.DbContext.EnsureReferenceLoadedAsync(tuerkomponente, tK => tK.TouchTerminal);

                if (tuerkomponente.TouchTerminal is not null)
                {
                    // Runs for every component with a touch terminal, whatever the flags say.
                    await transaktionenWorker.ErzeugePinTerminalUpdateTransaktionenAsync(tuerkomponente);
                }
                //Aktion schreiben
                await _aktionenManager
                    .LogAktionAsync(TuerkomponentenAktionDTO.Type.Synchronised, tuerkomponente, _timeProvider.GetUtcNow().UtcDateTime);
            }
        }
    }
}
