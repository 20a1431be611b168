// BerechtigungenZuordnenWorker.cs

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Berechtigungen;
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Worker.Berechtigungen;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace blueControlAPI.Worker.Berechtigungen;

/// <inheritdoc cref="IBerechtigungenZuordnenWorker" />
public sealed partial class BerechtigungenZuordnenWorker : IBerechtigungenZuordnenWorker
{
    #region ResultHandler

    private abstract partial class ResultHandler : IResultHandler
    {
        /// <summary>
        ///     The mapper.
        /// </summary>
        protected readonly IMapper Mapper;

        /// <summary>
        ///     The berechtigungen manager.
        /// </summary>
        protected readonly IBerechtigungenManager BerechtigungenManager;

        /// <summary>
        ///     The komponenten cache.
        /// </summary>
        protected readonly IKomponentenCache KomponentenCache;

        /// <summary>
        ///     The user id from token.
        /// </summary>
        protected readonly IBlueControlPrincipal UserIdFromToken;

        /// <summary>
        ///  Store the result item in database.
        /// </summary>
        /// <param name="item"> The item.</param>
        /// <param name="informationalOnly"> Information zur Aufhebung wird der List hinzugefügt, ohne Änderung in Datenbank</param>
        public abstract Task StoreAsync(AktorZuBerechtigungsgruppenbausteinDTO item, bool informationalOnly = false);

        /// <summary>
        ///     Store the result item in database.
        /// </summary>
        /// <param name="item"> The item.</param>
        /// <param name="informationalOnly"> Information zur Aufhebung wird der List hinzugefügt, ohne Änderung in Datenbank</param>
        public abstract Task StoreAsync(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item, bool informationalOnly = false);

        /// <summary>
        ///     Store the result item in database.
        /// </summary>
        /// <param name="item"> The item.</param>
        /// <param name="informationalOnly"> Information zur Aufhebung wird der List hinzugefügt, ohne Änderung in Datenbank</param>
        public abstract Task StoreAsync(AktorZuBerechtigungsgruppeDTO item, bool informationalOnly = false);

        /// <summary>
        ///     Store the result item in database.
        /// </summary>
        /// <param name="item"> The item.</param>
        /// <param name="informationalOnly"> Information zur Aufhebung wird der List hinzugefügt, ohne Änderung in Datenbank</param>
        public abstract Task StoreAsync(GruppenschliessungDTO item, bool informationalOnly = false);

        /// <summary>
        ///     Store the result item in database.
        /// </summary>
        /// <param name="item"> The item.</param>
        /// <param name="informationalOnly"> Information zur Aufhebung wird der List hinzugefügt, ohne Änderung in Datenbank</param>
        public abstract Task StoreAsync(EinzelschliessungDTO item, bool informationalOnly = false);

        /// <summary>
        ///     The finalize result.
        /// </summary>
        /// <returns>
        ///     Result.
        /// </returns>
        public abstract Task<List<BerechtigungDTO>> FinalizeResultAsync();

        /// <summary>
        ///     The create sub result handler.
        /// </summary>
        /// <returns>
        ///     The <see cref="ISubResultHandler" /> sub result handler.
        /// </returns>
        public abstract ISubResultHandler CreateSubResultHandler();

        /// <summary>
        ///     Initializes a new instance of the <see cref="ResultHandler" /> class.
        /// </summary>
        /// <param name="mapper">
        ///     The mapper.
        /// </param>
        /// <param name="berechtigungenManager">
        ///     The berechtigungen manager.
        /// </param>
        /// <param name="komponentenCache">
        ///     The komponenten cache.
        /// </param>
        /// <param name="principal">
        ///     The user id from token.
        /// </param>
        protected ResultHandler(IMapper mapper, IBerechtigungenManager berechtigungenManager, IKomponentenCache komponentenCache, IBlueControlPrincipal principal)
        {
            Mapper = mapper;
            BerechtigungenManager = berechtigungenManager;
            KomponentenCache = komponentenCache;
            UserIdFromToken = principal;
        }

