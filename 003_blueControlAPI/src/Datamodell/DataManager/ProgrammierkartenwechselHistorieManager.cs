/*
 * Keeps a history of who holds a programming card, either a user or the depot, as rows whose
 * ZuordnungBis stays null while the assignment is current. To change the holder, the code checks
 * that the card exists and stamps the current time into every open row for it. It saves that, then
 * adds one open row for the new holder, and both saves pass the acting user resolved from the
 * principal. Listing is paged with an optional card filter, and deletion removes a card's whole
 * history.
 */
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public class ProgrammierkartenwechselHistorieManager : BaseDataManager<ProgrammierkartewechselHistorie, ProgrammierkartewechselHistorieDTO>,
    IProgrammierkartenwechselHistorieManager
{
    /// <summary>
    /// Gives the UTC time written into ZuordnungBis when an open assignment is closed.
    /// </summary>
    private readonly TimeProvider _timeProvider;

    public ProgrammierkartenwechselHistorieManager(IApiEnvironment apiEnvironment)
        : base(apiEnvironment)
    {
        _timeProvider = apiEnvironment.ResolveService<TimeProvider>();
    }

    public async Task<PagedResult<ProgrammierkartewechselHistorieDTO>> GetItemsAsync(int page, int pageSize, string sortBy, SortType sort,
        long? programmierkarteId)
    {
        // The card filter goes through IfHasValueThenWhere, which receives the nullable id and a
        // factory that builds the equality predicate from it.
        var databaseQuery = DbContext.ProgrammierkartenwechselHistorie.IfHasValueThenWhere(
            programmierkarteId, programmierkarteId => p => p.ProgrammierkarteId == programmierkarteId
        );

        return await PagedResult<ProgrammierkartewechselHistorieDTO>.GetPagedResultAsync(Mapper, databaseQuery, page, pageSize, sortBy, sort);
    }

    public async Task MarkProgrammierkarteWechselAsync(long programmierkarteId, long? benutzerId, bool depot, IBlueControlPrincipal principal)
    {
        var programmierkartenManager = new ProgrammierkartenManager(ApiEnvironment);
        var programmierkarte = await programmierkartenManager.GetByIdAsync(programmierkarteId);
        if (programmierkarte == null)
        {
            throw new ObjectNotFound();
        }

        // Every open row for the card is loaded, not just the first, so once this method finishes
        // the card has exactly one open row: the one added below.
        var currentProgrammierkartenwechselHistorie = DbContext.ProgrammierkartenwechselHistorie
            .Where(e => e.ProgrammierkarteId == programmierkarteId && e.ZuordnungBis == null)
            .ToList();

        foreach (var programmierkartenwechselHistorie in currentProgrammierkartenwechselHistorie)
        {
            // The rows are only changed in memory here and reach the database with the first
            // SaveChangesAsync below.
            programmierkartenwechselHistorie.ZuordnungBis = _timeProvider.GetUtcNow().UtcDateTime;
        }

        // The transaction is opened after the rows were changed in memory but before any save, so
        // both saves below fall under it. When it is null, no commit happens in this method.
        await using var transaction = await BeginTransactionIfNeededAsync(true);

        DbContext.ProgrammierkartenwechselHistorie.UpdateRange(currentProgrammierkartenwechselHistorie);
        // The closing is saved as its own step before the new entry is added, inside a transaction
        // (the caller's, if it holds one) that is only committed once the new entry is saved, so a
        // failed user lookup rolls it back.
        await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));

        var newItem = new ProgrammierkartewechselHistorie
        {
            ProgrammierkarteId = programmierkarteId,
            ZuordnungBis = null
        };

        // A depot entry carries no user, so BenutzerId and BenutzerName are cleared and the
        // benutzerId argument is ignored.
        if (depot)
        {
            newItem.Depot = true;
            newItem.BenutzerId = null;
            newItem.BenutzerName = null;
        }
        else
        {
            var benutzerManager = new BenutzerManager(ApiEnvironment);
            // A null benutzerId is looked up as id 0. If no user comes back, the method throws
            // after the closing was already saved, and the transaction has to undo it.
            var benutzer = await benutzerManager.GetByIdAsync(benutzerId ?? 0);
            if (benutzer == null)
            {
                throw new ObjectNotFound();
            }

            newItem.Depot = false;
            newItem.BenutzerId = benutzer.Id;
            // The user name is copied into the history row next to the id.
            newItem.BenutzerName = benutzer.BenutzerName;
        }

        await DbContext.ProgrammierkartenwechselHistorie.AddAsync(newItem);
        await DbContext.SaveChangesAsync(await GetBenutzerAsync(principal));
        if (transaction != null)
        {
            await transaction.CommitAsync();
        }
    }

    /// <summary>
    /// Removes every history row of the card, open or closed. Unlike the saves in
    /// MarkProgrammierkarteWechselAsync, this save passes no acting user.
    /// </summary>
    public async Task DeleteByProgrammierkartenIdAsync(long programmierkartenId)
    {
        var itemsToRemove = DbContext.ProgrammierkartenwechselHistorie.Where(e => e.ProgrammierkarteId == programmierkartenId);

        DbContext.ProgrammierkartenwechselHistorie.RemoveRange(itemsToRemove);
        await DbContext.SaveChangesAsync();
    }
}
