/*
 * Recomputes the derived fields of a Schliessmedium get-DTO and resolves transaction statuses for
 * many media in one query. RefreshDto sets the transaction status and the latest bookup and access
 * timestamps for media with Aufbuchung set, and battery data for active keys. GetVnStatusAsync
 * reduces each medium's distinct transaction statuses to one prioritized status. A further helper
 * collects the WH Schliessmedium ids imported under a BDE order number.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TransaktionsStatus = blueControlAPI.Helper.GlobalEnums.TransaktionsStatus;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class SchliessmedienManager : BaseDataManager<Schliessmedium, SchliessmediumGetDTO, SchliessmediumDTO>, ISchliessmedienManager, ISupportsFilterText<SchliessmedienManager, Schliessmedium, SchliessmediumDTO.FeldId>
    {
        /// <summary>
        /// Changes the passed DTO in place and returns that same instance, so callers may use
        /// either reference.
        /// </summary>
        private async Task<SchliessmediumGetDTO> RefreshDto(SchliessmediumGetDTO dto)
        {
            if (dto.Aufbuchung)
            {

                // When AIdBuchungen equals AId, the status is Abgeschlossen without a query;
                // otherwise it is looked up by the medium's Id.
                dto.TransaktionsStatus = dto.AIdBuchungen == dto.AId
                    ? TransaktionsStatus.Abgeschlossen
                    : await GetVnStatusAsync(dto.Id);

                dto.ZeitpunktLetzteErfolgreicheAufbuchung = await GetSuccessBookupDataEventsQueryable(dto).MaxAsync(ev => ev.UhrzeitErstellt);
                dto.LetztesZutrittEvent = await GetAccessEventsQueryable(dto).MaxAsync(ev => ev.UhrzeitErstellt);
            }

            // Battery fields are only refreshed for the AktiverSchluessel form factor.
            if (dto.Bauform == SchliessmediumDTO.Bauformen.AktiverSchluessel)
            {
                var akkuzustand = await GetLatestBatteryDataAsync(dto.Id);
                dto.AkkuLetztesEreignis = akkuzustand?.DateTimeUtc;
                // Without battery data the remaining capacity keeps its previous value, but
                // AkkuLetztesEreignis becomes null.
                dto.AkkuRestkapazitaetProzent = akkuzustand?.RestkapazitaetProzent ?? dto.AkkuRestkapazitaetProzent;
            }

            return dto;
        }

        /// <summary>
        /// Fills and returns the caller's dictionary, overwriting entries only for media that have
        /// matching transactions; other entries stay untouched.
        /// </summary>
        private async Task<Dictionary<long, TransaktionsStatus>> GetVnStatusAsync(Expression<Func<Transaktion, bool>> predicate, Dictionary<long, TransaktionsStatus> statuses)
        {
            // Distinct (medium id, status) pairs are grouped per medium, so a medium with statuses
            // A, A and B yields the group {A, B}.
            var groupedByVn = (await GetVnStatusQueryable(predicate)
                .Select(t => new { SchliessmediumId = t.SchliessmediumId!.Value, t.Transaktionsstatus }).Distinct().AsAsyncEnumerable().ToLookupAsync(i => i.SchliessmediumId, i => i.Transaktionsstatus));

            foreach (var group in groupedByVn) statuses[group.Key] = GetPrioritizedVnStatus(group);

            return statuses;
        }

        /// <summary>
        /// Gibt alle IDs von Medien zurück, welche über eine gegebene BDE-Auftragsnummer importiert wurden.
        /// </summary>
        /// <param name="bdeAuftragsnummer">Die BDE-Auftragsnummer, für die die entsprechenden Medien ermittelt werden sollen.</param>
        /// <returns>Ein <see cref="HashSet{T}"/> mit den IDs der Schliessmedien.</returns>
        private async Task<HashSet<int>> GetImportedWHSmIdsFromBdeAuftragsnummer(long bdeAuftragsnummer) =>
            await EntityDbSet
                .Where(e => e.BdeAuftragsnummer == bdeAuftragsnummer)
                .Select(im => new
                {
                    im.WHSchliessmediumIdsAlt,
                    im.WHSchliessmediumId
                }).AsAsyncEnumerable()
                .Select(im => im.WHSchliessmediumIdsAlt.FirstOrDefault(im.WHSchliessmediumId))
                .ToHashSetAsync();
    }
}