        /// <summary>
        ///     The get existing async.
        /// </summary>
        /// <param name="item">
        ///     The item.
        /// </param>
        /// <returns>
        ///     The <see cref="Task" />.
        /// </returns>
        public virtual async Task<AktorZuBerechtigungsgruppenbausteinDTO> GetExistingAsync(AktorZuBerechtigungsgruppenbausteinDTO item)
        {
            return await BerechtigungenManager.AktorZuBerechtigungsgruppenbausteinDtoQueryBase
                .FirstOrDefaultAsync(z => z.AktorId == item.AktorId && z.BerechtigungsgruppenbausteinId == item.BerechtigungsgruppenbausteinId);
        }

        /// <summary>
        ///     Hole die zum Berechtigungsgruppenbaustein gehörenden Zuordnungen zur Berechtigungsgruppe. Diese müssen gelöscht
        ///     werden.
        /// </summary>
        /// <param name="item">
        ///     Die Aktor zu Berechtigungsgruppenbaustein Zuordnung.
        /// </param>
        /// <returns>
        ///     Eine Liste von Zuordnungen
        /// </returns>
        public virtual async Task<IEnumerable<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO>> GetSubItemsAsync(AktorZuBerechtigungsgruppenbausteinDTO item)
        {
            // Assignments already set to KeineBerechtigung are skipped, so only active assignments
            // are returned as dependants to remove.
            return await BerechtigungenManager.BerechtigungsgruppenbausteinZuBerechtigungsgruppeDtoQueryBase
                .Where(z => z.BerechtigungsgruppenbausteinId == item.BerechtigungsgruppenbausteinId && z.Berechtigungsart != BerechtigungsArtBerechtigungsgruppenbausteinZuBerechtigungsgruppe.KeineBerechtigung)
                .ToListAsync();
        }

        /// <summary>
        ///     The get existing async.
        /// </summary>
        /// <param name="item">
        ///     The item.
        /// </param>
        /// <returns>
        ///     The <see cref="Task" />.
        /// </returns>
        public virtual async Task<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO> GetExistingAsync(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item)
        {
            return await BerechtigungenManager.BerechtigungsgruppenbausteinZuBerechtigungsgruppeDtoQueryBase
                .FirstOrDefaultAsync(z => z.BerechtigungsgruppenbausteinId == item.BerechtigungsgruppenbausteinId && z.BerechtigungsgruppeId == item.BerechtigungsgruppeId);
        }

        /// <summary>
        ///     Hole die zum Berechtigungsgruppenbaustein gehörenden Zuordnungen zu Aktoren. Diese müssen gelöscht
        ///     werden.
        /// </summary>
        /// <param name="item">
        ///     Die Berechtigungsgruppenbaustein zu Berechtigungsgruppe Zuordnung.
        /// </param>
        /// <returns>
        ///     Eine Liste von Zuordnungen
        /// </returns>
        public virtual async Task<IEnumerable<AktorZuBerechtigungsgruppenbausteinDTO>> GetSubItemsAsync(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item)
        {
            // As above, KeineBerechtigung entries are excluded so already inactive assignments are
            // not processed again.
            return await BerechtigungenManager.AktorZuBerechtigungsgruppenbausteinDtoQueryBase
                .Where(z => z.BerechtigungsgruppenbausteinId == item.BerechtigungsgruppenbausteinId && z.Berechtigungsart != BerechtigungsArtAktorZuBerechtigungsgruppenbaustein.KeineBerechtigung)
                .ToListAsync();
        }

        /// <summary>
        ///     The get existing async.
        /// </summary>
        /// <param name="item">
        ///     The item.
        /// </param>
        /// <returns>
        ///     The <see cref="Task" />.
        /// </returns>
        public virtual async Task<AktorZuBerechtigungsgruppeDTO> GetExistingAsync(AktorZuBerechtigungsgruppeDTO item)
        {
            // The lookup matches on all three keys, so the same lock and group reached through
            // another module counts as a separate entry.
            return await BerechtigungenManager.AktorZuBerechtigungsgruppeDtoQueryBase
                .FirstOrDefaultAsync(z => z.AktorId == item.AktorId && z.BerechtigungsgruppeId == item.BerechtigungsgruppeId && z.BerechtigungsgruppenbausteinId == item.BerechtigungsgruppenbausteinId);
        }

