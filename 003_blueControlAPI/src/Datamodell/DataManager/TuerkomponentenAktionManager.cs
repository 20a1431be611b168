/*
 * Records TuerkomponentenAktion entries for door components and serves filtered, sorted, paged
 * listings of them. LogAktionAsync skips a null component and any entry that already exists. The
 * LogOnlineAktionAsync overloads add entries without that check and differ in which principal
 * reaches AddAsync. ListAktionenAsync filters through ApplyFilterParameter, orders by the
 * translated action type, pages through the mapper, then fills DisplayValue on each item via
 * HydrateDto.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Authentication;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager
{
    public class TuerkomponentenAktionManager : BaseDataManager<TuerkomponentenAktion, TuerkomponentenAktionDTO>, ITuerkomponentenAktionManager
    {
        public TuerkomponentenAktionManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        { }

        protected override TuerkomponentenAktionDTO HydrateDto(TuerkomponentenAktionDTO dto)
        {
            // DisplayValue holds AktionType translated with ApiEnvironment.Loc; ListAktionenAsync
            // applies this to every item of a page after mapping.
            dto.DisplayValue = TuerkomponentenAktionDTO.TypeUebersetzen(dto.AktionType, ApiEnvironment.Loc);
            return dto;
        }

        public async Task LogAktionAsync(TuerkomponentenAktionDTO.Type type, Tuerkomponente tuerkomponente, DateTime actionDate, byte[] payload = null)
        {
            if (tuerkomponente == null)
            {
                return;
            }

            // An entry counts as a duplicate only when type, exact timestamp and component id all
            // match, so logging the same event twice stores one row.
            var exists = await DbContext.TuerkomponentenAktion.AnyAsync(k => k.AktionType == type && k.UhrzeitErstellt == actionDate && k.TuerkomponenteId == tuerkomponente.Id);

            if (exists)
            {
                return;
            }

            var entry = new TuerkomponentenAktion
            {
                AktionType = type,
                UhrzeitErstellt = actionDate,
                TuerkomponenteId = tuerkomponente.Id
            };

            // A null payload leaves AktionPayload at its default instead of overwriting it.
            if (payload != null)
            {
                entry.AktionPayload = payload;
            }

            await AddAsync(entry, ApiEnvironment.GetUserPrincipal(), true);
        }

        public async Task LogOnlineAktionAsync(TuerkomponentenAktionDTO.Type type, long tuerkomponenteId, DateTime actionDate)
        {
            // Uses the current user's principal and opens its own transaction.
            await LogOnlineAktionAsync(type, tuerkomponenteId, actionDate, ApiEnvironment.GetUserPrincipal());
        }

        /// <summary>
        /// Unlike LogAktionAsync there is no duplicate check, so repeated calls store repeated
        /// rows; pass withTransaction false when the caller already runs inside a transaction.
        /// </summary>
        public async Task LogOnlineAktionAsync(TuerkomponentenAktionDTO.Type type, long tuerkomponenteId, DateTime actionDate, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            var entry = new TuerkomponentenAktion
            {
                AktionType = type,
                UhrzeitErstellt = actionDate,
                TuerkomponenteId = tuerkomponenteId
            };

            await AddAsync(entry, principal, withTransaction);
        }

        /// <summary>
        /// requester must not be null: its Id sets ErstelltBenutzerId and builds the principal
        /// together with the current Anlagen id.
        /// </summary>
        public async Task LogOnlineAktionAsync(TuerkomponentenAktionDTO.Type type, long tuerkomponenteId, DateTime actionDate, Benutzer requester, byte[] payload = null)
        {
            TuerkomponentenAktion entry = new TuerkomponentenAktion
            {
                AktionType = type,
                UhrzeitErstellt = actionDate,
                TuerkomponenteId = tuerkomponenteId,
                ErstelltBenutzerId = requester.Id
            };

            if (payload != null)
            {
                entry.AktionPayload = payload;
            }

            await AddAsync(entry, new BlueControlPrincipal(requester.Id, ApiEnvironment.GetAnlagenId(), null), true);
        }

        public async Task<PagedResult<TuerkomponentenAktionDTO>> ListAktionenAsync(TuerkomponentenAktionDTO.ListQueryParameters parameters)
        {
            // Ordering by AktionType goes by the translated names rather than the enum values.
            var query = ApplyFilterParameter(parameters, EntityQueryBase)
                .SortItemsByLocalizedEnum(a => a.AktionType, type => TuerkomponentenAktionDTO.TypeUebersetzen(type, ApiEnvironment.Loc), parameters, nameof(TuerkomponentenAktion.AktionType));

            var checks = await PagedResult<TuerkomponentenAktionDTO>.GetPagedResultAsync(ApiEnvironment.Mapper, query, parameters);
            checks.Data.ForEach(item => HydrateDto(item));

            return checks;
        }

        private IQueryable<TuerkomponentenAktion> ApplyFilterParameter(TuerkomponentenAktionDTO.ListQueryParameters parameters, IQueryable<TuerkomponentenAktion> aktionen)
        {
            // Component and user filters apply only when set, and the type filter only when its
            // list is not empty. The date range always applies and includes both ends, so with
            // start 08:00 and end 09:00 an entry at exactly 09:00 is kept.
            aktionen = aktionen
                .IsOneOfIfSet(a => a.TuerkomponenteId, parameters.TuerkomponenteId)
                    .IsOneOfIfSet(a => a.ErstelltBenutzerId, parameters.BenutzerId)
                        .IfNotEmptyThenWhere(parameters.AktionType, aktionType => a => aktionType.Contains(a.AktionType))
                    .Where(a => a.UhrzeitErstellt >= parameters.DateTimeStart && a.UhrzeitErstellt <= parameters.DateTimeEnd);

            return aktionen;
        }
    }
}
