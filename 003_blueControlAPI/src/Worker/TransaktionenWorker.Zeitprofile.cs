/*
 * Builds download transactions for door components and ZKZs and hands them in batches to the
 * transaction manager. The transactions carry component names, time-zone offsets, time profiles,
 * the DFG calendar, general holidays, regional holidays and special days. Component-side code
 * resolves each component's Aktor as the recipient, creates the transaction through
 * ErzeugeTransaktionAsync, and filters it through UpdateStatusIfOnlineKomponente. ZKZ-side
 * builders create transactions keyed by ZKZ id with recipient 0, and the callers release them with
 * TransaktionFreigeben before merging them in. Every bool-returning Erzeuge method returns false
 * and stores nothing when no transaction was collected.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        #region Public Methoden

        /// <summary>
        /// Creates one KomponentenName transaction per component that has an Aktor and returns true
        /// only if at least one was handed to AddRangeAsync.
        /// </summary>
        public async Task<bool> ErzeugeKomponentenTuerbezeichnungTransaktionenAsync(Tuer tuerEntity, List<Tuerkomponente> listKomps, bool withTransaction = false, bool preChacheCounterErhoehen = true)
        {
            List<Transaktion> listTransaktionen = [];

            List<Tuerkomponente> listTuerKomponenten = [];
            // The passed list is copied first, so List.AddRange throws ArgumentNullException if
            // listKomps is null, even when tuerEntity is set.
            listTuerKomponenten.AddRange(listKomps);
            if (tuerEntity != null)
            {
                // The door's stored components are appended after the passed ones. With a null
                // tuerEntity, only listKomps is processed.
                listTuerKomponenten.AddRange(await _dbContext.Tuerkomponenten.Where(tk => tk.TuerId == tuerEntity.Id).ToListAsync());
            }

            foreach (var komponenten in listTuerKomponenten)
            {
                // A missing change number is sent as version 0.
                var aenderungsVersion = komponenten.Aenderungsnummer ?? 0;

                // Es wird nicht nach aktive oder inaktive Aktoren unterschieden, da die Tueröffner-Sims und die Leser-Sims als Inaktiv laufen, aber trotzdem Transaktionen abholen müssen
                var aktorEntity = await _aktorenManager.GetByTuerkomponenteIdAsync(komponenten.Id);
                if (aktorEntity != null)
                {
                    // Erzeuge Transaktion für Tuerbezeichnung
                    var aktorId = aktorEntity.Id;
                    // No payload is needed for the name transaction, so the data string is empty.
                    // preChacheCounterErhoehen is passed through unchanged.
                    Transaktion? transaktion = await ErzeugeTransaktionAsync(aktorId, komponenten, null, TransaktionsTyp.DownKomponente, DownKomponenteTransaktionsArt.KomponentenName, aenderungsVersion, "", 0, preChacheCounterErhoehen);
                    // A transaction is collected only if it was created and
                    // UpdateStatusIfOnlineKomponente returns true for it.
                    if (transaktion != null && UpdateStatusIfOnlineKomponente(komponenten, transaktion))
                        listTransaktionen.Add(transaktion);
                }
            }

            // With nothing collected, the transaction manager is not called at all.
            if (listTransaktionen.Count == 0)
                return false;

            await _transaktionManager.AddRangeAsync(listTransaktionen, _apiEnvironment.GetUserPrincipal(), withTransaction);

            return true;
        }

        /// <summary>
        /// Same flow as the name method, but the payload of each transaction is the component's UTC
        /// offset as computed by the Tuerkomponenten manager.
        /// </summary>
        public async Task<bool> ErzeugeKomponentenZeitzonenOffsetTransaktionenAsync(Tuer tuerEntity, List<Tuerkomponente> listKomps, bool withTransaction = false, bool preChacheCounterErhoehen = true)
        {
            List<Transaktion> listTransaktionen = [];

            // The manager is resolved once per call and reused for every component in the loop.
            var tuerKompManager = _apiEnvironment.ResolveService<ITuerkomponentenManager>();

            List<Tuerkomponente> listTuerKomponenten = [];
            listTuerKomponenten.AddRange(listKomps);
            if (tuerEntity != null)
                listTuerKomponenten.AddRange(await _dbContext.Tuerkomponenten.Where(tk => tk.TuerId == tuerEntity.Id).ToListAsync());

            foreach (var komponenten in listTuerKomponenten)
            {
                // Es wird nicht nach aktive oder inaktive Aktoren unterschieden, da die Tueröffner-Sims und die Leser-Sims als Inaktiv laufen, aber trotzdem Transaktionen abholen müssen
                var aktorEntity = await _aktorenManager.GetByTuerkomponenteIdAsync(komponenten.Id);
                if (aktorEntity != null)
                {
                    // Erzeuge Transaktion für den Zeitzonen-Offset
                    var aktorId = aktorEntity.Id;
                    int aenderungsVersion = komponenten.Aenderungsnummer ?? 0;
                    // The offset is sent as its decimal string, so a returned value of 60 becomes
                    // the payload "60".
                    string transaktionsArtData = tuerKompManager.GetUtcMinOffset(komponenten).ToString();
                    Transaktion? transaktion = await ErzeugeTransaktionAsync(aktorId, komponenten, null, TransaktionsTyp.DownKomponente, DownKomponenteTransaktionsArt.ZeitzonenOffset, aenderungsVersion, transaktionsArtData, 0, preChacheCounterErhoehen);
                    if (transaktion != null && UpdateStatusIfOnlineKomponente(komponenten, transaktion))
                        listTransaktionen.Add(transaktion);
                }
            }

            if (listTransaktionen.Count == 0)
                return false;

            await _transaktionManager.AddRangeAsync(listTransaktionen, _apiEnvironment.GetUserPrincipal(), withTransaction);

            return true;
        }

        /// <summary>
        /// Chooses the payload before delegating: the specific-profiles marker when
        /// onlySpecificZeitprofile is true, otherwise an empty string.
        /// </summary>
        public async Task<bool> ErzeugeZeitprofileTransaktionenAsync(IdFilter tuerkomponentenIdFilter, IdFilter zkzIdFilter, bool onlySpecificZeitprofile = false, bool withTransaction = false)
        {
            var transaktionsArtData = onlySpecificZeitprofile ? TransaktionsdatenSpezifischeZeitprofile : "";
            return await ErzeugeZeitprofileTransaktionenAsync(transaktionsArtData, tuerkomponentenIdFilter, zkzIdFilter, withTransaction);
        }

        /// <summary>
        /// The payload is the profile number as text. For example, Zeitprofilnummer 12 becomes
        /// "12".
        /// </summary>
        public async Task<bool> ErzeugeZeitprofileTransaktionenAsync(ZeitprofilHeader zpEntity, IdFilter tuerkomponentenIdFilter, IdFilter zkzIdFilter, bool withTransaction = false)
        {
            var transaktionsArtData = "";
            // With a null profile the payload stays empty, the same as the non-specific call of
            // the other overload.
            if (zpEntity != null)
                transaktionsArtData = zpEntity.Zeitprofilnummer.ToString();
            return await ErzeugeZeitprofileTransaktionenAsync(transaktionsArtData, tuerkomponentenIdFilter, zkzIdFilter, withTransaction);
        }

        /// <summary>
        /// Sends the permanent-release marker only to the listed components and passes
        /// IdFilter.None for the ZKZ side.
        /// </summary>
        public async Task<bool> ErzeugeDauerfreigabeZeitprofilTransaktionenAsync(IReadOnlyCollection<long> tuerkomponentenIds, bool withTransaction = false)
        {
            var transactionsArtData = TransaktionsdatenDauerfreigabeZeitprofil;
            return await ErzeugeZeitprofileTransaktionenAsync(transactionsArtData, IdFilter.FromList(tuerkomponentenIds), IdFilter.None, withTransaction);
        }

        /// <summary>
        /// Creates one DownDfgKalender transaction per component with a non-zero Aktor id and
        /// stores the batch inside a transaction.
        /// </summary>
        internal async Task ErzeugeDfgKalenderTransaktionAsync(IdFilter tuerkomponentenIdFilter)
        {
            List<Tuerkomponente> komponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIdFilter);

            var transaktionen = new List<Transaktion>();

            foreach (Tuerkomponente komponente in komponenten)
            {
                // Holt Transaktionsempfänger
                Aktor aktor = await _aktorenManager.GetByTuerkomponenteIdAsync(komponente.Id);
                // Components without an Aktor, or whose Aktor id is 0, have no recipient and are
                // skipped.
                if (aktor is null)
                    continue;

                long empfaengerId = aktor.Id;
                if (empfaengerId == 0) continue;

                Transaktion transaktion = await ErzeugeTransaktionAsync(empfaengerId, komponente, null, TransaktionsTyp.DownDfgKalender, TransaktionsArt.Default, 0, "", 0);
                if (transaktion is null)
                    continue;

                // Unlike the other component loops, the result of the status update does not
                // decide whether the transaction is kept.
                UpdateStatusIfOnlineKomponente(komponente, transaktion);

                transaktionen.Add(transaktion);
            }

            // The batch is handed over even when it is empty, and withTransaction is always true
            // here.
            await _transaktionManager.AddRangeAsync(transaktionen, _apiEnvironment.GetUserPrincipal(), true);
        }
        #endregion
        #region ZeitProfile
        // KEIN AUTOMATISCHE NAMEAUFLÖSUNG FÜR ANDERE, WEIL SPEZIFISCHE ZEITPROFILE ERZEUGT WERDEN !!!!!!!!!  
        private async Task<bool> ErzeugeZeitprofileTransaktionenAsync(string transaktionDaten, IdFilter tuerkomponentenIdFilter, IdFilter zkzIdFilter, bool withTransaction = false)
        {
            // Shared target of the public time-profile overloads: component transactions first,
            // then ZKZ transactions, then one AddRangeAsync call for both.
            List<Transaktion> listTransaktionen = [];

            #region Zeitprofiltransaktionen

            // Components of form Onlineleser are left out (excluded forms), so online readers never get
            // time-profile transactions here.
            var komponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIdFilter, null, [TuerkomponenteDTO.Bauformen.Onlineleser]);
            foreach (Tuerkomponente komponente in komponenten)
            {
                Aktor aktor = await _aktorenManager.GetByTuerkomponenteIdAsync(komponente.Id);
                if (aktor is null)
                    continue;

                long empfaengerId = aktor.Id;
                if (empfaengerId == 0) continue;

                // Version 0 is used, and the payload is the caller's marker or profile number.
                Transaktion? transaktion = await ErzeugeTransaktionAsync(empfaengerId, komponente, null, TransaktionsTyp.DownZeitprofil, TransaktionsArt.Default, 0, transaktionDaten, 0);
                if (transaktion is not null && UpdateStatusIfOnlineKomponente(komponente, transaktion))
                {
                    listTransaktionen.Add(transaktion);
                }
            }

            #endregion

            #region Zkz-Transaktions 

            // Only active ZKZs are read when the filter equals IdFilter.All. Any narrower filter
            // reads the matching ZKZs regardless of their active state.
            var zkzTransaktionen = await BuildZeitprofileTransactionsForZkzsAsync(zkzIdFilter, zkzIdFilter == IdFilter.All, transaktionDaten);
            foreach (var transaktion in zkzTransaktionen)
            {
                // ZKZ transactions are not checked by UpdateStatusIfOnlineKomponente. Each one is
                // released and kept.
                TransaktionFreigeben(transaktion);
                listTransaktionen.Add(transaktion);
            }

            #endregion

            if (listTransaktionen.Count == 0)
                return false;

            await _transaktionManager.AddRangeAsync(listTransaktionen, _apiEnvironment.GetUserPrincipal(), withTransaction);

            return true;
        }

        /// <summary>
        /// Converts the id collection to an IdFilter and delegates to the filter overload.
        /// </summary>
        public async Task<List<Transaktion>> BuildZeitprofileTransactionsForZkzsAsync(IReadOnlyCollection<long> zkzIds, bool onlyActiveZkzs = false, string data = "")
        {
            return await BuildZeitprofileTransactionsForZkzsAsync(IdFilter.FromList(zkzIds), onlyActiveZkzs, data);
        }

        /// <summary>
        /// Builds, but does not store, one DownZeitprofil transaction per ZKZ that matches the
        /// filter. Saving them is left to the caller.
        /// </summary>
        public async Task<List<Transaktion>> BuildZeitprofileTransactionsForZkzsAsync(IdFilter zkzIdFilter, bool onlyActiveZkzs = false, string data = "")
        {
            var zkzs = await ReadZkzsByIdFilterAsync(zkzIdFilter, onlyActiveZkzs);

            // The list capacity is set to the number of ZKZs read, which is the most transactions
            // that can result.
            var transactions = new List<Transaktion>(zkzs.Count);
            foreach (var zkz in zkzs)
            {
                // ZKZ transactions have no recipient Aktor and no component, so 0 and null are
                // passed, and the ZKZ id identifies the target.
                var zkzTransaktion = await ErzeugeTransaktionAsync(0, null, zkz.Id, TransaktionsTyp.DownZeitprofil, TransaktionsArt.Default, 0, data, 0);
                transactions.AddIfNotNull(zkzTransaktion);
            }

            return transactions;
        }
        #endregion

        #region Sondertage

        /// <summary>
        /// Sends general holiday data to the selected components and ZKZs as DownFeiertagSondertag
        /// transactions of type Feiertag. It returns true only if at least one was stored.
        /// </summary>
        public async Task<bool> ErzeugeFeiertagAllgemeinSondertagTransaktionenAsync(IdFilter tuerkomponentenIdFilter, IdFilter zkzIdFilter, string data, bool withTransaction = false)
        {
            List<Transaktion> listTransaktionen = [];

            #region Punkt-Transaktionen (für Onlinebauelemente)

            // Onlineleser components are excluded here just as in the time-profile path.
            var komponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIdFilter, null, [TuerkomponenteDTO.Bauformen.Onlineleser]);

            foreach (Tuerkomponente komponente in komponenten)
            {
                // Holt Transaktionsempfänger
                Aktor aktor = await _aktorenManager.GetByTuerkomponenteIdAsync(komponente.Id);
                if (aktor is null)
                    continue;

                long empfaengerId = aktor.Id;
                if (empfaengerId == 0) continue;

                // The caller's data string is passed as the payload without changes.
                Transaktion? transaktion = await ErzeugeTransaktionAsync(empfaengerId, komponente, null, TransaktionsTyp.DownFeiertagSondertag, DownFeiertagSondertagTransaktionsArt.Feiertag, 0, data, 0);
                if (transaktion is not null && UpdateStatusIfOnlineKomponente(komponente, transaktion))
                    listTransaktionen.Add(transaktion);
            }
            #endregion

            #region Zkz-Transaktions 
            // ZKZ holiday transactions are built through the private filter overload and then
            // released before they are merged in.
            var zkzTransaktionen = await BuildFeiertagAllgemeinSondertagTransactionsForZkzsAsync(zkzIdFilter, data);
            foreach (var transaktion in zkzTransaktionen)
            {
                TransaktionFreigeben(transaktion);
                listTransaktionen.Add(transaktion);
            }
            #endregion

            if (listTransaktionen.Count == 0)
                return false;

            await _transaktionManager.AddRangeAsync(listTransaktionen, _apiEnvironment.GetUserPrincipal(), withTransaction);

            return true;
        }

        /// <summary>
        /// An empty id collection returns an empty list without reading any ZKZs.
        /// </summary>
        public async Task<List<Transaktion>> BuildFeiertagAllgemeinSondertagTransactionsForZkzsAsync(IReadOnlyCollection<long> zkzIds, string data = "")
        {
            List<Transaktion> transaktionen;

            // Kein Sinn die Zkzen abzuholen, wenn keine Zkz-Ids gesetzt sind
            if (zkzIds.Count > 0)
                transaktionen = await BuildFeiertagAllgemeinSondertagTransactionsForZkzsAsync(IdFilter.FromList(zkzIds), data);
            else
                transaktionen = [];

            return transaktionen;
        }

        /// <summary>
        /// Reads the ZKZs matching the filter regardless of their active state and builds one
        /// Feiertag transaction per ZKZ without storing it.
        /// </summary>
        private async Task<List<Transaktion>> BuildFeiertagAllgemeinSondertagTransactionsForZkzsAsync(IdFilter zkzIdFilter, string data = "")
        {
            var zkzs = await ReadZkzsByIdFilterAsync(zkzIdFilter, false);

            var transactions = new List<Transaktion>(zkzs.Count);
            foreach (var zkz in zkzs)
            {
                var zkzTransaktion = await ErzeugeTransaktionAsync(0, null, zkz.Id, TransaktionsTyp.DownFeiertagSondertag, DownFeiertagSondertagTransaktionsArt.Feiertag, 0, data, 0);
                transactions.AddIfNotNull(zkzTransaktion);
            }

            return transactions;
        }

        /// <summary>
        /// Builds regional-holiday transactions for the given ZKZs with an empty payload and
        /// version 0. Nothing is stored here.
        /// </summary>
        public async Task<List<Transaktion>> BuildFeiertagRegionTransactionsForZkzsAsync(IEnumerable<long> zkzIds)
        {
            var zkzs = await ReadZkzsByIdFilterAsync(IdFilter.FromList(zkzIds), false);

            var transactions = new List<Transaktion>(zkzs.Count);
            foreach (var zkz in zkzs)
            {
                // Regional holidays use DownFeiertagRegion with the default TransaktionsArt, not
                // the Feiertag/Sondertag subtype.
                var zkzTransaktion = await ErzeugeTransaktionAsync(0, null, zkz.Id, TransaktionsTyp.DownFeiertagRegion, TransaktionsArt.Default, 0, "", 0);
                transactions.AddIfNotNull(zkzTransaktion);
            }

            return transactions;
        }

        /// <summary>
        /// Same structure as the general-holiday method, but every transaction is marked as
        /// Sondertag instead of Feiertag.
        /// </summary>
        public async Task<bool> ErzeugeSondertageTransaktionenAsync(IdFilter tuerkomponentenIdFilter, IdFilter zkzIdFilter, string data, bool withTransaction = false)
        {
            List<Transaktion> listTransaktionen = [];

            #region Punkt-Transaktionen (für Onlinebauelemente)

            var komponenten = await ReadTuerkomponentenByIdFilterAsync(tuerkomponentenIdFilter, null, [TuerkomponenteDTO.Bauformen.Onlineleser]);
            foreach (Tuerkomponente komponente in komponenten)
            {
                // Holt Transaktionsempfänger
                Aktor aktor = await _aktorenManager.GetByTuerkomponenteIdAsync(komponente.Id);
                if (aktor is null)
                    continue;

                long empfaengerId = aktor.Id;
                if (empfaengerId == 0) continue;

                // Apart from the Sondertag type, the recipient, component, payload and filtering
                // are the same as in the holiday loop.
                Transaktion? transaktion = await ErzeugeTransaktionAsync(empfaengerId, komponente, null, TransaktionsTyp.DownFeiertagSondertag, DownFeiertagSondertagTransaktionsArt.Sondertag, 0, data, 0);
                if (transaktion is not null && UpdateStatusIfOnlineKomponente(komponente, transaktion))
                    listTransaktionen.Add(transaktion);
            }
            #endregion

            #region Zkz-Transaktions 
            // The ZKZ side uses the public Sondertag builder, and each transaction it returns is
            // released before merging.
            var zkzTransaktionen = await BuildSondertageTransactionsForZkzsAsync(zkzIdFilter, data);
            foreach (var transaktion in zkzTransaktionen)
            {
                TransaktionFreigeben(transaktion);
                listTransaktionen.Add(transaktion);
            }
            #endregion

            if (listTransaktionen.Count == 0)
                return false;

            await _transaktionManager.AddRangeAsync(listTransaktionen, _apiEnvironment.GetUserPrincipal(), withTransaction);

            return true;
        }

        /// <summary>
        /// Reads matching ZKZs regardless of their active state and returns unsaved Sondertag
        /// transactions carrying the given data, one per ZKZ.
        /// </summary>
        public async Task<List<Transaktion>> BuildSondertageTransactionsForZkzsAsync(IdFilter zkzIdFilter, string data = "")
        {
            var zkzs = await ReadZkzsByIdFilterAsync(zkzIdFilter, false);
            var transactions = new List<Transaktion>(zkzs.Count);
            foreach (var zkz in zkzs)
            {
                var zkzTransaktion = await ErzeugeTransaktionAsync(0, null, zkz.Id, TransaktionsTyp.DownFeiertagSondertag, DownFeiertagSondertagTransaktionsArt.Sondertag, 0, data, 0);
                transactions.AddIfNotNull(zkzTransaktion);
            }

            return transactions;
        }
        #endregion
    }
}
