/*
 * Builds one DownViralVirtualNetworkCommands transaction per top-up reader and saves them in a
 * single batch. The parameterless overload loads the active readers and passes them to the main
 * overload. The main overload resolves an actor id for each reader, creates the transaction,
 * updates the online status and then stores the whole batch.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        /// <summary>
        /// For all active top-up readers.
        /// </summary>
        public async Task<bool> ErzeugeViralVirtualNetworkCommandsTransaktionAsync()
        {
            var aufbuchleser = _apiEnvironment.ResolveService<IOnlineTuerkomponentenManager>().GetAktiveAufbuchleser().Select(x => x.Id).ToList();
            return await ErzeugeViralVirtualNetworkCommandsTransaktionAsync(await ReadTuerkomponentenByIdFilterAsync(aufbuchleser));
        }

        /// <summary>
        /// Only components whose Bauform is Aufbuchleser are processed and any others are ignored;
        /// withTransaction is only passed on to AddRangeAsync.
        /// </summary>
        public async Task<bool> ErzeugeViralVirtualNetworkCommandsTransaktionAsync(IReadOnlyCollection<Tuerkomponente> tuerkomponenten, bool withTransaction = false)
        {
            var transaktionen = new List<Transaktion>();

            foreach (var tuerkomponente in tuerkomponenten)
            {
                // Falls tuerkomponente eine Synergis Adapter Tür ist, benötigt es die AktorId der HBP.
                if (tuerkomponente.Bauform == Datamodell.DTO.TuerkomponenteDTO.Bauformen.Aufbuchleser)
                {
                    long? tuerkomponenteId = null;
                    // The first entry of an attached, non-empty AktorenList wins; the lookup below
                    // runs only when the list is null or empty.
                    if (tuerkomponente.AktorenList != null && tuerkomponente.AktorenList.Count > 0)
                    {
                        tuerkomponenteId = tuerkomponente.AktorenList[0].Id;
                    }
                    else
                    {
                        var parentAktor = await _aktorenManager.GetByTuerkomponenteIdAsync(tuerkomponente.Id, 1);
                        tuerkomponenteId = parentAktor?.Id;
                    }
                    // A reader with no resolvable actor id is skipped silently.
                    if (tuerkomponenteId is long komponenteid)
                    {
                        var transaktion = await ErzeugeTransaktionAsync(komponenteid, tuerkomponente, tuerkomponente.ZkzId, TransaktionsTyp.DownViralVirtualNetworkCommands, TransaktionsArt.Default, 0, "", 0, false, null);
                        if (transaktion is not null)
                        {
                            UpdateStatusIfOnlineKomponente(tuerkomponente, transaktion);
                            transaktionen.Add(transaktion);
                        }
                    }
                }
            }
            // Runs even when the list is empty.
            await _transaktionManager.AddRangeAsync(transaktionen, _apiEnvironment.GetUserPrincipal(), withTransaction);
            // For example, three readers where one has no actor give two transactions and true;
            // zero transactions give false.
            return transaktionen.Count > 0;
        }
    }
}
