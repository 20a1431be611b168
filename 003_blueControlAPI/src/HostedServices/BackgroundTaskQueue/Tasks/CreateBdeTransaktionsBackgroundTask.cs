/*
 * Generates pending device transactions for an installation, using four id sets that are handed in
 * when the task is built. ExecuteAsync runs three stages in a fixed order: offline door components
 * get profile, calendar, label, time zone, battery and reset transactions; touch terminal attach
 * transactions are then built and stored; finally full VN transactions are created for new ident
 * media. Each stage is skipped when its id set is empty. The sets are only read here, never
 * changed.
 */
using System.Collections.Frozen;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks;
using blueControlAPI.Interface.General;
using blueControlAPI.Worker;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace blueControlAPI.HostedServices.BackgroundTaskQueue.Tasks
{
    public partial class CreateBdeTransaktionsBackgroundTask : AnlageBackgroundTaskItem
    {
        #region Private Felder
        /// <summary>
        /// Ids of door components that are now offline. They drive the whole first stage of
        /// ExecuteAsync and also serve as the filter for the calendar, battery and reset
        /// transactions.
        /// </summary>
        private HashSet<long> newOfflineTuerkomponentenIds;
        private HashSet<long> newTuerkomponentenIdsWithTouchTerminal;
        private HashSet<long> newVnIdentmedienIds;
        /// <summary>
        /// Holds component ids that are compared with KomponentenId, not with the door component
        /// Id. Only offline door components whose KomponentenId is in this set get full
        /// down-permission transactions.
        /// </summary>
        private HashSet<int> komponentenIdsTeilimport;
        #endregion

        #region Instanz-Konstruktor/-Destruktor
        /// <summary>
        /// Stores the caller's set instances without copying them, so any change made to those sets
        /// before the task runs is seen by ExecuteAsync.
        /// </summary>
        public CreateBdeTransaktionsBackgroundTask(blueControlAPI.Anlagenverwaltung.Datamodell.DbModell.Anlage anlage, HashSet<long> newOfflineTuerkomponentenIds, HashSet<long> newTuerkomponentenIdsWithTouchTerminal, HashSet<long> newVnIdentmedienIds, HashSet<int> komponentenIdsTeilimport) : base(anlage)
        {
            this.newOfflineTuerkomponentenIds = newOfflineTuerkomponentenIds;
            this.newTuerkomponentenIdsWithTouchTerminal = newTuerkomponentenIdsWithTouchTerminal;
            this.newVnIdentmedienIds = newVnIdentmedienIds;
            this.komponentenIdsTeilimport = komponentenIdsTeilimport;
        }
        #endregion

        #region Geerbte-Methoden
        public override async Task ExecuteAsync(IApiEnvironment apiEnvironment, System.Threading.CancellationToken ct)
        {
            // A new worker is created on each run and shared by every stage below.
            var transaktionenWorker = new TransaktionenWorker(apiEnvironment);
            var aktorenManager = apiEnvironment.ResolveService<Interface.DataManager.IAktorenManager>();

            // KP24_43473: Auch Abbuchdurchgänge auf Komponenten, die vorher als "Online" eingestuft waren aber sich
            // aufgrund einer Umparametrierung auf "Offline" geändert haben
            if (this.newOfflineTuerkomponentenIds.Count > 0)
            {
                // Loads all offline door components in one query. The list is reused later for the
                // door label and time zone offset transactions.
                var offlineTuerkomponenten = await apiEnvironment.DbContext.Tuerkomponenten
                    .Where(tk => this.newOfflineTuerkomponentenIds.Contains(tk.Id))
                    .ToListAsync(ct);

                // KP25_00036: Durchgaengigkeitsbaum, KP25_00710: Semaphorenbaum
                if (komponentenIdsTeilimport.Count > 0)
                {
                    // Components are handled one after another because each iteration awaits two
                    // calls in sequence.
                    foreach (var tuerkomponente in offlineTuerkomponenten)
                    {
                        // For example, a component with KomponentenId 7 gets full down-permission
                        // transactions only when 7 is in the partial-import set.
                        if (!komponentenIdsTeilimport.Contains(tuerkomponente.KomponentenId))
                            continue;

                        // The actor DTOs of this door component are passed into the full
                        // down-permission transactions built on the next line.
                        var aktorDTOs = await aktorenManager.GetDtoByTuerkomponenteIdAsync(tuerkomponente.Id);
                        await transaktionenWorker.ErzeugeDownBerechtigungKomplettTransaktionenAsync(tuerkomponente, aktorDTOs, true);
                    }
                }

                // Built from the same offline ids. It is always the first filter argument below,
                // while the second one is IdFilter.None.
                var idFilter = blueControlAPI.Helper.IdFilter.FromList(this.newOfflineTuerkomponentenIds);
                // Zeitprofile
                if (await apiEnvironment.DbContext.ZeitprofilHeader
                    .CountAsync(zp =>
                        zp.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Global,
                        ct) > 1)
                {
                    // Runs only when more than one global time profile exists. With zero or one
                    // global profile, no time profile transactions are made.
                    await transaktionenWorker.ErzeugeZeitprofileTransaktionenAsync(null, idFilter, blueControlAPI.Helper.IdFilter.None, false);
                }
                // Allg. Feiertag und Sondertag
                await transaktionenWorker.ErzeugeFeiertagAllgemeinSondertagTransaktionenAsync(idFilter, blueControlAPI.Helper.IdFilter.None, "", false);
                // Schaltjahr/Umschalttage
                await transaktionenWorker.ErzeugeSwUmschalttageTransaktionenAsync(idFilter, blueControlAPI.Helper.IdFilter.None, false);
                // Aufbuchkalender
                await transaktionenWorker.ErzeugeAufbuchkalenderTransaktionenAsync(this.newOfflineTuerkomponentenIds, false);
                // TürBezeichnung/Anlagenbeschriftung und Anlagenbeschriftung-DefaultSprache
                await transaktionenWorker.ErzeugeKomponentenTuerbezeichnungTransaktionenAsync(null, offlineTuerkomponenten, false, true);
                // ZeitzoneOffset
                await transaktionenWorker.ErzeugeKomponentenZeitzonenOffsetTransaktionenAsync(null, offlineTuerkomponenten, false, true);
                // Batterieparamter
                await transaktionenWorker.ErzeugeBatterieParameterTransaktionenAsync(this.newOfflineTuerkomponentenIds, false);
                // CinDeSt reset flags
                await transaktionenWorker.ErzeugeResetCinDeStTransaktionenAsync(this.newOfflineTuerkomponentenIds, false);
            }
            // KP24_44031: Transaktion für Down-Konfig erstellen
            await CreateDownTouchTerminalConfigTransactionsAsync(apiEnvironment, transaktionenWorker, ct);

            // KP25_00541: Transaktionen Berechtigungskomplett für VN-Identmedienanläufe
            if (newVnIdentmedienIds.Count > 0)
            {
                // Passes an empty frozen dictionary, so no extra id mapping goes along with the VN
                // ident media ids.
                await transaktionenWorker.ErzeugeVnKomplettTransaktionenAsync(newVnIdentmedienIds, FrozenDictionary<long, ISet<long>>.Empty, false, false);
            }

            // Logged only after every stage has finished. An exception in an earlier await ends
            // the method before this call.
            LogTaskFinished(apiEnvironment.Log);
        }
        #endregion

        #region Private-Methoden
        /// <summary>
        /// Builds one touch terminal attach transaction for each qualifying door component, then
        /// releases the whole batch and stores it.
        /// </summary>
        private async Task CreateDownTouchTerminalConfigTransactionsAsync(IApiEnvironment apiEnvironment, TransaktionenWorker transaktionenWorker, System.Threading.CancellationToken cancellationToken)
        {
            if (this.newTuerkomponentenIdsWithTouchTerminal.Count == 0)
                return;

            // Candidates need a touch terminal and must be either booking readers or online
            // readers with both a ZkzId and a module address. The inner join drops components that
            // have no actors. Grouping by component picks its actor with the lowest Aktornummer:
            // with actors numbered 2 and 1, the actor numbered 1 is chosen.
            var touchterminalCandidates = await apiEnvironment.DbContext.Tuerkomponenten
                .Where(tk => this.newTuerkomponentenIdsWithTouchTerminal.Contains(tk.Id)
                    && tk.TouchTerminalId != null
                    && (tk.Bauform == TuerkomponenteDTO.Bauformen.Aufbuchleser
                        || (tk.Bauform == TuerkomponenteDTO.Bauformen.Onlineleser && tk.ZkzId != null && tk.ZkzModulAdresse != null)))
                .Join(apiEnvironment.DbContext.Aktoren,
                       tuerkomponente => tuerkomponente.Id,
                       aktor => aktor.TuerkomponenteId,
                       (tuerkomponente, aktor) => new
                       {
                           TuerkomponenteId = tuerkomponente.Id,
                           AktorId = aktor.Id,
                           Aktornummer = aktor.Aktornummer,
                           ZkzId = tuerkomponente.ZkzId
                       })
                .GroupBy(it => new { it.TuerkomponenteId, it.ZkzId })
                .Select(g => new
                {
                    ZkzId = g.Key.ZkzId,
                    AktorId = g.OrderBy(x => x.Aktornummer).First().AktorId
                })
                .ToHashSetAsync(cancellationToken);

            // When nothing qualifies, no transaction manager is resolved and nothing is stored.
            if (touchterminalCandidates.Count > 0)
            {
                var transaktionenManager = apiEnvironment.ResolveService<Interface.DataManager.ITransaktionenManager>();

                var transaktionen = new List<Transaktion>(touchterminalCandidates.Count);
                // Each transaction is built one after another from the chosen actor and the
                // component's ZkzId.
                foreach (var candidate in touchterminalCandidates)
                {
                    transaktionen.Add(
                        await transaktionenWorker.BuildTouchTerminalAttachTransaktionAsync(
                            candidate.AktorId,
                            candidate.ZkzId));
                }

                // The batch is released before it is stored, so it is saved in its released state.
                TransaktionenWorker.TransaktionFreigeben(transaktionen);
                // Stores the whole batch in one call under the current user principal.
                await transaktionenManager.AddRangeAsync(transaktionen, apiEnvironment.GetUserPrincipal(), true);
            }
        }
        #endregion

        #region Logging
        /// <summary>
        /// The logging body is source-generated from this attribute and writes a fixed Information
        /// message.
        /// </summary>
        [LoggerMessage(LogLevel.Information, "CreateBdeTransaktionsBackgroundTask finished")]
        static private partial void LogTaskFinished(Microsoft.Extensions.Logging.ILogger logger);
        #endregion
    }
}