        /// <summary>
        ///     Hole die zur Berechtigungsgruppe gehörenden Gruppenschließungen. Diese müssen gelöscht werden.
        /// </summary>
        /// <param name="item">
        ///     Die Aktor zu Berechtigungsgruppe Zuordnung.
        /// </param>
        /// <returns>
        ///     Eine Liste von Zuordnungen
        /// </returns>
        public virtual async Task<IEnumerable<GruppenschliessungDTO>> GetSubItemsAsync(AktorZuBerechtigungsgruppeDTO item)
        {
            // Only active group locks of the group are returned; KeineBerechtigung entries are
            // left out.
            return await BerechtigungenManager.GruppenschliessungDtoQueryBase
                .Where(z => z.BerechtigungsgruppeId == item.BerechtigungsgruppeId && z.Berechtigungsart != BerechtigungsArtGruppenschliessung.KeineBerechtigung)
                .ToListAsync();
        }

        /// <summary>
        ///     The get existing async.
        /// </summary>
        /// <param name="item">
        ///     The item.
        /// </param>
        /// <returns>
        ///     The <see cref="Task" />.
        /// </returns>
        public virtual async Task<GruppenschliessungDTO> GetExistingAsync(GruppenschliessungDTO item)
        {
            return await BerechtigungenManager.GruppenschliessungDtoQueryBase
                .FirstOrDefaultAsync(z => z.SchliessmediumId == item.SchliessmediumId && z.BerechtigungsgruppeId == item.BerechtigungsgruppeId);
        }

        /// <summary>
        ///     Hole die Aktor-Zuordnungen der Berechtigungsgruppe der Gruppenschließung.
        /// </summary>
        public virtual async Task<IEnumerable<AktorZuBerechtigungsgruppeDTO>> GetSubItemsAsync(GruppenschliessungDTO item)
        {
            return await BerechtigungenManager.AktorZuBerechtigungsgruppeDtoQueryBase
                .Where(z => z.BerechtigungsgruppeId == item.BerechtigungsgruppeId && z.Berechtigungsart != BerechtigungsArtAktorZuBerechtigungsgruppe.KeineBerechtigung)
                .ToListAsync();
        }

