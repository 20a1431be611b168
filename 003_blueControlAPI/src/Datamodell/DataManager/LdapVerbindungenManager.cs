/*
 * Manages LDAP connection records. The current connection is read by picking an active entry first
 * and the highest Id second. DTO reads by Id go straight to the DTO query. UpdateAsync runs as
 * follows: optional transaction, record lock check, mapping, change log and pre-cache counter. The
 * lock is then released, changes are saved and the transaction is committed. Any exception rolls
 * the transaction back and is passed to the exception handler before being rethrown.
 */
using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Resources.Localization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager;

public class LdapVerbindungenManager :
    BaseDataManager<LdapVerbindung, LdapVerbindungDTO>,
    ILdapVerbindungenManager
{
    public LdapVerbindungenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
    }

    public override bool WriteAenderungsprotokoll => true;

    /// <summary>
    /// Descending on Active puts true before false. The first row is therefore the active
    /// connection with the highest Id, or, if none is active, the connection with the highest Id.
    /// </summary>
    private IOrderedQueryable<LdapVerbindung> OrderedQueryBase => EntityQueryBase.OrderByDescending(e => e.Active).ThenByDescending(e => e.Id);

    public async Task<LdapVerbindung?> GetAsync()
    {
        // Returns null only when no connection record exists.
        return await OrderedQueryBase.FirstOrDefaultAsync();
    }

    public async Task<LdapVerbindungDTO?> GetDtoAsync()
    {
        // ProjectTo does the mapping inside the query, so only DTO fields are read and the same
        // ordering rule decides which row is returned.
        return await OrderedQueryBase.ProjectTo<LdapVerbindungDTO>(Mapper.ConfigurationProvider).FirstOrDefaultAsync();
    }

    /// <summary>
    /// This and the three overrides below all run the same Id filter on EntityDtoQueryBase. The
    /// sync, async and Internal variants return the same row.
    /// </summary>
    public override LdapVerbindungDTO? GetByIdDto(long id)
    {
        return EntityDtoQueryBase.FirstOrDefault(e => e.Id == id);
    }

    public override async Task<LdapVerbindungDTO?> GetByIdDtoAsync(long id)
    {
        return await EntityDtoQueryBase.FirstOrDefaultAsync(e => e.Id == id);
    }

    public override LdapVerbindungDTO? GetByIdDtoInternal(long id)
    {
        return EntityDtoQueryBase.FirstOrDefault(e => e.Id == id);
    }

    public override async Task<LdapVerbindungDTO?> GetByIdDtoInternalAsync(long id)
    {
        return await EntityDtoQueryBase.FirstOrDefaultAsync(e => e.Id == id);
    }

    protected override void CopyFromDTO(LdapVerbindungDTO source, LdapVerbindung destination)
    {
        // Related entities are loaded before mapping so the mapper works on a complete graph.
        DbContext.EnsureNavigationsLoaded(destination);
        // Base fields are copied from the database entity into the DTO first, so mapping back to
        // the entity does not overwrite them with DTO values.
        source.CopyBaseFieldsFrom(destination);
        Mapper.Map(source, destination);
    }

    /// <summary>
    /// Speichert eine LDAP-Verbindung in der Datenbank.
    /// </summary>
    public virtual async Task UpdateAsync(long id, LdapVerbindungBasicDTO entityDTO, bool specialFlag, IBlueControlPrincipal principal, bool withTransaction = true)
    {
        // Umsetzung mit Transaktion
        var transaction = await BeginTransactionIfNeededAsync(withTransaction);

        // The outer try covers loading, locking, mapping and saving, so any failure in them leads
        // to rollback.
        try
        {
            var datensatzSperre = new DatensatzsperrenHelper<LdapVerbindung>(ApiEnvironment);

            // The entity is loaded outside the inner try so that the inner finally can check for
            // null and release the lock only for a found record.
            var entityDb = await GetByIdAsync(id);

            try
            {
                if (entityDb == null)
                {
                    // This exception reaches the outer catch, which rolls the transaction back and
                    // rethrows.
                    throw new ObjectNotFound($"Object with ID: {id} not found");
                }
                // The Id passed in always wins over any Id in the DTO body.
                entityDTO.Id = id;

                // Sperre
                await datensatzSperre.CheckForDatensatzsperreAsync(entityDb, await GetBenutzerAsync(principal));

                // Navigationseigenschaften laden
                await DbContext.EnsureNavigationsLoadedAsync(entityDb);

                // Kopiert die Basis-Einstellungen aus entityDB in entityDTO
                entityDTO.CopyBaseFieldsFrom(entityDb);

                // Kopiere alle Eigenschaften von entityDTO nach entityDB (MappingProfile)
                Mapper.Map(entityDTO, entityDb);

                // This value is used as the pre-change state for AfterUpdateAsync and the change
                // log. It is obtained after mapping onto entityDb.
                var oldEntityDB = await GetOldDbEntityAsync(entityDb);
                DbContext.Update(entityDb);

                await AfterUpdateAsync(entityDb, oldEntityDB, principal);

                // Änderungseintrag in Protokoll aufnehmen
                DoWriteAenderungsprotokoll(entityDb, oldEntityDB, GlobalEnums.AktionsTyp.Geaendert, principal);

                // Ggf. PreCache Counter hochzählen
                if (UsePreCacheCounter)
                {
                    InkrementPreCacheCounter(entityDb, principal);
                }
            }
            finally
            {
                // The lock is released even when the lock check, mapping or logging throws.
                // Release happens before SaveChangesAsync runs.
                if (entityDb != null)
                {
                    await datensatzSperre.DeleteDatensatzsperreAsync(entityDb, await GetBenutzerAsync(principal));
                }
            }

            // Saving happens after the lock is released. A failure here still rolls back a
            // transaction that was started by this call.
            await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
            // Transaktion abschließen
            if (transaction != null)
                await transaction.CommitAsync();
        }
        catch (Exception ex)
        {
            // Bei Fehlern die Transaktion abbrechen
            if (transaction != null)
                await transaction.RollbackAsync();

            // The handler runs first, and the plain throw then rethrows the original exception
            // with its stack trace intact.
            ExceptionHandler.HandleException(ex);
            throw;
        }
        finally
        {
            // Transaktion aufräumen
            if (transaction != null)
                await transaction.DisposeAsync();
        }
    }
}
