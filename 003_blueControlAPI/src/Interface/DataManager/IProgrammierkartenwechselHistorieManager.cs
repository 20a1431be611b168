using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{ProgrammierkartewechselHistorie}"/>
public interface IProgrammierkartenwechselHistorieManager : IBaseDataManager<ProgrammierkartewechselHistorie, ProgrammierkartewechselHistorieDTO>,
                                           IBaseDataManager<ProgrammierkartewechselHistorie, ProgrammierkartewechselHistorieDTO,
                                                            ProgrammierkartewechselHistorieDTO>
{
    /// <summary>
    ///     Gibt eine Liste von allen Datensätzen zurück, die Paginierung nutzen.
    /// </summary>
    /// <param name="page">Page number, starting at 1.</param>
    /// <param name="pageSize">Size of the page.</param>
    /// <param name="sortBy">Feld, nach dem sortiert werden soll als String..</param>
    /// <param name="sort">Ascending oder Descending</param>
    /// <param name="programmierkarteId">Programmierkarten Id</param>
    Task<PagedResult<ProgrammierkartewechselHistorieDTO>> GetItemsAsync(int page, int pageSize, string sortBy,
                                                                         SortType sort,
                                                                         long? programmierkarteId);

    /// <summary>
    ///     Markiert ein Karten-Benutzerwechsel in der Datenbank
    ///     Überprüft anhand den Datensätze der Historien-Tabelle, ob eine Rücksendung der Karte bereits durchgeführt wurde
    ///     Wenn eine Rücksendung stattgefunden hat und benutzerId ist null =&gt; macht nichts
    ///     Wenn eine Rücksendung stattgefunden hat und benutzerId ist nicht null =&gt; neuer Wechsel
    ///     Wenn eine Rücksendung noch nicht stattgefunden hat  und benutzerId ist null =&gt; neuer Wechsel
    ///     Wenn eine Rücksendung noch nicht stattgefunden hat  und benutzerId ist nicht null =&gt; Rücksendewechsel
    ///     Wenn eine Rücksendung noch nicht stattgefunden hat  und benutzerId ist nicht null =&gt; Rücksendewechsel
    ///     Wenn Karte gesperrt oder defekt ist und benutzerId ist nicht null =&gt; Fehler
    /// </summary>
    /// <param name="programmierkarteId"></param>
    /// <param name="benutzerId"></param>
    /// <param name="depot">Wenn depot == true und benutzerId != null =&gt; Fehler</param>
    /// <param name="principal">Schnittstelle für Benutzerinformationen aller Anfragen der blueControlGrafischeBenutzeroberflaeche.</param>
    Task MarkProgrammierkarteWechselAsync(long programmierkarteId, long? benutzerId, bool depot, IBlueControlPrincipal principal);

    /// <summary>
    ///     Löscht die HistorieEntries zu einer gelöschten Karten ID
    /// </summary>
    Task DeleteByProgrammierkartenIdAsync(long programmierkartenId);
}
