/*
 * Validates and stores the notification recipients of an alarm setting, where each recipient is
 * either a user reference or a free email address, and synchronizes the whole recipient list of
 * one alarm setting with an import. CheckData holds the validation rules and runs from the add,
 * add-range and update hooks. SyncItemsAsync loads the alarm setting with its email forwarding and
 * matches incoming entries against stored ones. It then adds the unmatched incoming entries and
 * deletes the unmatched stored ones, inside one transaction when requested. Change logging is
 * enabled, and the log label comes from the alarm type name.
 */
using AutoMapper;
using blueControl.Interceptors;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System.Net.Mail;

namespace blueControlAPI.Datamodell.DataManager
{
    public class AlarmEinstellungenBenutzerManager : BaseDataManager<AlarmEinstellungBenutzer, AlarmEinstellungBenutzerDTO>, IAlarmEinstellungenBenutzerManager
    {
        public override bool WriteAenderungsprotokoll { get; } = true;
        public AlarmEinstellungenBenutzerManager(IApiEnvironment apiEnv) : base(apiEnv) { }
        /// <summary>
        /// Exactly one recipient kind is allowed. With a BenutzerId, EmailAdresse must be null; an
        /// empty string is not null, so BenutzerId 5 with "" still throws. Without a BenutzerId,
        /// the address must be non-empty and parseable.
        /// </summary>
        private static void CheckData(AlarmEinstellungBenutzer entity)
        {
            if (entity.BenutzerId.HasValue)
            {
                if (entity.EmailAdresse != null)
                {
                    throw new AlarmEinstellungBenutzerEmailUndBenutzer();
                }
            }
            else
            {
                if (string.IsNullOrEmpty(entity.EmailAdresse))
                {
                    throw new AlarmEinstellungBenutzerNotAllowed();
                }
                try
                {
                    // The MailAddress is built only to check the format. A FormatException from
                    // the parser is turned into the domain exception.
                    MailAddress ma = new MailAddress(entity.EmailAdresse);
                }
                catch (System.FormatException)
                {
                    throw new AlarmEinstellungBenutzerEmailNotValid();
                }
            }

        }
        protected override string SetProtokollIndexBezeichnung(AlarmEinstellungBenutzer entity, AktionsTyp aktionsTyp)
        {
            // Casts the alarm setting id directly to Alarmtypen, so the log label is the alarm
            // type name. A null name falls back to "".
            return ((Alarmtypen)entity.AlarmeinstellungId).GetName() ?? "";
        }

        public PagedResult<AlarmEinstellungBenutzerDTO> GetItems(AlarmEinstellungBenutzerDTO.ListQueryParameters queryParameters)
        {
            // Only the alarm setting filter is applied here; paging and sorting are handled by
            // GetPagedResult.
            var queryAll = EntityQueryBase.Where(e => e.AlarmeinstellungId == queryParameters.AlarmEinstellungId);

            return PagedResult<AlarmEinstellungBenutzerDTO>.GetPagedResult(Mapper, queryAll, queryParameters.Page, queryParameters.PageSize, queryParameters.SortBy, queryParameters.Sort);
        }
        protected override Task ChangeEntityBeforeAddingAsync(AlarmEinstellungBenutzer entity, IBlueControlPrincipal principal)
        {
            CheckData(entity);
            return Task.CompletedTask;
        }
        protected override Task ChangeEntityBeforeAddingRangeAsync(IReadOnlyList<AlarmEinstellungBenutzer> entityList, IBlueControlPrincipal principal)
        {

            foreach (AlarmEinstellungBenutzer entity in entityList)
            {
                CheckData(entity);
            }
            return Task.CompletedTask;
        }
        protected override async Task CheckEntityBeforeUpdateAsync(AlarmEinstellungBenutzerDTO entity, AlarmEinstellungBenutzer entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            // Maps the DTO to an entity and reuses the entity overload, so both update paths run
            // the same CheckData rules.
            await CheckEntityBeforeUpdateAsync(Mapper.Map<AlarmEinstellungBenutzer>(entity), entityDb, specialFlag, principal);
        }

        protected override Task CheckEntityBeforeUpdateAsync(AlarmEinstellungBenutzer entity, AlarmEinstellungBenutzer entityDb, bool specialFlag, IBlueControlPrincipal principal)
        {
            CheckData(entity);
            return Task.CompletedTask;
        }