        /// <summary>
        ///     Holt die zu reaktivierende Berechtigung für die angegebene Einzelschließung.
        /// </summary>
        /// <param name="berechtigungDto">Die Einzelschließung.</param>
        /// <param name="ausser">Nicht zu berücksichtigende Baustein- und Gruppenzuordnungen.</param>
        /// <returns>Die zu reaktivierende Einzelschließung oder null.</returns>
        public async Task<EinzelschliessungDTO?> GetZuReaktivierendeBerechtigungAsync(EinzelschliessungDTO berechtigungDto, IReadOnlyCollection<(long? aktorId, long? berechtigungsobjektId)>? ausser = null)
        {
            // Both the medium and the door component must be in the cache, because their
            // Aufbuchung and OnlineKomponente flags determine the permission type of the restored
            // entry; a missing one throws ObjectNotFound instead of returning null.
            if(KomponentenCache.TryGetIdentmedium(berechtigungDto.SchliessmediumId, out var identmedium) == false ||
               KomponentenCache.TryGetTuerkomponenteByAktorId(berechtigungDto.AktorId, out var tuerkomponente) == false)
            {
                throw new ObjectNotFound();
            }

            // A null exclusion list is replaced by an empty array so the overload can always
            // enumerate it; the exclusions keep assignments that are being removed in the same
            // operation from being chosen as the fallback.
            var zuReaktivierendeBerechtigung = await GetZuReaktivierendeBerechtigungAsync(berechtigungDto.SchliessmediumId, berechtigungDto.AktorId, ausser ?? Array.Empty<(long? bausteinGruppenzuordnungId, long? gruppeId)>());

            // Null means no group-based permission remains for this medium and lock, so nothing is
            // restored.
            if(zuReaktivierendeBerechtigung is null)
            {
                return null;
            }

            // Validity, time profile and base type come from the group assignment, not from the
            // removed single permission; medium and lock ids are kept from the input.
            var zuReaktivierendeEinzelBerechtigung = new EinzelschliessungDTO
                                                         {
                                                             SchliessmediumId             = berechtigungDto.SchliessmediumId,
                                                             BerechtigungsgruppenbausteinId = zuReaktivierendeBerechtigung.BerechtigungsgruppenbausteinId,
                                                             BerechtigungsgruppeId        = zuReaktivierendeBerechtigung.GruppenZuordnung.BerechtigungsgruppeId,
                                                             Berechtigungsart = BerechtigungsartHelper.GetIdentmediumZuAktorBerechtigungsart(identmedium.Aufbuchung, tuerkomponente.OnlineKomponente, zuReaktivierendeBerechtigung.GruppenZuordnung.Berechtigungsart),
                                                             GueltigVon                   = zuReaktivierendeBerechtigung.GruppenZuordnung.GueltigVon,
                                                             GueltigBis                   = zuReaktivierendeBerechtigung.GruppenZuordnung.GueltigBis,
                                                             ZeitprofilBerechtId          = zuReaktivierendeBerechtigung.GruppenZuordnung.ZeitprofilBerechtId,
                                                             AktorId                      = berechtigungDto.AktorId
                                                         };

            switch(berechtigungDto.BerechtigungsartAlt)
            {
                // This guarded case must stay above the plain NegativschliessungOffLine label: a
                // switch takes the first matching case, so moving it down would make every offline
                // negative permission Offen regardless of status.
                case BerechtigungsArtEinzelschliessung.NegativschliessungOffLine when berechtigungDto.Status == BerechtigungsStatus.Abgeschlossen:
                    // A completed offline negative permission is only cleared on the medium when a
                    // group exists to fall back to; without a group the result stays
                    // Abgeschlossen, with one it becomes Aufzuheben so the group permission is
                    // handed out again.
                    zuReaktivierendeEinzelBerechtigung.Status = zuReaktivierendeEinzelBerechtigung.BerechtigungsgruppeId is null
                                                                    ? BerechtigungsStatus.Abgeschlossen
                                                                    : BerechtigungsStatus.Aufzuheben;
                    break;
                // Any other negative permission (online, VN, or offline not yet completed) always
                // needs the medium reprogrammed, so the restored permission starts as Offen.
                case BerechtigungsArtEinzelschliessung.NegativschliessungOnLine:
                case BerechtigungsArtEinzelschliessung.NegativschliessungOffLine:
                case BerechtigungsArtEinzelschliessung.NegativschliessungVn:
                    zuReaktivierendeEinzelBerechtigung.Status = BerechtigungsStatus.Offen;
                    break;
                default:
                    // The chained comparison reads as (Berechtigungsart == BerechtigungsartAlt) ==
                    // false, so this branch runs when the derived permission type differs from the
                    // type held before; the medium then has to be programmed again and the status
                    // is Offen.
                    if(zuReaktivierendeEinzelBerechtigung.Berechtigungsart == berechtigungDto.BerechtigungsartAlt == false)
                    {
                        zuReaktivierendeEinzelBerechtigung.Status = BerechtigungsStatus.Offen;
                    }
                    else if(BerechtigungsartHelper.IsOfflineBerechtigung(zuReaktivierendeEinzelBerechtigung.Berechtigungsart))
                    {
                        // Same offline type as before: the status of the group assignment is taken
                        // over when it is above zero, otherwise Aufzuheben is used as the
                        // fallback.
                        zuReaktivierendeEinzelBerechtigung.Status = zuReaktivierendeBerechtigung.GruppenZuordnung.Status > 0
                                                                        ? zuReaktivierendeBerechtigung.GruppenZuordnung.Status
                                                                        : BerechtigungsStatus.Aufzuheben;
                    }
                    else
                    {
                        // Online permission of the same type defaults to Offen and only counts as
                        // Abgeschlossen when time profile and both validity bounds also match,
                        // since then nothing on the lock has to change.
                        zuReaktivierendeEinzelBerechtigung.Status = BerechtigungsStatus.Offen;

                        // The type comparison repeats the condition already ruled out by the first
                        // branch, so only time profile and validity dates actually decide here;
                        // for example an unchanged type with a new GueltigBis stays Offen.
                        if(zuReaktivierendeEinzelBerechtigung.Berechtigungsart == berechtigungDto.BerechtigungsartAlt && zuReaktivierendeEinzelBerechtigung.ZeitprofilBerechtId == berechtigungDto.ZeitprofilBerechtId &&
                            zuReaktivierendeEinzelBerechtigung.GueltigVon == berechtigungDto.GueltigVon && zuReaktivierendeEinzelBerechtigung.GueltigBis == berechtigungDto.GueltigBis)
                        {
                            zuReaktivierendeEinzelBerechtigung.Status = BerechtigungsStatus.Abgeschlossen;
                        }
                    }

                    break;
            }

            return zuReaktivierendeEinzelBerechtigung;
        }

