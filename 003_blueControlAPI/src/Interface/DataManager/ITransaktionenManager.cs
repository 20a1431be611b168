/*
 * Queries and deletes Transaktion records, with Mandant filtering inherited from
 * IMandantFilteredDataManager. Open-transaction lookups come in pairs, keyed by Tuerkomponente,
 * Aktor ids or Zkz ids: an IQueryable form that callers can compose further, and an async form
 * that returns a materialized List. Each pair shares the switches mitBerechtigungen and
 * mitParameter (both default true) and a params list of TransaktionsStatus values. Other members
 * cover paged listing, status lookups, deletions returning long, and firmware-update and
 * Bxp-related queries.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

public interface ITransaktionenManager : IBaseDataManager<Transaktion, TransaktionDTO>, IMandantFilteredDataManager<Transaktion>
{
    /// <summary>
    /// Each filter dimension arrives as its own list. tuerNrVon and tuerNrBis default to empty
    /// strings, erzeugtVon and erzeugtBis to null, sortBy to empty with ascending order, and
    /// nurCount to false.
    /// </summary>
    Task<PagedResult<TransaktionDTO>> GetItemsAsync(int page,
        int pageSize,
        List<long> transaktionen,
        List<long> aktoren,
        List<long> tuerkomponenten,
        List<long> tueren,
        List<long> standorte,
        List<long> benutzer,
        List<long> schliessmedien,
        IReadOnlyList<GlobalEnums.TransaktionsStatus> status,
        bool ohneBerechtigungsTrans,
        IReadOnlyList<long> programmiergeraete,
        IReadOnlyList<long> personen,
        string tuerNrVon = "",
        string tuerNrBis = "",
        string sortBy = "",
        SortType sort = SortType.ASC,
        DateTime? erzeugtVon = null,
        DateTime? erzeugtBis = null,
        bool nurCount = false);
    /// <summary>
    /// Returns a PagedResult although it takes no page or page-size arguments; nurOffene has no
    /// default, so every caller must choose it.
    /// </summary>
    PagedResult<TransaktionDTO> GetTransaktionenStatus(List<long> transaktionen, List<long> berechtigungen, List<long> schliessmedien, bool nurOffene);

    bool CheckForNewOpenTransaktions(TuerkomponenteDTO entity);

    /// <summary>
    /// statusParams is a params array, so callers can pass any number of statuses, including none,
    /// after the optional bools.
    /// </summary>
    IQueryable<Transaktion> GetOpenTransactionsForTuerkomponenteQuery(long tuerkomponenteId,
        bool mitBerechtigungen = true, bool mitParameter = true, params GlobalEnums.TransaktionsStatus[] statusParams);

    Task<List<Transaktion>> GetOpenTransactionsForTuerkomponenteAsync(long tuerkomponenteId,
        bool mitBerechtigungen = true, bool mitParameter = true, params GlobalEnums.TransaktionsStatus[] statusParams);

    /// <summary>
    /// ausserVnIdentmedienTransaktionen defaults to false, so Vn identmedium transactions are not
    /// excluded unless a caller asks for it.
    /// </summary>
    IQueryable<Transaktion> GetOpenTransactionsForAktorenQuery(IEnumerable<long> aktorIds,
        bool mitBerechtigungen = true, bool mitParameter = true,
        bool ausserVnIdentmedienTransaktionen = false,
        params GlobalEnums.TransaktionsStatus[] statusParams);

    Task<List<Transaktion>> GetOpenTransactionsForAktorenAsync(IEnumerable<long> aktorIds,
        bool mitBerechtigungen = true, bool mitParameter = true,
        bool ausserVnIdentmedienTransaktionen = false,
        params GlobalEnums.TransaktionsStatus[] statusParams);

    /// <summary>
    /// aktorIdHasToBeNull has no default and comes before the optional flags, so each Zkz caller
    /// has to decide it explicitly.
    /// </summary>
    IQueryable<Transaktion> GetOpenTransactionsForZkzsQuery(IEnumerable<long> zkzIds,
        bool aktorIdHasToBeNull,
        bool mitBerechtigungen = true, bool mitParameter = true,
        params GlobalEnums.TransaktionsStatus[] statusParams);

    Task<List<Transaktion>> GetOpenTransactionsForZkzsAsync(IEnumerable<long> zkzIds,
        bool aktorIdHasToBeNull,
        bool mitBerechtigungen = true, bool mitParameter = true,
        params GlobalEnums.TransaktionsStatus[] statusParams);

    Task<List<TransaktionDTO>> GetDtoByTuerkomponenteIdAsync(long id);
    /// <summary>
    /// Each of the three deletions returns its result as a long.
    /// </summary>
    Task<long> DeleteTransaktionenOlderThanAsync(DateTime deleteDate);
    Task<long> DeleteTransaktionenForAktorAsync(long aktorId);
    Task<long> DeleteTransaktionenForZkzAsync(long zkzId);

    /// <summary>
    /// Gets all Transaktion items by a bxp-warehouse id and a list of valid transaction states
    /// </summary>
    /// <returns>The Transaktion items</returns>
    List<Transaktion> GetByBxpLanbeNex(long bxpLanbeNex, IEnumerable<GlobalEnums.TransaktionsStatus> statusList);

    /// <summary>
    /// Gets the required entity of type <see cref="Transaktion" />,
    /// includes all references from firstlevel for BE-usage
    /// </summary>
    /// <returns>The found entity or null</returns>
    Transaktion GetByIdWithAllFkReferences(long id);
    /// <summary>
    /// minErstelltDatum is a lower bound on the creation date; the result is a lazily typed
    /// IEnumerable of DTOs.
    /// </summary>
    IEnumerable<TransaktionDTO> GetItemsByAktorAndType(List<long> aktorIds, GlobalEnums.TransaktionsTyp typ, DateTime minErstelltDatum);
    /// <summary>
    /// The Mandant is nullable and the status filter is a read-only collection; the result stays an
    /// IQueryable for further composition.
    /// </summary>
    IQueryable<Transaktion> GetTransaktionenBaseQuery(bool ohneBerechtigungsTrans, IReadOnlyCollection<GlobalEnums.TransaktionsStatus> status, Mandant? mandant);
    IQueryable<Transaktion> GetActiveVnFirmwareupdateTransaktionen(GlobalEnums.FirmwareupdateVnTransaktionsArt transaktionsArt);
    IQueryable<Transaktion> GetActiveZkzFirmwareupdateTransaktionen();
    IQueryable<Transaktion> GetByBerechtigungIds(IEnumerable<long> berechtigungIds);
    Task<bool> ExistsUnfinishedTransactionForAufbuchleserAsync(long tuerkomponenteId);
    Task<bool> ExistsUnfinishedTransactionForZkzAsync(long zkzId);

    /// <summary>
    /// maxAenderungsIndex is an upper bound on the change index for the given identmedium.
    /// </summary>
    IQueryable<Transaktion> GetTransaktionenInStatusInUebertragungOrUebertragen(long identmediumId, long maxAenderungsIndex);
}
