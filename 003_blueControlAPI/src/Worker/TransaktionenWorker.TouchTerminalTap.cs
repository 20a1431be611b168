/*
 * Builds transaction records for central units, touch terminals and tap components, and queues
 * some of them for persistence. The public Build methods wrap ErzeugeTransaktionAsync with a fixed
 * transaction type and payload and turn a null result into an exception. The private Create
 * methods compare an old and a new Tuerkomponente and return a transaction only when the relevant
 * fields differ, otherwise null. The Erzeuge methods collect transactions, release them where
 * shown, and store them through _transaktionManager under the current user principal.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        /// <summary>
        /// Both module numbers travel as one payload string, old first and then new, separated by a
        /// semicolon. For example, 5 and 7 become "5;7". The actor id is 0 and no component is
        /// passed, so the transaction is tied only to the zkzId.
        /// </summary>
        public async Task<Transaktion> BuildZkzReplaceMainModuleTransaktionAsync(long zkzId, uint oldLanbeNex, uint newLanbeNex)
        {
            Transaktion? tk = await ErzeugeTransaktionAsync<TransaktionsArt>(0, null,
               zkzId, TransaktionsTyp.ZkzReplaceMainModule,
               TransaktionsArt.Default, 0, $"{oldLanbeNex};{newLanbeNex}");
            // A null result becomes an InvalidOperationException without a message, so callers
            // never receive null from this builder.
            return tk ?? throw new InvalidOperationException();
        }
        /// <summary>
        /// Same shape as the module replacement builder: actor 0, no component, empty payload. Only
        /// the transaction type differs.
        /// </summary>
        public async Task<Transaktion> BuildDownZkzParameterTransaktionAsync(long zkzId)
        {
            Transaktion? tk = await ErzeugeTransaktionAsync<TransaktionsArt>(0, null,
                zkzId, TransaktionsTyp.DownZkzParameter,
                TransaktionsArt.Default, 0, "");
            return tk ?? throw new InvalidOperationException();
        }
        /// <summary>
        /// The attach, remove and config builders below take an actor id, and the central unit id
        /// defaults to null when the caller has none.
        /// </summary>
        public async Task<Transaktion> BuildTouchTerminalAttachTransaktionAsync(long aktorId, long? zkzId = null)
        {
            Transaktion? tk = await ErzeugeTransaktionAsync<TransaktionsArt>(aktorId, null,
                zkzId, TransaktionsTyp.TouchTerminalAttach, TransaktionsArt.Default, 0, "");
            return tk ?? throw new InvalidOperationException();
        }
        public async Task<Transaktion> BuildTouchTerminalRemoveTransaktionAsync(long aktorId, long? zkzId = null)
        {
            Transaktion? tk = await ErzeugeTransaktionAsync<TransaktionsArt>(aktorId, null,
                zkzId, TransaktionsTyp.TouchTerminalRemove, TransaktionsArt.Default, 0, "");
            return tk ?? throw new InvalidOperationException();
        }
        public async Task<Transaktion> BuildDownTouchTerminalConfigTransaktionAsync(long aktorId, long? zkzId = null)
        {
            Transaktion? tk = await ErzeugeTransaktionAsync<TransaktionsArt>(aktorId, null,
                zkzId, TransaktionsTyp.DownTouchTerminalConfig, TransaktionsArt.Default, 0, "");
            return tk ?? throw new InvalidOperationException();
        }
        /// <summary>Für alle aktiven Aufbuchleser und Onlineleser mit aktiver PIN-Prüfung die DownTouchTerminalConfig-Transaktionen erzeugen
        /// </summary>
        public async Task ErzeugePinConfigTransaktionenFuerAlleTouchTerminalsAsync()
        {
            // Transactions are collected first and stored in one AddRangeAsync call instead of one
            // insert per terminal.
            List<Transaktion> tx = [];
            var TuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
            var finisheTkZuordnungen = await TuerkomponentenManager.GetAktiveAufbuchleserUndOnlineleserMitAktiverPinPruefungZuordnungInfosAsync();
            foreach (var tkInfo in finisheTkZuordnungen)
            {
                // Each assignment contributes its first actor, so each returned assignment yields
                // one config transaction, even when it has several actors.
                var touchTerminalTransaktion = await BuildDownTouchTerminalConfigTransaktionAsync(tkInfo.FirstAktorId, tkInfo.ZkzId);
                {
                    // Each transaction is released before it is added, so the batch is stored
                    // already released.
                    TransaktionFreigeben(touchTerminalTransaktion);
                    tx.Add(touchTerminalTransaktion);
                }
            }
            // The third argument is passed as true here, while the other bulk method takes it from
            // its caller. An empty list is still handed to AddRangeAsync.
            await _transaktionManager.AddRangeAsync(tx, _apiEnvironment.GetUserPrincipal(), true);
        }

        public async Task<bool> ErzeugeFreieSchrankwahlMaxAnzahlIdentmediumSchrankbelegungenTransaktionAsync(
            Tuerkomponente tuerkomponente, bool withTransaction = false)
        {
            long aktorId;
            // The short-circuit skips the actor lookup when free locker choice is off. A null
            // lookup result fails the property pattern, and in both cases the method returns false
            // without creating anything.
            if (!tuerkomponente.MitFreierSchrankwahl ||
                (await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id, 1)) is not { } aktor)
                return false;
            aktorId = aktor.Id;

            // The maximum comes from the system settings rather than from the component, so every
            // component receives the same value.
            byte maxAnzahl = (await _apiEnvironment.ResolveService<ISystemeinstellungenManager>()
                .GetSystemeinstellungenDtoAsync()).MaxAnzahlIdentmediumSchrankbelegungen;

            Transaktion tk = await BuildFreieSchrankwahlMaxAnzahlIdentmediumSchrankbelegungenTransaktionAsync(
                aktorId, maxAnzahl, aenderungsVersion: tuerkomponente.Aenderungsnummer ?? 0);
            // Unlike the bulk methods, this transaction is stored without a TransaktionFreigeben
            // call. The true return only signals that one was added.
            await _transaktionManager.AddAsync(tk, _apiEnvironment.GetUserPrincipal(), withTransaction);

            return true;
        }

        public async Task<Transaktion> BuildFreieSchrankwahlMaxAnzahlIdentmediumSchrankbelegungenTransaktionAsync(
            long aktorId, byte maxAnzahlIdentmediumSchrankbelegungen, int aenderungsVersion = 0, byte? oldMaxAnzahlIdentmediumSchrankbelegungen = null)
        {
            // No old value is passed by default, so the component transaction is built with only
            // the new maximum.
            var result = await CreateDownKomponenteTransactionAsync(
                               aktorId, DownKomponenteTransaktionsArt.FreieSchrankwahlMaximumNumberOfOccupations,
                               oldMaxAnzahlIdentmediumSchrankbelegungen, maxAnzahlIdentmediumSchrankbelegungen, aenderungsVersion);
            return result;
        }


        /// <summary>
        /// This is an async iterator, so each Create call runs only when the consumer advances to
        /// it. The order is always config, then parameters, then device data, and any step that
        /// returns null is skipped.
        /// </summary>
        private async IAsyncEnumerable<Transaktion> CreateTapTransactionsForChangedValuesAsync(Tuerkomponente? kompEntityAlt, Tuerkomponente kompEntityNeu,
            long? refAktorId, int aenderungsVersion)
        {
            Transaktion? tap_conf = await this.CreateDownTapConfigTransactionAsync(kompEntityAlt, kompEntityNeu, refAktorId, aenderungsVersion);
            if (tap_conf != null)
                yield return tap_conf;
            Transaktion? tap_para = await this.CreateDownTapParameterTransactionAsync(kompEntityAlt, kompEntityNeu, refAktorId, aenderungsVersion);
            if (tap_para != null)
                yield return tap_para;
            Transaktion? tap_data = await this.CreateDownTapDeviceDataTransactionAsync(kompEntityAlt, kompEntityNeu, refAktorId, aenderungsVersion);
            if (tap_data != null)
                yield return tap_data;
        }

        private async Task<Transaktion> CreateDownTapConfigTransactionAsync(Tuerkomponente? kompEntityAlt, Tuerkomponente kompEntityNeu,
            long? refAktorId, int aenderungsVersion)
        {
            // When there is no old entity, a freshly constructed DTO supplies the comparison
            // defaults, so a new component is compared against those defaults.
            Datamodell.DTO.TuerkomponenteDTO kompDtoAlt = new Datamodell.DTO.TuerkomponenteDTO();
            // The actor count compares the smaller of used and total actors, with null read as 0.
            // For example, used 4 and total 3 gives 3. With no old entity the old side is 0, so
            // any positive count forces a config transaction.
            bool spaeterAnlegenNeueKomponente_Or_TransaktionIstErforderlich = kompEntityNeu.Betriebsart != (kompEntityAlt?.Betriebsart ?? kompDtoAlt.Betriebsart) ||
                     kompEntityNeu.ZutrittAktiv != (kompEntityAlt?.ZutrittAktiv ?? kompDtoAlt.ZutrittAktiv) ||
                     kompEntityNeu.MitDauerfreigabe != (kompEntityAlt?.MitDauerfreigabe ?? kompDtoAlt.MitDauerfreigabe) ||
                     (Math.Min(kompEntityNeu.AnzahlVerwendeteAktoren ?? 0, kompEntityNeu.AnzahlAktoren ?? 0) !=
                     Math.Min(kompEntityAlt?.AnzahlVerwendeteAktoren ?? 0, kompEntityAlt?.AnzahlAktoren ?? 0));
            if (spaeterAnlegenNeueKomponente_Or_TransaktionIstErforderlich == false)
            {
                return null;
            }
            // The explicit cast of a null refAktorId throws InvalidOperationException, so callers
            // must supply an actor id whenever a transaction is due.
            Transaktion? tap_parameter = await this.ErzeugeTransaktionAsync<TransaktionsArt>((long)refAktorId, kompEntityNeu, null,
                TransaktionsTyp.DownTapConfig, TransaktionsArt.Default, aenderungsVersion);
            return tap_parameter;
        }
        private async Task<Transaktion> CreateDownTapParameterTransactionAsync(Tuerkomponente? kompEntityAlt, Tuerkomponente kompEntityNeu,
            long? refAktorId, int aenderungsVersion)
        {
            // A missing old entity always produces a parameter transaction. Otherwise it is
            // skipped only when every listed field matches. An old MaxOfflineTage of null counts
            // as 30, and for the calendar only its presence is compared, not which calendar it is.
            if (kompEntityAlt != null &&
                (kompEntityNeu.MaxOfflineTage == (kompEntityAlt.MaxOfflineTage ?? 30) &&
                kompEntityNeu.DisableGueltigBis == kompEntityAlt.DisableGueltigBis &&

                kompEntityNeu.Freigabezeit == kompEntityAlt.Freigabezeit &&
                kompEntityNeu.Freigabezeit2 == kompEntityAlt.Freigabezeit2 &&
                kompEntityNeu.UseKeyUnlockTime == kompEntityAlt.UseKeyUnlockTime &&

                kompEntityNeu.ArtDauerfreigabeCbNr == kompEntityAlt.ArtDauerfreigabeCbNr &&
                kompEntityNeu.DfgPraesenzAbsenzzeit == kompEntityAlt.DfgPraesenzAbsenzzeit &&
                kompEntityNeu.DfgPraesenzNachlaufzeit == kompEntityAlt.DfgPraesenzNachlaufzeit &&
                kompEntityNeu.DfgPraesenzSignalAktiv == kompEntityAlt.DfgPraesenzSignalAktiv &&
                kompEntityNeu.DfgPraesenzSignalInterval == kompEntityAlt.DfgPraesenzSignalInterval &&
                kompEntityNeu.DfgRelativeAbschaltzeit == kompEntityAlt.DfgRelativeAbschaltzeit &&
                kompEntityNeu.ZeitprofildauerfreigabeId == kompEntityAlt.ZeitprofildauerfreigabeId &&
                kompEntityNeu.DfgKalenderId.HasValue == kompEntityAlt.DfgKalenderId.HasValue &&
                kompEntityNeu.Praesenzzeit == kompEntityAlt.Praesenzzeit) &&

                ((kompEntityNeu.EmaKomponente == kompEntityAlt.EmaKomponente && kompEntityNeu.EmaKomponente != true) ||
                 (kompEntityNeu.EmaKomponente == kompEntityAlt.EmaKomponente &&
                  kompEntityNeu.EmaPegelBeiAlarmCbNr == kompEntityAlt.EmaPegelBeiAlarmCbNr &&
                  kompEntityNeu.EmaPegelWennScharfschaltbereitCbNr == kompEntityAlt.EmaPegelWennScharfschaltbereitCbNr &&
                  kompEntityNeu.EmaPegelWennScharfgeschaltetCbNr == kompEntityAlt.EmaPegelWennScharfgeschaltetCbNr &&
                  kompEntityNeu.EmaPulslaengeMs == kompEntityAlt.EmaPulslaengeMs &&
                  kompEntityNeu.EmaUmschaltzeitMs == kompEntityAlt.EmaUmschaltzeitMs &&
                  kompEntityNeu.EmaUmschaltmodusCbNr == kompEntityAlt.EmaUmschaltmodusCbNr &&
                  kompEntityNeu.EmaUmschaltungPraesenzzeitMs == kompEntityAlt.EmaUmschaltungPraesenzzeitMs))
                )
            {
                return null;
            }
            Transaktion? tap_parameter = await this.ErzeugeTransaktionAsync<TransaktionsArt>((long)refAktorId, kompEntityNeu, null,
                TransaktionsTyp.DownTapParameter, TransaktionsArt.Default, aenderungsVersion);
            return tap_parameter;
        }
        private async Task<Transaktion> CreateDownTapDeviceDataTransactionAsync(Tuerkomponente? kompEntityAlt, Tuerkomponente kompEntityNeu,
            long? refAktorId, int aenderungsVersion)
        {
            // With an old entity, device data is sent only when some actor present in both lists,
            // matched by Id, changed its KonfigurationCbNr. Actors that are added or removed
            // without an Id match do not trigger it, and neither does an empty new list.
            if (kompEntityAlt != null &&
                !(kompEntityNeu.AktorenList?.Count > 0 && kompEntityAlt.AktorenList != null &&
                 kompEntityNeu.AktorenList.Any(aktorNeu => kompEntityAlt.AktorenList.Any(aktorAlt => aktorAlt.Id == aktorNeu.Id && aktorNeu.KonfigurationCbNr != aktorAlt.KonfigurationCbNr)))
                )
            {
                return null;
            }
            Transaktion? tap_data = await this.ErzeugeTransaktionAsync<TransaktionsArt>((long)refAktorId, kompEntityNeu, null,
                TransaktionsTyp.DownTapDeviceData, TransaktionsArt.Default, aenderungsVersion);
            return tap_data;
        }

        private async Task<Transaktion> CreateDownTouchTerminalConfigTransactionAsync(Tuerkomponente? kompEntityAlt, Tuerkomponente kompEntityNeu, long? aktorId)
        {
            // The null check on the actor id runs before the old-entity check, so a null id throws
            // even when there is nothing to compare.
            ArgumentNullException.ThrowIfNull(aktorId, nameof(aktorId));
            // Unlike the tap builders, a missing old entity yields no transaction here.
            if (kompEntityAlt == null)
                return null;
            bool isChanged = false;
            // The first trigger needs a terminal id and actors on both sides. It fires when the
            // used-actor count differs or when the actor names, ordered by Aktornummer, differ in
            // value or length.
            if (kompEntityNeu != null && kompEntityNeu.TouchTerminalId.HasValue &&
                kompEntityNeu.AktorenList?.Count > 0 && kompEntityAlt.AktorenList?.Count > 0 &&
                (kompEntityNeu.AnzahlVerwendeteAktoren != kompEntityAlt?.AnzahlVerwendeteAktoren ||
                    !kompEntityNeu.AktorenList.OrderBy(aktor => aktor.Aktornummer).Select(aktor => aktor.Bezeichnung).SequenceEqual(
                    kompEntityAlt.AktorenList.OrderBy(aktor => aktor.Aktornummer).Select(aktor => aktor.Bezeichnung))))
            {
                isChanged = true;
            }
            else if (kompEntityNeu.TouchTerminalId.HasValue && kompEntityAlt != null &&
                     (kompEntityNeu.Bauform == Datamodell.DTO.TuerkomponenteDTO.Bauformen.Aufbuchleser || (kompEntityNeu is { Bauform: Datamodell.DTO.TuerkomponenteDTO.Bauformen.Onlineleser, ZkzId: not null, ZkzModulAdresse: not null })))
            {
                // A terminal that has just been assigned counts as a change without any further
                // comparison.
                if (kompEntityAlt.TouchTerminalId == null)
                {
                    isChanged = true;
                }
                else if (kompEntityNeu.TouchTerminal is { } touchTerminalNew)
                {
                    // The old side's terminal navigation may not be loaded yet, so it is loaded
                    // before reading. The new side uses whatever TouchTerminal is already
                    // attached.
                    await _apiEnvironment.DbContext.EnsureReferenceLoadedAsync(kompEntityAlt, tk => tk.TouchTerminal);
                    TouchTerminal? touchTerminalAlt = kompEntityAlt.TouchTerminal;

                    // Only display language, PIN activation and door type are compared. If the old
                    // terminal cannot be loaded, nothing counts as changed.
                    if (touchTerminalAlt != null && (touchTerminalNew.Anzeigesprache != touchTerminalAlt.Anzeigesprache ||
                                                     touchTerminalNew.PinCodeActive != touchTerminalAlt.PinCodeActive ||
                                                     touchTerminalNew.DoorType != touchTerminalAlt.DoorType))
                        isChanged = true;
                }
            }
            if (!isChanged)
                return null;
            // The central unit id is taken from the new entity, so a moved component is configured
            // on its new unit.
            Transaktion? tx = await this.BuildDownTouchTerminalConfigTransaktionAsync(aktorId.Value, kompEntityNeu.ZkzId);
            return tx;
        }

        /// <summary>Erzeugt für alle aktiven Aufbuchleser DownTapLockerNames-Transaktionen (soweit noch nicht existent)
        /// </summary>
        public async Task<int> ErzeugeDownTapLockerNamesTransactionsAsync(bool withTransaction = false)
        {
            List<Transaktion> transactions = await BuildDownTapLockerNamesTransactionsAsync();
            // Release and storage happen only for a non-empty list. The count is returned either
            // way, and 0 means nothing was written.
            if (transactions.Count > 0)
            {
                TransaktionFreigeben(transactions);
                await _transaktionManager.AddRangeAsync(transactions, _apiEnvironment.GetUserPrincipal(), withTransaction);
            }
            return transactions.Count;
        }

        public async Task<List<Transaktion>> BuildDownTapLockerNamesTransactionsAsync()
        {
            var TuerkomponentenManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();
            var tkZuordnungInfos = await TuerkomponentenManager.GetAktiveAufbuchleserWithTouchTerminalTransaktionZuordnungInfosAsync();
            // The list is pre-sized to the number of assignments, which is its upper bound because
            // skipped actors add nothing.
            List<Transaktion> transactions = new List<Transaktion>(tkZuordnungInfos.Count);
            foreach (var tkInfo in tkZuordnungInfos)
            {
                // AddIfNotNull drops the nulls returned for actors that already have a pending
                // transaction.
                transactions.AddIfNotNull(await BuildDownTapLockerNamesTransactionAsync(tkInfo.FirstAktorId));
            }
            return transactions;
        }

        public async Task<Transaktion> BuildDownTapLockerNamesTransactionAsync(long aktorId, bool skipIfAlreadyExisting = true)
        {
            // With skipping enabled, an existing transaction of this type for the actor that is
            // either OnlineFreigegeben or Offen suppresses a new one. Only stored transactions are
            // seen, not ones still being collected in the current batch.
            if (skipIfAlreadyExisting && await _transaktionManager.EntityQueryBase.AnyAsync(tr => tr.AktorId == aktorId && tr.Transaktionstyp == TransaktionsTyp.DownTapLockerNames
                 && (tr.Transaktionsstatus == TransaktionsStatus.OnlineFreigegeben || tr.Transaktionsstatus == TransaktionsStatus.Offen)))
            {
                return null;
            }
            Transaktion? tapLockerNamesTransaktion = await this.ErzeugeTransaktionAsync<TransaktionsArt>(aktorId, null, null,
                TransaktionsTyp.DownTapLockerNames, TransaktionsArt.Default);
            // A null from ErzeugeTransaktionAsync becomes an exception here, so null leaves this
            // method only through the skip above.
            return tapLockerNamesTransaktion ?? throw new InvalidOperationException();
        }
    }
}
