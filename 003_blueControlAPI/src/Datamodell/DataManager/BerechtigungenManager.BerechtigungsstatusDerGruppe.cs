/*
 * Recalculates the status of group-to-medium permissions for the given groups from the statuses of
 * the individual permissions tied to each group and medium. One database query left-joins each
 * group assignment to per-status counts of matching individual permissions. The results are read
 * asynchronously into a status set per assignment, and only assignments added to the list are
 * written back in a single range update.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using Serilog;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class BerechtigungenManager : BaseDataManager<Berechtigung, BerechtigungDTO>, IBerechtigungenManager
    {
        /// <summary>
        /// withTransaction is passed unchanged to UpdateRangeAsync, so the caller decides whether
        /// that update runs in its own transaction.
        /// </summary>
        public virtual async Task UpdateBerechtigungsstatusDerGruppeUndIdentmedienInGruppe(HashSet<long> gruppenIds, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            List<Berechtigung> berechtigungenZuBeruecksichtigen = new List<Berechtigung>();
            // The query is composed here but runs only when it is enumerated further down.
            var gruppenZuIdentmedium = GruppenschliessungDbSet.Where(gruppeZuIdentmedium => gruppenIds.Contains(gruppeZuIdentmedium.BerechtigungsgruppeId));
            // Only individual permissions with a group id can match a group assignment in the
            // join.
            var identmedienZuAktorOhneTransponder = EinzelschliessungDbSet.Where(aktorZuIdentmedium => aktorZuIdentmedium.BerechtigungsgruppeId != null);
            // Individual permissions are counted per group, medium and status. For example, three
            // rows for group 5 and medium 9, two with status A and one with status B, become (A,2)
            // and (B,1). The join then yields two rows for that assignment, or one row with null
            // status and count if nothing matches.
            var berechtigungenProGruppeUndIndentmedium =
                    gruppenZuIdentmedium.LeftJoin(
                        identmedienZuAktorOhneTransponder.GroupBy(aktorZuIdentmedium => new { BerechtigungsgruppeId = aktorZuIdentmedium.BerechtigungsgruppeId!.Value, aktorZuIdentmedium.SchliessmediumId, aktorZuIdentmedium.Status },
                                                                  (k, items) => new { k.BerechtigungsgruppeId, k.SchliessmediumId, k.Status, Count = items.Count() }),
                        gruppeZuIdentmedium => new { gruppeZuIdentmedium.BerechtigungsgruppeId, gruppeZuIdentmedium.SchliessmediumId },
                        identmediumStatus => new { identmediumStatus.BerechtigungsgruppeId, identmediumStatus.SchliessmediumId },
                        (berechtigung, identmediumStatus) => new { GruppeZuIdentmedium = berechtigung, Status = identmediumStatus == null ? null : (BerechtigungsStatus?)identmediumStatus.Status, Count = identmediumStatus == null ? null : (int?)identmediumStatus.Count });
            // A match always has a count, so filtering on Count drops the null row from the left
            // join, and an assignment with no matches gets an empty set.
            var berechtigungenProGruppe = await berechtigungenProGruppeUndIndentmedium
                                                    .AsAsyncEnumerable()
                                                    .GroupBy(i => i.GruppeZuIdentmedium)
                                                    .ToDictionaryAsync(g => g.Key, g => g.Where(i => i.Count.HasValue)
                                                                                         .Select(i =>
                                                                                         {
                                                                                             // Any status ordered below Offen is raised to Offen.
                                                                                             var status = i.Status ?? BerechtigungsStatus.Offen;
                                                                                             return status < BerechtigungsStatus.Offen ? BerechtigungsStatus.Offen : status;
                                                                                         })
                                                                                         .ToHashSet());
            foreach(var (gruppe, statusse) in berechtigungenProGruppe)
                    BerechtigungenManager.AddToListAndSetStatusBasedOnStatusList(berechtigungenZuBeruecksichtigen, gruppe, statusse);

            // The update is skipped when the list is empty.
            if(berechtigungenZuBeruecksichtigen.Count > 0)
                await UpdateRangeAsync(berechtigungenZuBeruecksichtigen, false, principal, withTransaction);
        }
    }
}