        public async Task<ImportResultDTO> SyncItemsAsync(AlarmEinstellungBenutzerImportDTO input, IBlueControlPrincipal principal, bool withTransaction = true)
        {
            long alarmeinstellungsId = input.AlarmeinstellungId;
            var alarmEinstellung = await DbContext.AlarmEinstellungen
                .Include(ae => ae.AlarmEmailWeiterleitung)
                .FirstOrDefaultAsync(ae => ae.Id == alarmeinstellungsId);
            // The missing-setting check runs before any transaction is opened, so nothing has to
            // be rolled back.
            if (alarmEinstellung == null)
            {
                throw new ObjectNotFound($"alarmeinstellungsId = {alarmeinstellungsId}");
            }

            List<AlarmEinstellungBenutzer> aktuelleItems = await EntityQueryBase.Where(a => a.AlarmeinstellungId == alarmeinstellungsId).ToListAsync();
            List<AlarmEinstellungBenutzer> anlegen = new List<AlarmEinstellungBenutzer>();
            foreach (var item in input.AlarmEinstellungenBenutzer)
            {
                int index = aktuelleItems.FindIndex(a => (string.IsNullOrEmpty(a.EmailAdresse) && string.IsNullOrEmpty(item.EmailAdresse) || string.Equals(a.EmailAdresse, item.EmailAdresse, StringComparison.OrdinalIgnoreCase)) && a.BenutzerId == item.Benutzer?.Id);
                // A matched row is removed from aktuelleItems, so it can match only one incoming
                // item. A duplicate in the input therefore finds no match and is added again.
                // Whatever stays in aktuelleItems afterwards is deleted.
                if (index >= 0)
                {
                    // bereits vorhandene Einträge behalten, diese nicht löschen
                    aktuelleItems.RemoveAt(index);
                }
                else
                {
                    //nicht vorhandene Einträge anlegen
                    anlegen.Add(new AlarmEinstellungBenutzer() { AlarmeinstellungId = alarmeinstellungsId, BenutzerId = item.Benutzer?.Id, EmailAdresse = item.EmailAdresse });
                }
            }
            // The transaction can be null. Commit, rollback and dispose are each applied only when
            // it is not null.
            IDbContextTransaction? transaction = await BeginTransactionIfNeededAsync(withTransaction);
            try
            {
                if (input.AlarmEmailWeiterleitung != null)
                {
                    // Creates the forwarding record if none exists, then maps the input onto it.
                    alarmEinstellung.AlarmEmailWeiterleitung ??= new AlarmEmailWeiterleitung();
                    Mapper.Map(input.AlarmEmailWeiterleitung, alarmEinstellung.AlarmEmailWeiterleitung);
                    DbContext.AlarmEinstellungen.Update(alarmEinstellung);
                    if ((anlegen == null || anlegen.Count <= 0) && (aktuelleItems == null || aktuelleItems.Count <= 0))
                    {
                        //Wenn die AlarmEmailWeiterleitung verändert wurde, es aber keine Emailadressen/Benutzer zur Benachrichtigung gibt, muss hier der Datensatz bearbeitet und in der Datenbank aktualisiert werden, um das Protokoll zu erzeugen. Sonst wird der Datensatz nicht von EFCore bearbeitet und auch das Protokoll nicht erzeugt.
                        await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
                    }
                }
                //noch neue Zuordnungen anlegen
                await AddRangeAsync(anlegen, principal, false);
                //nicht mehr benötigte werden gelöscht
                await DeleteRangeAsync(aktuelleItems, principal, AktionsTyp.Geloescht, false);
                if (transaction != null)
                    await transaction.CommitAsync();
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    await transaction.RollbackAsync();
                // The handler is called first, then the same exception is rethrown with its stack
                // trace kept.
                ExceptionHandler.HandleException(ex);
                throw;
            }
            finally
            {
                if (transaction != null)
                    await transaction.DisposeAsync();
            }
            // TotalEntries counts all input items, including matched ones. For example, with 3
            // stored rows and 4 incoming items of which 2 match: AddedEntries = 2, DeletedEntries
            // = 1, TotalEntries = 4.
            return new ImportResultDTO() { TotalEntries = input.AlarmEinstellungenBenutzer.Count, AddedEntries = anlegen.Count, DeletedEntries = aktuelleItems.Count };
        }
    }
}