        /// <summary>
        ///     The get existing async.
        /// </summary>
        /// <param name="item">
        ///     The item.
        /// </param>
        /// <returns>
        ///     The <see cref="Task{TResult}" />.
        /// </returns>
        public virtual async Task<EinzelschliessungDTO> GetExistingAsync(EinzelschliessungDTO item)
        {
            return await BerechtigungenManager.EinzelschliessungDtoQueryBase
                .FirstOrDefaultAsync(z => z.SchliessmediumId == item.SchliessmediumId && z.AktorId == item.AktorId);
        }

        /// <summary>
        ///     Zu reaktivierende Gruppenberechtigung.
        /// </summary>
        /// <param name="BerechtigungsgruppenbausteinId">Die Id des Berechtigungsgruppenbausteins.</param>
        /// <param name="GruppenZuordnung">Die Gruppenschließung.</param>
        protected partial record ZuReaktivierendeBerechtigung(long? BerechtigungsgruppenbausteinId, GruppenschliessungDTO GruppenZuordnung);
    }

    /// <summary>
    ///     The partial result handler.
    /// </summary>
    private class PartialResultHandler : ResultHandler
    {
        /// <summary>
        ///     The current transaction.
        /// </summary>
        private IDbContextTransaction? currRentransaction;

        /// <summary>
        ///     The results.
        /// </summary>
        private readonly List<BerechtigungDTO> _results;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PartialResultHandler" /> class.
        /// </summary>
        /// <param name="mapper">
        ///     The mapper.
        /// </param>
        /// <param name="berechtigungenManager">
        ///     The berechtigungen manager.
        /// </param>
        /// <param name="komponentenCache">
        ///     The komponenten cache.
        /// </param>
        /// <param name="currentTransaction">
        ///     The current transaction.
        /// </param>
        /// <param name="principal">
        ///     The user id from token.
        /// </param>
        public PartialResultHandler(IMapper mapper, IBerechtigungenManager berechtigungenManager, IKomponentenCache komponentenCache, IDbContextTransaction? currentTransaction, IBlueControlPrincipal principal) :
            base(mapper, berechtigungenManager, komponentenCache, principal)
        {
            currRentransaction = currentTransaction;
            _results = new List<BerechtigungDTO>();
        }

        /// <summary>
        ///     Store the result item in database.
        /// </summary>
        /// <param name="item"> The item.</param>
        /// <param name="informationalOnly"> Information zur Aufhebung wird der List hinzugefügt, ohne Änderung in Datenbank</param>
        /// <returns> The <see cref="Task" />.</returns>
        public override async Task StoreAsync(AktorZuBerechtigungsgruppenbausteinDTO item, bool informationalOnly = false)
        {
            // Informational items go straight into the result without touching the database, for
            // example to report an assignment that is being lifted.
            if(informationalOnly)
            {
                _results.Add(item);
                return;
            }

            var storedItem = await StoreInDatabaseAsync<AktorZuBerechtigungsgruppenbausteinDTO, AktorZuBerechtigungsgruppenbaustein>(item);
            _results.Add(storedItem);
        }

        /// <summary>
        ///     Store the result item in database.
        /// </summary>
        /// <param name="item"> The item.</param>
        /// <param name="informationalOnly"> Information zur Aufhebung wird der List hinzugefügt, ohne Änderung in Datenbank</param>
        public override async Task StoreAsync(BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO item, bool informationalOnly = false)
        {
            if(informationalOnly)
            {
                _results.Add(item);
                return;
            }

            var storedItem = await StoreInDatabaseAsync<BerechtigungsgruppenbausteinZuBerechtigungsgruppeDTO, BerechtigungsgruppenbausteinZuBerechtigungsgruppe>(item);
            _results.Add(storedItem);
        }

