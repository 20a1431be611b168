/*
 * Marks the grants of a locking medium as finished and fetches time-profile transactions for door
 * components. EndTimesForGrantAbgeschlossenSetzen collects grant ids from the database and from
 * the given transactions. It then hands those ids and every transaction id, each mapped to
 * Abgeschlossen, to one status-setting task. GetLatestZeitprofilspezifikVersion runs a chain of
 * early returns before it builds profile transactions for the new component's ZKZ.
 */
using blueControlAPI.ComTask.Helper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Worker
{
    public partial class TransaktionenWorker
    {
        public async Task EndTimesForGrantAbgeschlossenSetzen(
            IApiEnvironment apiEnvironment, Schliessmedium identmedium, long aid,
            List<Transaktion> transaktionen, CancellationToken ct)
        {
            // Seeds the map with the medium's cross-finished grants up to change number aid,
            // leaving out locally transported commands; every value is Abgeschlossen.
            Dictionary<long, BerechtigungsStatus> identmediumIds =
                await apiEnvironment.DbContext.Einzelschliessungen
                .Where(b => b.SchliessmediumId == identmedium.Id &&
                    b.Status == BerechtigungsStatus.ÜbergreifendAbgeschlossen &&
                    b.Aenderungsnummer <= aid && b.Transport != TransaktionsTransport.MediumLokaleBefehle)
                .ToDictionaryAsync(
                    b => b.Id,
                    _ => BerechtigungsStatus.Abgeschlossen);

            foreach (Transaktion t in transaktionen)
            {
                // Skipping ids already in the map also keeps a repeated BerechtigungId from making
                // Add throw.
                if (t.BerechtigungId == null || identmediumIds.ContainsKey((long)t.BerechtigungId))
                {
                    continue;
                }

                Einzelschliessung? e = await apiEnvironment.DbContext.Einzelschliessungen.FindAsync((long)t.BerechtigungId);
                // A transaction's grant is added only if it still exists, is not yet Abgeschlossen
                // and its change number is at most aid.
                if (e != null && e.Status != BerechtigungsStatus.Abgeschlossen && e.Aenderungsnummer <= aid)
                {
                    identmediumIds.Add(e.Id, BerechtigungsStatus.Abgeschlossen);
                }
            }

            // Transaction ids must be distinct, since ToDictionary throws on a repeated key.
            await new TransaktionUndBerechtigungStatusSetzenTask(apiEnvironment.GetAnlage(), transaktionen.ToDictionary(
                    t => t.Id, _ => TransaktionsStatus.Abgeschlossen), identmediumIds)
                .ExecuteAsync(apiEnvironment, ct);
        }

        #region helper

        /// <summary>
        /// Returns null unless the time-profile assignment changed and at least one side is a
        /// specific profile; otherwise returns the first built transaction, or null if none was
        /// built.
        /// </summary>
        public async Task<Transaktion?> GetLatestZeitprofilspezifikVersion(
            Tuerkomponente kompEntityNeu, Tuerkomponente? kompEntityAlt)
        {
            if (kompEntityNeu.ZkzId == null)
                throw new ArgumentException(
                    $"{nameof(Tuerkomponente.ZkzId)} of Tuerkomponente {kompEntityNeu.Id} cannot be null.", nameof(kompEntityNeu));
            if (kompEntityNeu.ZkzModulAdresse == null)
                throw new ArgumentException(
                    $"{nameof(Tuerkomponente.ZkzModulAdresse)} of Tuerkomponente {kompEntityNeu.Id} cannot be null.", nameof(kompEntityNeu));

            // Determine if or if not Profilebene
            if (kompEntityNeu.ZeitprofildauerfreigabeId == kompEntityAlt?.ZeitprofildauerfreigabeId)
                return null;

            // If both sides carry the default ArtDauerfreigabeCbNr, there is nothing to send; a
            // null old component counts as default.
            if (kompEntityNeu.ArtDauerfreigabeCbNr.GetValueOrDefault() == default &&
                (kompEntityAlt?.ArtDauerfreigabeCbNr).GetValueOrDefault() == default)
                return null;

            // Matches a header whose id is either the new or the old profile id, so a switch away
            // from a specific profile also qualifies.
            if (!await ((IServiceResolver)_serviceResolver).ResolveService<IZeitprofilHeaderManager>()
                    .EntityQueryBase.AnyAsync(zp =>
                        ((kompEntityNeu.ZeitprofildauerfreigabeId != null && zp.Id == kompEntityNeu.ZeitprofildauerfreigabeId) ||
                         (kompEntityAlt != null && kompEntityAlt.ZeitprofildauerfreigabeId != null &&
                            zp.Id == kompEntityAlt.ZeitprofildauerfreigabeId)) &&
                        zp.Zeitprofiltyp == ZeitprofilHeaderDTO.Zeitprofiltypen.Spezifisch))
                return null;

            List<Transaktion> newZpTransaktionen = await BuildZeitprofileTransactionsForZkzsAsync(
                [(long)kompEntityNeu.ZkzId], true, TransaktionsdatenSpezifischeZeitprofile);
            // Only the first transaction built for this single ZKZ is returned.
            Transaktion? zpTransaktion = newZpTransaktionen.FirstOrDefault();

            return zpTransaktion;
        }

        #endregion helper
    }
}
