/*
 * Stores and queries Aktor records on top of the generic Wertemengen manager. Single and bulk adds
 * run inside an optional transaction: pre-add hooks, then a save tagged with the principal's user,
 * then post-add hooks. Deleting an aktor first removes its Transaktionen. The queries work per
 * Tuerkomponente and order aktoren by Aktornummer, so an aktor's position in that order gives its
 * meaning. The limit status compares the highest Aktornummer in use with the maximum held in the
 * system settings.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public class AktorenManager : BaseWertemengenManager<Aktor, AktorDTO>, IAktorenManager
{
    public AktorenManager(IApiEnvironment apiEnvironment) : base(apiEnvironment)
    {
    }

    public override bool WriteAenderungsprotokoll => true;

    public override async Task AddAsync(Aktor entity, IBlueControlPrincipal? principal,
        bool withTransaction = true)
    {
        if (entity == null) return;

        // A null transaction means the commit, rollback and dispose steps below are all skipped.
        var transaction = await DbContext.BeginTransactionIfNeededAsync(withTransaction);

        try
        {
            await ChangeEntityBeforeAddingAsync(entity, principal);

            DbContext.Aktoren.Add(entity);
            // The save comes before AfterAddingAsync, so that hook runs on an entity that has
            // already been persisted.
            await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

            await AfterAddingAsync(entity, principal);

            if (transaction != null) await transaction.CommitAsync();
        }
        catch (Exception e)
        {
            if (transaction != null) await transaction.RollbackAsync();

            ExceptionHandler.HandleException(e);
            // A bare throw rethrows the original exception with its stack trace after the handler
            // has seen it.
            throw;
        }
        finally
        {
            if (transaction != null) await transaction.DisposeAsync();
        }
    }

    public override async Task AddRangeAsync(IReadOnlyList<Aktor> entityList, IBlueControlPrincipal? principal,
        bool withTransaction = true)
    {
        // A null or empty list returns before any transaction is opened or anything is saved.
        if (entityList == null || entityList.Count <= 0) return;

        var transaction = await DbContext.BeginTransactionIfNeededAsync(withTransaction);

        try
        {
            await ChangeEntityBeforeAddingRangeAsync(entityList, principal);

            DbContext.Aktoren.AddRange(entityList);
            await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

            await AfterAddingRangeAsync(entityList, principal);

            if (transaction != null) await transaction.CommitAsync();
        }
        catch (Exception e)
        {
            if (transaction != null) await transaction.RollbackAsync();

            ExceptionHandler.HandleException(e);
            throw;
        }
        finally
        {
            if (transaction != null) await transaction.DisposeAsync();
        }
    }

    protected override async Task BeforeDeleteAsync(Aktor entity, IBlueControlPrincipal? principal)
    {
        // The manager is resolved at call time, and the aktor's Transaktionen are deleted before
        // the aktor itself.
        var transaktionenManager = ApiEnvironment.ResolveService<ITransaktionenManager>();

        await transaktionenManager.DeleteTransaktionenForAktorAsync(entity.Id);
    }

    public async Task<List<AktorDTO>?> GetDtoByTuerkomponenteIdAsync(long id)
    {
        return await EntityDtoQueryBase.Where(e => e.TuerkomponenteId == id).OrderBy(e => e.Aktornummer).ToListAsync();
    }

    public async Task<Aktor?> GetByTuerkomponenteIdAsync(long id, int aktor = 1)
    {
        var aktoren = await DbContext.Aktoren.Where(e => e.TuerkomponenteId == id).OrderBy(e => e.Aktornummer)
            .ToListAsync();

        // The aktor number is 1-based. With three aktoren, aktor = 2 returns the one at index 1,
        // and aktor = 4 returns null.
        return aktoren.Count >= aktor ? aktoren[aktor - 1] : null;
    }

    public async Task<List<Aktor>?> GetAllByTuerkomponenteIdAsync(long id)
    {
        return await DbContext.Aktoren.Where(e => e.TuerkomponenteId == id).OrderBy(e => e.Aktornummer).ToListAsync();
    }

    public async Task<LimitStatusDTO?> GetAktorenLimitStatusAsync()
    {
        // SingleAsync throws unless exactly one settings row has Id 1.
        var maxAktorNummern = await DbContext.Systemeinstellungen.SingleAsync(it => it.Id == 1);
        var maxAktorNummer = maxAktorNummern.MaxAktorNummer;
        var currentMaxAktorNummer = await GetCurrentMaxAktorNummerAsync();

        var result = new LimitStatusDTO(currentMaxAktorNummer, maxAktorNummer);

        return result;
    }

    public async Task<uint> GetCurrentMaxAktorNummerAsync()
    {
        // Numbers of 2000000 and above are left out of the maximum. The nullable cast makes an
        // empty result give null, and then 0, instead of an exception.
        var maxAktorNummerInDb = await DbContext.Aktoren.Where(a => a.Aktornummer < 2000000)
            .MaxAsync(a => (long?) a.Aktornummer);

        // Saturating conversion clamps a negative maximum to 0.
        return uint.CreateSaturating(maxAktorNummerInDb ?? 0);
    }

    public async Task<HashSet<long>> GetEmaAktorIdsAsync(IReadOnlySet<long> aktorenIds)
    {
        // Keeps the given ids whose Tuerkomponente is an EMA one and that have a lower-numbered
        // aktor on the same component. With aktoren 1 and 2 on one EMA component, only aktor 2's
        // id is returned.
        var emaAktorIds = await EntityQueryBase.
            Where(a2 => aktorenIds.Contains(a2.Id)
                        && (a2.Tuerkomponente.EmaKomponente == true ||
                            a2.Tuerkomponente.Betriebsart == TuerkomponenteDTO.Betriebsarten.EmaBerechtigung) &&
                        EntityQueryBase.Any(a1 => a1.TuerkomponenteId == a2.TuerkomponenteId &&
                                                  a1.Aktornummer < a2.Aktornummer))
            .Select(a2 => a2.Id)
            .AsAsyncEnumerable()
            .ToHashSetAsync();

        return emaAktorIds;
    }

    public async Task<List<Aktor>> GetVerwendeteHotelTuerkomponentenAktorenAsync(ISet<long> tuerIds)
    {
        // Keeps only aktoren on hotel components assigned to one of the requested doors. A Defekt
        // value of null counts as not defective.
        var aktoren = await ApiEnvironment.DbContext.Aktoren
            .Include(a => a.Tuerkomponente)
            .Where(a => a.Tuerkomponente.TuerId != null &&
                        tuerIds.Contains(a.Tuerkomponente.TuerId.Value) && a.Tuerkomponente.Hotelkomponente == true &&
                        a.Tuerkomponente.Defekt != true)
            .OrderBy(a => a.TuerkomponenteId)
            .ThenBy(a => a.Aktornummer)
            .ToListAsync();

        // The grouping relies on the ordering above. A component with three aktoren and
        // AnzahlVerwendeteAktoren = 2 contributes Aktornummer 1 and 2, and a null count keeps
        // every aktor.
        var result = aktoren.GroupBy(a => a.TuerkomponenteId)
            .SelectMany(grp =>
            {
                var anzahlVerwendeteAktoren = grp.First().Tuerkomponente.AnzahlVerwendeteAktoren;
                return !anzahlVerwendeteAktoren.HasValue
                    ? grp
                    : grp.Take(anzahlVerwendeteAktoren.Value);
            }).ToList();

        return result;
    }
}
