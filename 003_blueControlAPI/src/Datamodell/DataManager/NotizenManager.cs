/*
 * Manages notes together with the NotizBenutzer rows that assign each note to user ids. The note
 * itself goes through the base manager, while its link rows go through the resolved
 * INotizBenutzerManager, so that adds, updates and deletes keep the links matching the DTO's
 * BenutzerIdList. When a DTO is hydrated, the linked user ids are read back from the link table.
 */
using System;
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Datamodell.DataManager
{
    public class NotizenManager : BaseDataManager<Notiz, NotizDTO>, INotizenManager
    {
        private readonly IApiEnvironment _apiEnvironment;

        private readonly INotizBenutzerManager _notizBenutzerManager;

        public NotizenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
        {
            _apiEnvironment = apiEnvironment;
            // Resolved once here and reused by every add, update and delete below.
            _notizBenutzerManager = apiEnvironment.ResolveService<INotizBenutzerManager>();
        }

        public override Expression<Func<Notiz, string>> SearchFieldTyp => (e) => e.Bezeichnung;

        public override bool WriteAenderungsprotokoll => true;

        public override bool UsePreCacheCounter => true;

        /// <summary>
        /// Fills BenutzerIdList with one extra synchronous query for this note's id, so a note
        /// without links gets an empty list.
        /// </summary>
        protected override NotizDTO HydrateDto(NotizDTO notizDto)
        {
            List<long> benutzerIdList = GetBenutzerIdList(notizDto.Id);

            notizDto.BenutzerIdList = benutzerIdList;

            return notizDto;
        }

        /// <summary>
        /// The note is saved before its links because the link rows use its Id. BenutzerIdList must
        /// not be null. The returned DTO is read back from the store, not built from the input.
        /// </summary>
        public async Task<NotizDTO> AddNotizAsync(NotizDTO notizDto)
        {
            var notiz = Mapper.Map<Notiz>(notizDto);

            await AddAsync(notiz, _apiEnvironment.GetUserPrincipal(), true);

            await AddBenutzerForNotizAsync(notiz.Id, notizDto.BenutzerIdList);

            var response = await GetByIdDtoInternalAsync(notiz.Id);

            return response;
        }

        /// <summary>
        /// Saves the note, then diffs BenutzerIdList against the stored link rows. With stored
        /// users 1, 2 and 3 and a list of 2, 3 and 4, the link for 1 is deleted and one for 4 is
        /// added, while 2 and 3 stay untouched.
        /// </summary>
        public async Task UpdateNotizAsync(NotizDTO notizDto)
        {
            await UpdateAsync(notizDto.Id, notizDto, false, _apiEnvironment.GetUserPrincipal(), true);

            var notizBenutzerAll = await _notizBenutzerManager.EntityQueryBase
                .Where(nb => nb.NotizId == notizDto.Id)
                .ToListAsync();

            var notizBenutzerAllId = notizBenutzerAll
                .Select(nb => nb.BenutzerId)
                .ToList();

            var removeNotizBenutzer = notizBenutzerAll
                .Where(nb => !notizDto.BenutzerIdList.Contains(nb.BenutzerId))
                .ToList();

            // Except also drops repeated ids, so an id listed twice gets only one new link.
            var addNotizBenutzerId = notizDto.BenutzerIdList
                .Except(notizBenutzerAllId)
                .ToList();

            await AddBenutzerForNotizAsync(notizDto.Id, addNotizBenutzerId);

            if (removeNotizBenutzer.Count > 0)
            {
                await _notizBenutzerManager.DeleteRangeAsync(removeNotizBenutzer, _apiEnvironment.GetUserPrincipal());
            }
        }

        /// <summary>
        /// Deletes all of the note's link rows before the note itself, so no link is left pointing
        /// at a removed note.
        /// </summary>
        public override async Task DeleteAsync(Notiz entity, IBlueControlPrincipal principal, AktionsTyp aktionstyp = AktionsTyp.Geloescht, bool withTransaction = true)
        {
            var notizBenutzer = await _notizBenutzerManager.EntityQueryBase
                .Where(nb => nb.NotizId == entity.Id)
                .ToListAsync();

            if (notizBenutzer.Count > 0)
            {
                await _notizBenutzerManager.DeleteRangeAsync(notizBenutzer, _apiEnvironment.GetUserPrincipal());
            }

            await base.DeleteAsync(entity, _apiEnvironment.GetUserPrincipal(), aktionstyp, withTransaction);
        }

        /// <summary>
        /// Returns null when no note has the given id.
        /// </summary>
        public override async Task<string?> GetBezeichnungForIdAsync(long id)
        {
            var notiz = await GetByIdAsync(id);

            return notiz?.Bezeichnung;
        }

        /// <summary>
        /// Returns the Id of the first note whose Bezeichnung matches exactly, or null when none
        /// matches. At most two rows are fetched.
        /// </summary>
        public override async Task<long?> GetOrAddIdForBezeichnungAsync(string bezeichnung, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            var notizen = await DbContext.Notizen
                .Where(e => e.Bezeichnung == bezeichnung)
                .Select(e => (long?)e.Id)
                .Take(2)
                .ToListAsync();

            return notizen.Count == 0 ? null : notizen.First();
        }

        /// <summary>
        /// Adds one link row per id, in list order, each with its own AddAsync call. An empty list
        /// adds nothing.
        /// </summary>
        private async Task AddBenutzerForNotizAsync(long notizId, List<long> benutzerIdList)
        {
            foreach (var benutzerId in benutzerIdList)
            {
                var entity = new NotizBenutzer
                {
                    NotizId = notizId,
                    BenutzerId = benutzerId
                };

                await _notizBenutzerManager.AddAsync(entity, _apiEnvironment.GetUserPrincipal(), true);
            }
        }

        private List<long> GetBenutzerIdList(long notizId)
        {
            return DbContext.NotizenBenutzer
                .Where(b => b.NotizId == notizId)
                .Select(b => b.BenutzerId)
                .ToList();
        }
    }
}
