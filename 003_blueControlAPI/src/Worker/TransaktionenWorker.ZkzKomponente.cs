/*
 * Creates outgoing and read transactions for ZKZ units and door components, and handles the
 * service-mode and presence-check requests for ZKZ units. Every transaction comes from
 * `ErzeugeTransaktionAsync`, with a `TransaktionsTyp`, an art, a reference actor id, a change
 * version and a data string. The `Build*` and `Create*` methods only hand back what it yields and
 * never call `_transaktionManager` themselves.
 * `ErzeugeDownSchliessmediumTransaktionenFuerZkzsAsync` and `ErzeugeKomponentenTransaktionenAsync`
 * also release each transaction through `TransaktionFreigeben` and store it, but in opposite
 * order. Where a component is given, the reference actor is looked up through `_aktorenManager`,
 * with 0 standing for none.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        /// <summary>
        /// Builds one transaction per modification and relevant ZKZ. For example, 2 modifications
        /// and 3 ZKZs give up to 6. Each is released, then all are stored in a single
        /// `AddRangeAsync` call.
        /// </summary>
        public async Task<List<Transaktion>> ErzeugeDownSchliessmediumTransaktionenFuerZkzsAsync(long identmediumId, IReadOnlyList<DownSchliessmediumTransaktionsArt> modifications)
        {
            // An empty modification list returns before any lookup, so a missing medium id raises
            // no `ObjectNotFound` in that case.
            if (modifications.Count < 1)
            {
                return [];
            }

            var identmedienManager = _apiEnvironment.ResolveService<ISchliessmedienManager>();
            // The loaded medium supplies both its `AId` and its `Id` to every transaction built
            // below.
            var identmedium = await identmedienManager.GetByIdAsync(identmediumId) ?? throw new ObjectNotFound();

            var zkzIds = await identmedienManager.GetRelevantZkzIdsAsync(identmediumId, false);
            // With no relevant ZKZ nothing is built or stored, and an empty list is returned.
            if (zkzIds.Count < 1)
            {
                return [];
            }

            var listTransaktionen = new List<Transaktion>();
            foreach (var modification in modifications)
            {
                var listTransaktionenMod = await BuildDownSchliessmediumTransactionsForZkzsAsync(zkzIds, modification, identmedium);
                foreach (var transaktion in listTransaktionenMod)
                {
                    // Here release happens before storage, unlike
                    // `ErzeugeKomponentenTransaktionenAsync`, which stores each transaction first.
                    TransaktionFreigeben(transaktion);
                    listTransaktionen.Add(transaktion);
                }
            }

            // Skips the store call when every build returned nothing.
            if (listTransaktionen.Count > 0)
            {
                await _transaktionManager.AddRangeAsync(listTransaktionen, _apiEnvironment.GetUserPrincipal(), true);
            }

            return listTransaktionen;
        }

        /// <summary>
        /// Returns one transaction per ZKZ that `ReadZkzsByIdFilterAsync` loads, so ids that load
        /// no ZKZ add nothing. Results are neither released nor stored here.
        /// </summary>
        public async Task<List<Transaktion>> BuildDownSchliessmediumTransactionsForZkzsAsync(IReadOnlyCollection<long> zkzIds,
            DownSchliessmediumTransaktionsArt transaktionsArt, Schliessmedium identmedium)
        {
            var zkzs = await ReadZkzsByIdFilterAsync(zkzIds, false);
            var transactions = new List<Transaktion>(zkzs.Count);
            foreach (var zkz in zkzs)
            {
                var transaktion = await ErzeugeTransaktionAsync(0, null, zkz.Id, TransaktionsTyp.DownSchliessmedium,
                    transaktionsArt, identmedium.AId, TransaktionsdatenClose, 0, true, identmedium.Id);
                // `AddIfNotNull` drops ZKZs for which no transaction was created, so the list can
                // be shorter than the ZKZ count.
                transactions.AddIfNotNull(transaktion);
            }

            return transactions;
        }

        /// <summary>
        /// Wraps the single medium in a one-element collection and delegates to the overload for
        /// many media.
        /// </summary>
        public async Task<List<Transaktion>> BuildDownSchliessmediumKomplettTransactionsForZkzsAsync(IReadOnlyCollection<long> zkzIds,
            Schliessmedium identmedium)
            => await BuildDownSchliessmediumKomplettTransactionsForZkzsAsync(zkzIds, [identmedium]);

        /// <summary>
        /// Builds the cross product of loaded ZKZs and media, with the fixed art `Default`. For
        /// example, 2 ZKZs and 3 media give up to 6 transactions. The list capacity is only the ZKZ
        /// count, so the list may grow.
        /// </summary>
        public async Task<List<Transaktion>> BuildDownSchliessmediumKomplettTransactionsForZkzsAsync(IReadOnlyCollection<long> zkzIds,
            IReadOnlyCollection<Schliessmedium> identmedien)
        {
            // Either input being empty returns before the ZKZs are read.
            if (identmedien.Count < 1 || zkzIds.Count < 1)
            {
                return [];
            }

            var zkzs = await ReadZkzsByIdFilterAsync(zkzIds, false);
            var transactions = new List<Transaktion>(zkzs.Count);
            foreach (var zkz in zkzs)
            {
                foreach (var identmedium in identmedien)
                {
                    var transaktion = await ErzeugeTransaktionAsync(0, null, zkz.Id, TransaktionsTyp.DownSchliessmediumKomplett,
                        TransaktionsArt.Default, identmedium.AId, TransaktionsdatenClose, 0, true, identmedium.Id);
                    transactions.AddIfNotNull(transaktion);
                }
            }

            return transactions;
        }

        /// <summary>
        /// Same cross product and empty-input rule as the complete variant, but with type
        /// `DownBerechtigungIdentmedium`.
        /// </summary>
        public async Task<List<Transaktion>> BuildDownBerechtigungIdentmediumTransactionsForZkzsAsync(IReadOnlyCollection<long> zkzIds,
            IReadOnlyCollection<Schliessmedium> identmedien)
        {
            if (identmedien.Count < 1 || zkzIds.Count < 1)
            {
                return [];
            }

            var zkzs = await ReadZkzsByIdFilterAsync(zkzIds, false);
            var transactions = new List<Transaktion>(zkzs.Count);
            foreach (var zkz in zkzs)
            {
                foreach (var identmedium in identmedien)
                {
                    var transaktion = await ErzeugeTransaktionAsync(0, null, zkz.Id, TransaktionsTyp.DownBerechtigungIdentmedium,
                        TransaktionsArt.Default, identmedium.AId, TransaktionsdatenClose, 0, true, identmedium.Id);
                    transactions.AddIfNotNull(transaktion);
                }
            }

            return transactions;
        }

        /// <summary>
        /// Always returns `true`. Failures surface as exceptions from the awaited calls.
        /// </summary>
        public async Task<bool> ErzeugeKomponentenTransaktionenAsync(Tuerkomponente kompEntityAlt, Tuerkomponente kompEntityNeu, bool withTransaction = false)
        {
            // Takes the id of the entry returned for the new component with argument 1, or 0 when
            // nothing is found. A missing change number is passed as version 0.
            var refAktorId = (await _aktorenManager.GetByTuerkomponenteIdAsync(kompEntityNeu.Id, 1))?.Id ?? 0;
            var transactions = CreateKomponenteTransactionsAsync(kompEntityAlt, kompEntityNeu, refAktorId, kompEntityNeu.Aenderungsnummer ?? 0);
            // The sequence is built lazily. Each transaction is stored first and then released.
            await foreach (var newTransaktion in transactions)
            {
                await _transaktionManager.AddAsync(newTransaktion, _apiEnvironment.GetUserPrincipal(), true);
                TransaktionFreigeben(newTransaktion);
            }

            // Unless the caller asks otherwise, all transactions that
            // `GetOpenTransactionsForTuerkomponenteAsync` reports for the component are released
            // as well, not only the ones created above.
            if (withTransaction == false)
            {
                var changedTransaktionen = await _transaktionManager.GetOpenTransactionsForTuerkomponenteAsync(kompEntityNeu.Id);
                foreach (var changedTransaktion in changedTransaktionen)
                {
                    TransaktionFreigeben(changedTransaktion);
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves the reference actor from the component and delegates to the overload that takes
        /// an explicit actor id. That overload can return null, and this one passes that through.
        /// </summary>
        public async Task<Transaktion> CreateDownKomponenteTransactionAsync(Tuerkomponente tuerkomponente, DownKomponenteTransaktionsArt transaktionsArt,
            object oldFieldValue, object newFieldValue, int aenderungsVersion, bool initComponent = false, bool transaktionAufJedenFallErzeugen = false)
        {
            // `??=` stores the loaded actor list on the entity, so later calls with the same
            // object skip the lookup. A null list or an empty list throws `ObjectIsInvalid`.
            var refAktorId = (tuerkomponente.AktorenList ??= await _aktorenManager.GetDtoByTuerkomponenteIdAsync(tuerkomponente.Id))?.FirstOrDefault()?.Id
             ?? throw new ObjectIsInvalid("No actor assigned");

            return await CreateDownKomponenteTransactionAsync(tuerkomponente, transaktionsArt, oldFieldValue, newFieldValue,
               refAktorId, aenderungsVersion, initComponent, transaktionAufJedenFallErzeugen);
        }

        /// <summary>
        /// Returns null when `BuildDownKomponenteData` reports that no data should be sent. Setting
        /// `initComponent` or `transaktionAufJedenFallErzeugen` is passed on to that decision.
        /// </summary>
        public async Task<Transaktion?> CreateDownKomponenteTransactionAsync(Tuerkomponente tuerkomponente, DownKomponenteTransaktionsArt transaktionsArt,
            object? oldFieldValue, object? newFieldValue, long refAktorId, int aenderungsVersion, bool initComponent = false, bool transaktionAufJedenFallErzeugen = false)
        {
            if (!BuildDownKomponenteData(oldFieldValue, newFieldValue, initComponent, transaktionAufJedenFallErzeugen, out var data))
            {
                return null;
            }

            var transaktion = await ErzeugeTransaktionAsync(refAktorId, tuerkomponente, null, TransaktionsTyp.DownKomponente, transaktionsArt, aenderungsVersion, data, 0, false);
            return transaktion;
        }

        /// <summary>
        /// Actor-only variant with no component and no ZKZ. It passes `preCacheAenderungenErhoehen`
        /// through where the other variants pass a fixed flag, and it turns a null result into
        /// `InvalidOperationException`.
        /// </summary>
        public async Task<Transaktion> CreateDownKomponenteTransactionAsync(long aktorId, DownKomponenteTransaktionsArt transaktionsArt,
            object oldFieldValue, object? newFieldValue, int aenderungsVersion, bool preCacheAenderungenErhoehen = true)
        {
            var data = BuildDownKomponenteData(oldFieldValue, newFieldValue, false);
            var transaktion = await ErzeugeTransaktionAsync(aktorId, null, null, TransaktionsTyp.DownKomponente, transaktionsArt, aenderungsVersion, data, 0, preCacheAenderungenErhoehen);
            return transaktion ?? throw new InvalidOperationException();
        }

        public async Task<Transaktion> CreateWriteActorConfigTransactionAsync(Tuerkomponente tuerkomponente)
        {
            // Same cached actor lookup and `ObjectIsInvalid` rule as
            // `CreateDownKomponenteTransactionAsync`.
            var refAktorId = (tuerkomponente.AktorenList ??= await _aktorenManager.GetDtoByTuerkomponenteIdAsync(tuerkomponente.Id))?.FirstOrDefault()?.Id
                             ?? throw new ObjectIsInvalid("No actor assigned");

            // Unlike the down-component variants, this passes the component's ZKZ id, and it sends
            // an empty data string with version 0.
            var transaktion = await ErzeugeTransaktionAsync(refAktorId, tuerkomponente, tuerkomponente.ZkzId, TransaktionsTyp.WriteActorConfig, TransaktionsArt.Default, 0, "", 0, true);
            return transaktion;
        }

        /// <summary>
        /// Public entry point with no component, so the reference actor and the version both
        /// default to 0.
        /// </summary>
        public async Task<Transaktion?> BuildDownZkzEventKonfigTransactionAsync(long zkzId)
            => await BuildDownZkzEventKonfigTransactionAsync(zkzId, null);

        private async Task<Transaktion?> BuildDownZkzEventKonfigTransactionAsync(Tuerkomponente kompEntityAlt, Tuerkomponente kompEntityNeu, long? refAktorId, int aenderungsVersion)
        {
            // Both ZKZ fields are required preconditions. A component without them throws
            // `ArgumentException` before any comparison is made.
            if (kompEntityNeu.ZkzId is null)
            {
                throw new ArgumentException($"{nameof(Tuerkomponente.ZkzId)} of Tuerkomponente {kompEntityNeu.Id} cannot be null.", nameof(kompEntityNeu));
            }

            if (kompEntityNeu.ZkzModulAdresse is null)
            {
                throw new ArgumentException($"{nameof(Tuerkomponente.ZkzModulAdresse)} of Tuerkomponente {kompEntityNeu.Id} cannot be null.", nameof(kompEntityNeu));
            }

            // Returns null when the four event settings are unchanged. `GetValueOrDefault` treats
            // null the same as the type's default, so a change from null to that default does not
            // count. When there is no old entity, a transaction is always built.
            if (kompEntityAlt is not null
                && kompEntityNeu.EreignisseBuchungBerechtigt.GetValueOrDefault() == kompEntityAlt.EreignisseBuchungBerechtigt.GetValueOrDefault()
                && kompEntityNeu.EreignisseBuchungUnberechtigt.GetValueOrDefault() == kompEntityAlt.EreignisseBuchungUnberechtigt.GetValueOrDefault()
                && kompEntityNeu.EreignisseUeberwachung.GetValueOrDefault() == kompEntityAlt.EreignisseUeberwachung.GetValueOrDefault()
                && kompEntityNeu.EreignisseSystem.GetValueOrDefault() == kompEntityAlt.EreignisseSystem.GetValueOrDefault())
            {
                return null;
            }

            var transaktion = await BuildDownZkzEventKonfigTransactionAsync(kompEntityNeu.ZkzId.Value, kompEntityNeu, refAktorId, aenderungsVersion);
            return transaktion;
        }

        private async Task<Transaktion> BuildDownZkzEventKonfigTransactionAsync(long zkzId,
            Tuerkomponente? tuerkomponente, long? refAktorId = null, int? aenderungsVersion = null)
        {
            // A null actor or a null version is sent as 0, and the data string is empty.
            var trans = await ErzeugeTransaktionAsync(refAktorId ?? 0, tuerkomponente, zkzId, TransaktionsTyp.DownZkzEventKonfig, TransaktionsArt.Default, aenderungsVersion ?? 0, "", 0, false);
            return trans;
        }

        private async Task<Transaktion?> BuildDownZkzTuerkomponenteParameterTransactionAsync(Tuerkomponente kompEntityAlt, Tuerkomponente kompEntityNeu, long? refAktorId, int aenderungsVersion)
        {
            // Same preconditions as the event-configuration variant.
            if (kompEntityNeu.ZkzId is null)
            {
                throw new ArgumentException($"{nameof(Tuerkomponente.ZkzId)} of Tuerkomponente {kompEntityNeu.Id} cannot be null.", nameof(kompEntityNeu));
            }

            if (kompEntityNeu.ZkzModulAdresse is null)
            {
                throw new ArgumentException($"{nameof(Tuerkomponente.ZkzModulAdresse)} of Tuerkomponente {kompEntityNeu.Id} cannot be null.", nameof(kompEntityNeu));
            }

            // The parameter fields are compared with plain `==`, so here null and a default value
            // count as different, which is not the case for the event flags above. Any single
            // difference among these thirteen fields builds a transaction.
            if (kompEntityAlt is not null
                && kompEntityNeu.Freigabezeit == kompEntityAlt.Freigabezeit
                && kompEntityNeu.ArtDauerfreigabeCbNr == kompEntityAlt.ArtDauerfreigabeCbNr
                && kompEntityNeu.DfgPraesenzNachlaufzeit == kompEntityAlt.DfgPraesenzNachlaufzeit
                && kompEntityNeu.DfgRelativeAbschaltzeit == kompEntityAlt.DfgRelativeAbschaltzeit
                && kompEntityNeu.ZeitprofildauerfreigabeId == kompEntityAlt.ZeitprofildauerfreigabeId
                && kompEntityNeu.TuerOffenzeit == kompEntityAlt.TuerOffenzeit
                && kompEntityNeu.Sperrwiederholzeit == kompEntityAlt.Sperrwiederholzeit
                && kompEntityNeu.DisableGueltigBis == kompEntityAlt.DisableGueltigBis
                && kompEntityNeu.DisableGueltigBisFuerPoweradapterschliessung == kompEntityAlt.DisableGueltigBisFuerPoweradapterschliessung
                && kompEntityNeu.AnzahlVerwendeteAktoren == kompEntityAlt.AnzahlVerwendeteAktoren
                && kompEntityNeu.Freigabezeit2 == kompEntityAlt.Freigabezeit2
                && kompEntityNeu.UseKeyUnlockTime == kompEntityAlt.UseKeyUnlockTime)
            {
                return null;
            }

            var transaktion = await BuildDownZkzTuerkomponenteParameterTransactionAsync(kompEntityNeu.ZkzId.Value, kompEntityNeu, refAktorId, aenderungsVersion);
            return transaktion;
        }

        private async Task<Transaktion> BuildDownZkzTuerkomponenteParameterTransactionAsync(long zkzId, Tuerkomponente? tuerkomponente,
            long? refAktorId = null, int? aenderungsVersion = null)
        {
            var trans = await ErzeugeTransaktionAsync(refAktorId ?? 0, tuerkomponente, zkzId, TransaktionsTyp.DownZkzTuerkomponenteParameter, TransaktionsArt.Default, aenderungsVersion ?? 0, "", 0, false);
            return trans;
        }

        /// <summary>
        /// Public wrapper that leaves the actor and the version unset, so both become 0.
        /// </summary>
        public async Task<Transaktion> BuildDownZkzTuerkomponentenParameterTransactionAsync(long zkzId,
            Tuerkomponente? tuerkomponente = null)
        {
            var trans = await BuildDownZkzTuerkomponenteParameterTransactionAsync(zkzId, tuerkomponente);
            return trans;
        }

        public async Task<Transaktion> BuildReadZkzTuerkomponentenParameterTransactionAsync(long zkzId,
            Tuerkomponente? tuerkomponente = null)
        {
            // The reference actor is 0 when no component is given or no actor is found for it.
            var refAktorId = tuerkomponente is null ? 0 : (await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id, 1))?.Id ?? 0;
            var trans = await ErzeugeTransaktionAsync(refAktorId, tuerkomponente, zkzId, TransaktionsTyp.ReadKomponenteVn, TransaktionsArt.Default, 0, "", 0, false);
            return trans;
        }

        /// <summary>
        /// Uses the same type as deactivation. The two are told apart by the data: here the end
        /// time in round-trip `"O"` format, including its offset.
        /// </summary>
        public async Task<Transaktion> BuildZkzActivateServiceModeTransaktionAsync(Zkz zkz, DateTimeOffset validUntil)
        {
            var trans = await ErzeugeTransaktionAsync(0, null, zkz.Id, TransaktionsTyp.ZkzDeActivateServiceMode, TransaktionsArt.Default, 0, validUntil.ToString("O"), 0, false);
            return trans ?? throw new InvalidOperationException();
        }

        public async Task<Transaktion> BuildZkzDeactivateServiceModeTransaktionAsync(Zkz zkz)
        {
            // Deactivation sends the `TransaktionsdatenDeactivate` payload instead of a timestamp.
            var trans = await ErzeugeTransaktionAsync(0, null, zkz.Id, TransaktionsTyp.ZkzDeActivateServiceMode, TransaktionsArt.Default, 0, TransaktionsdatenDeactivate, 0, false);
            return trans ?? throw new InvalidOperationException();
        }

        /// <summary>
        /// Builds one transaction per id, in input order. If any result is null, the method throws
        /// `InvalidOperationException` and discards the ones already built.
        /// </summary>
        public async Task<List<Transaktion>> BuildZkzEnsureComponentIsOnSystemTransaktionAsync(IReadOnlyCollection<long> zkzIds)
        {
            var transactions = new List<Transaktion>(zkzIds.Count);
            foreach (var zkzId in zkzIds)
            {
                var transaktion = await ErzeugeTransaktionAsync(0, null, zkzId, TransaktionsTyp.ZkzEnsureComponentIsOnSystem, TransaktionsArt.Default, 0, "", 0, false);
                transactions.Add(transaktion ?? throw new InvalidOperationException());
            }

            return transactions;
        }
    }
}