        /// <summary>
        ///     Store the result item in database.
        /// </summary>
        /// <param name="item"> The item.</param>
        /// <param name="informationalOnly"> Information zur Aufhebung wird der List hinzugefügt, ohne Änderung in Datenbank</param>
        public override async Task StoreAsync(AktorZuBerechtigungsgruppeDTO item, bool informationalOnly = false)
        {
            if(informationalOnly)
            {
                _results.Add(item);
                return;
            }

            var storedItem = await StoreInDatabaseAsync<AktorZuBerechtigungsgruppeDTO, AktorZuBerechtigungsgruppe>(item);
            _results.Add(storedItem);
        }

        /// <summary>
        ///     Store the result item in database.
        /// </summary>
        /// <param name="item"> The item.</param>
        /// <param name="informationalOnly"> Information zur Aufhebung wird der List hinzugefügt, ohne Änderung in Datenbank</param>
        public override async Task StoreAsync(GruppenschliessungDTO item, bool informationalOnly = false)
        {
            if(informationalOnly)
            {
                _results.Add(item);
                return;
            }

            var storedItem = await StoreInDatabaseAsync<GruppenschliessungDTO, Gruppenschliessung>(item);
            _results.Add(storedItem);
        }

        /// <summary>
        ///     Store the result item in database.
        /// </summary>
        /// <param name="item"> The item.</param>
        /// <param name="informationalOnly"> Information zur Aufhebung wird der List hinzugefügt, ohne Änderung in Datenbank</param>
        public override async Task StoreAsync(EinzelschliessungDTO item, bool informationalOnly = false)
        {
            if(informationalOnly)
            {
                _results.Add(item);
                return;
            }

            var storedItem = await StoreInDatabaseAsync<EinzelschliessungDTO, Einzelschliessung>(item);
            _results.Add(storedItem);
        }

        /// <summary>
        ///     The finalize result.
        /// </summary>
        /// <returns>
        ///     Result.
        /// </returns>
        public override Task<List<BerechtigungDTO>> FinalizeResultAsync()
        {
            // The live list is handed out, not a copy, so later stores would still show up in the
            // returned result.
            return Task.FromResult(_results);
        }

        /// <summary>
        ///     The create sub result handler.
        /// </summary>
        /// <returns>
        ///     The <see cref="ISubResultHandler" /> sub result handler.
        /// </returns>
        public override ISubResultHandler CreateSubResultHandler()
        {
            // Sub-items run in an all-or-nothing handler that shares this handler and the current
            // transaction, so dependent changes either all succeed or are reported together.
            return new AllOrNothingSubResultHandler(this, Mapper, BerechtigungenManager, KomponentenCache, currRentransaction, UserIdFromToken);
        }

        /// <summary>
        ///     The add range to result.
        /// </summary>
        /// <param name="items">
        ///     The items.
        /// </param>
        public void AddRangeToResult(IReadOnlyCollection<BerechtigungDTO> items)
        {
            // Used to take over the results of a sub handler into this result list.
            _results.AddRange(items);
        }

        /// <summary>
        ///     The store in database async.
        /// </summary>
        /// <param name="itemDto">
        ///     The item dto.
        /// </param>
        /// <typeparam name="TDto">
        ///     Type
        /// </typeparam>
        /// <typeparam name="TEntity">
        ///     Type
        /// </typeparam>
        /// <returns>
        ///     The <see cref="Task" />.
        /// </returns>
        private async Task<TDto> StoreInDatabaseAsync<TDto, TEntity>(TDto itemDto)
            where TDto : BerechtigungDTO where TEntity : Berechtigung
        {
            // An item already carrying an error is returned as is and never written, so an earlier
            // failure is not overwritten by a database exception.
            if(itemDto.FehlerVerarbeitung is not null)
            {
                return itemDto;
            }

            try
            {
                // A nonzero Id marks an existing row that gets updated; zero means a new entity is
                // mapped and added.
                if(itemDto.Id != 0)
                {
                    await BerechtigungenManager.UpdateAsync(itemDto.Id, itemDto, true, UserIdFromToken, false);
                    return itemDto;
                }

                var item = Mapper.Map<TEntity>(itemDto);
                await BerechtigungenManager.AddAsync(item, UserIdFromToken, false);

                // The entity is mapped back so the result carries the values set while adding,
                // such as the generated Id.
                return Mapper.Map<TDto>(item);
            }
            catch(Exception e)
            {
                itemDto.FehlerVerarbeitung = e;
                return itemDto;
            }
        }
    }
    #endregion
}
