using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using System.Linq.Expressions;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Data manager interface for persons and their sub-entities such as necessities for persons like identification media and bookings of the same.
/// </summary>
public interface IPersonManager : IBaseDataManager<Person, PersonDTO>, IExportableBaseDataManager<Person, PersonDTO, PersonDTO>, ISupportsFilterText<Person>, IMandantFilteredDataManager<Person>
{
    /// <summary>
    /// Gets all persons per request. Paging is on database level e.g. not the entire data gets loaded and mapped.
    /// </summary>
    /// <param name="queryParameters">Parameters gathered from query string of the request.</param>
    /// <returns>Requested persons.</returns>
    Task<PagedResult<PersonDTO>> GetPersonsAsync(PersonDTO.ListQueryParameters queryParameters);

    /// <summary>
    /// Gets all persons per request. Paging is on database level e.g. not the entire data gets loaded and mapped.
    /// </summary>
    /// <param name="page">Number of the page to get, starting from 1.</param>
    /// <param name="pageSize">Amount of entities per page.</param>
    /// <param name="abteilungen">Ids of desired departments or an empty list if no department filter is desired.</param>
    /// <param name="firmen">Ids of desired firms or an empty list if no firm filter is desired.</param>
    /// <param name="kostenstellen">Ids of desired cost centres or an empty list if no cost centre filter is desired.</param>
    /// <param name="standorte">Ids of desired sites or an empty list if no site filter is desired.</param>
    /// <param name="regionen">Ids of desired regions or an empty list if no region filter is desired.</param>
    /// <param name="schliessgruppen">Ids of desired locking groups or an empty list if no locking group filter is desired.</param>
    /// <param name="verwaltungsstellen">Ids of desired administrative units or an empty list if no administrative unit filter is desired.</param>
    /// <param name="personenarten">Desired person types or an empty list if no filter for specific person types shall be performed.</param>
    /// <param name="personReserveWm1">Ids of desired reserve predefined freely fields 1.</param>
    /// <param name="personReserveWm2">Ids of desired reserve predefined freely fields 2.</param>
    /// <param name="personReserveWm3">Ids of desired reserve predefined freely fields 3.</param>
    /// <param name="personReserveWm4">Ids of desired reserve predefined freely fields 4.</param>
    /// <param name="personReserveWm5">Ids of desired reserve predefined freely fields 5.</param>
    /// <param name="personReserveStr1">Desired reserve freetext fields 1.</param>
    /// <param name="personReserveStr2">Desired reserve freetext fields 2.</param>
    /// <param name="personReserveStr3">Desired reserve freetext fields 3.</param>
    /// <param name="personReserveStr4">Desired reserve freetext fields 4.</param>
    /// <param name="personReserveStr5">Desired reserve freetext fields 5.</param>
    /// <param name="loeschkennzeichen">Desired deleted tags (include persons without a deletion flag if 0 is included).</param>
    /// <param name="anreden">Desired salutations.</param>
    /// <param name="staatsangehoerigkeiten">Desired nationalities.</param>
    /// <param name="taetigkeiten">Desired activities.</param>
    /// <param name="withAssignment">Indicates whether only persons with assigned locking media shall be returned (true), persons without assigned locking media (false) or persons with and without assigned locking media (null).</param>
    /// <param name="sortBy">Name of the column to sort by. If null or empty, no sorting is applied.</param>
    /// <param name="sort">Direction in which the sorting is applied.</param>
    /// <param name="filterText">Free text to filter by.</param>
    /// <returns>Requested persons matching the filter.</returns>
    Task<PagedResult<PersonDTO>> GetPersonsAsync(
        /*Paging*/
        int page,
        int pageSize,

        /*Filter*/
        List<long> abteilungen,
        List<long> firmen,
        List<long> kostenstellen,
        List<long> standorte,
        List<long> regionen,
        List<long> schliessgruppen,
        List<long> verwaltungsstellen,
        List<PersonDTO.Personenarten> personenarten,
        List<long> personReserveWm1,
        List<long> personReserveWm2,
        List<long> personReserveWm3,
        List<long> personReserveWm4,
        List<long> personReserveWm5,
        List<string> personReserveStr1,
        List<string> personReserveStr2,
        List<string> personReserveStr3,
        List<string> personReserveStr4,
        List<string> personReserveStr5,
        List<long> loeschkennzeichen,
        List<string> anreden,
        List<string> staatsangehoerigkeiten,
        List<string> taetigkeiten,
        bool? withAssignment,

        /*Sorting*/
        string? sortBy,
        SortType sort,

        /*Text filter*/
        string? filterText);

    /// <summary>
    /// Converts queryable of person model to a list of person DTOs using the provided paging and sorting options.
    /// </summary>
    /// <param name="persons">Persons whose DTOs shall be returned.</param>
    /// <param name="page">Number of the page to get, starting from 1.</param>
    /// <param name="pageSize">Amount of entities per page.</param>
    /// <param name="sortBy">Name of the column to sort by. If null or empty, no sorting is applied.</param>
    /// <param name="sort">Direction in which the sorting is applied.</param>
    Task<PagedResult<PersonDTO>> ToPagedDtosAsync(IQueryable<Person> persons, int page, int pageSize, string? sortBy, SortType sort);

    /// <summary>
    /// Gets all persons for identification media assignment per request. Paging is on database level e.g. not the entire data gets loaded and mapped.
    /// </summary>
    /// <param name="page">Number of the page to get, starting from 1.</param>
    /// <param name="pageSize">Amount of entities per page.</param>
    /// <param name="sortBy">Name of the column to sort by. If null or empty, no sorting is applied.</param>
    /// <param name="sort">Direction in which the sorting is applied.</param>
    /// <param name="filterText">Free text to filter the persons by.</param>
    /// <param name="withAssignment">Indicates whether only persons with assigned locking media shall be returned (true), persons without assigned locking media (false) or persons with and without assigned locking media (null).</param>
    /// <returns>Requested persons.</returns>
    Task<PagedResult<PersonDTO>> GetPersonsForSchliessmedienAssignmentAsync(
        int page,
        int pageSize,
        string? sortBy,
        SortType sort,
        string? filterText,
        bool? withAssignment);

    /// <summary>
    /// Deletes a person or marks the corresponding person as deleted, depending on the person ID.
    /// </summary>
    /// <remarks>
    /// The person will be marked as deleted and pseudonymized if all of the following conditions are met:<br />
    /// * The given person entity has any references (identification media, door accesses, bookings) to other database entities.<br />
    /// * The service component is available (except for persons that are part of a profile).<br />
    /// * The firmware version of every door component that has to be updated supports the deletion flag.<br />
    /// In every other case the person is deleted entirely.
    /// </remarks>
    /// <param name="entity">Person entity that shall be deleted.</param>
    /// <param name="schliessmedienHandling">Desired handling of locking media assigned to the person (Accepted: "Loeschen", "EntziehungNeuBer", "Uebertragung"). Null if no person has to be replaced as a result of the deletion. Currently, not used, but must exist for possible later purpose.</param>
    /// <param name="newPersonId">Target person for the locking media transfer if the locking media shall be transferred to another person. Null if no person has to be replaced as a result of the deletion.</param>
    /// <param name="principal">Principal of the requesting user</param>
    Task DeleteAsync(Person entity, PersonDTO.IdentificationMediaHandlingOnDelete schliessmedienHandling, long? newPersonId, IBlueControlPrincipal principal);

    /// <summary>
    /// Deletes persons in the given list and sets the previous deletion flag to 'OnDemand'.
    /// </summary>
    /// <param name="entities">The person entities</param>
    /// <param name="datenquelle">Source that the identifier of <paramref name="entities"/> belongs to.</param>
    /// <param name="principal">Principal of the requesting user</param>
    /// <returns>Object that contains process information about the deleted and not deleted persons.</returns>
    Task<DeleteRangeResult> DeletePersonsWithoutAssignmentsAsync(IReadOnlyList<Person> entities, GlobalEnums.Datenquelle datenquelle, IBlueControlPrincipal principal);

    /// <summary>
    /// Marks the given person as deleted + pseudonymized.
    /// </summary>
    /// <remarks>
    /// Please prefer to use <see cref="DeleteAsync" />, which also handles the case when a component update is needed.
    /// </remarks>
    /// <param name="entity">Person that shall be marked as deleted.</param>
    /// <param name="deletionDate">Deletion date for the entity (<see cref="Person.Loeschdatum" />)</param>
    /// <param name="schliessmedienHandling">Desired handling of locking media assigned to the person (Accepted: "Loeschen", "EntziehungNeuBer", "Uebertragung").</param>
    /// <param name="newPersonId">Target person for the locking media transfer if the locking media shall be transferred to another person.</param>
    /// <param name="principal">Principal of the requesting user</param>
    Task MarkPersonAsDeletedAsync(PersonDTO entity, DateTime deletionDate, PersonDTO.IdentificationMediaHandlingOnDelete schliessmedienHandling, long newPersonId, IBlueControlPrincipal principal);

    /// <summary>
    /// Updates the Personalnummer status of all persons when the status in the systemeinstellungen changes.
    /// </summary>
    /// <param name="systemeinstellungen">Systemeinstellungen DTO with original and changed values</param>
    /// <param name="withTransaction">If true, runs its own transaction. If false, participates in the currently ongoing transaction.</param>
    Task UpdatePersonalnummerOnSystemeinstellungChangedAsync(SystemeinstellungenDTO systemeinstellungen, bool withTransaction = true);


    /// <summary>
    /// Returns person stored in cache with given Personalnumer.
    /// </summary>
    /// <param name="personalnummer">The personalnummer of the person to lookup</param>
    PersonDTO? GetByPersonalnummerDto(string personalnummer);

    /// <summary>
    /// Returns Person entity with the given external identifier.
    /// </summary>
    /// <param name="externalIdentifier">The external identifier to lookup</param>
    Task<Person?> GetPersonByExternalIdentifierAsync(string externalIdentifier);

    /// <summary>
    /// Returns all ExternalIdentifiers of the Persons referring to the specified external source.
    /// </summary>
    /// <param name="externalSource">The external source name for which the ExternalIdentifiers are to be returned.</param>
    Task<List<string>> GetExternalIdentifiersForSourceAsync(string externalSource);

    /// <summary>
    /// Clears all filters for the properties mandant, unternehmensstruktur and standort and replaces the values by the global filter for the
    /// given mandant.
    /// If the globale mandant filter does not contain the unternehmensstruktur and standort filter,
    /// the first filter found is used. If also no filter is found for unternehmensstruktur or standort, no filter for this property
    /// is generated and if this property occurs in multiple filters, a warning is logged.
    /// Additionally removes all properties from Anzeigeeigenschaften which are not allowed for mandant users.
    /// This is used in case of insertion or update of persons as well as for the default filter and display properties.
    /// </summary>
    /// <param name="mandantenId">Id of the mandant for which the filter is adjusted</param>
    /// <param name="filterGroups">Filter of the user to be adjusted to the global filter.</param>
    Task AdjustFilterForMandantAsync(long mandantenId, List<FilterGroupDTO<PersonDTO.MandantenFilterFeldId>> filterGroups);

    /// <summary>
    /// Ensures that the filter contains a beginning 'AND' operator, and predefined filter entries checking
    /// if a person belongs to one of the max. five given mandant structures (unternehmenId, standortIds) and mandantId. 
    /// </summary>
    /// <remarks>
    /// If for any of the predefined person filter property <em>already</em> exists in the given <paramref name="filterGroups" />, the corresponding property condition is <em>overwritten</em>.
    /// </remarks>
    /// <param name="filterGroups">Filter that the predefined entries shall be added to.</param>
    /// <param name="unternehmenId">Owner of the mandant's assigned unternehmensstruktur or 0 if the mandant is not assigned to a unternehmensstruktur</param>
    /// <param name="standortIds">Owner(s) of the mandant's assigned standort(s) or an empty list if the mandant is not assigned to a standort</param>
    void EnsurePredefinedFiltersPresent(List<FilterGroupDTO<PersonDTO.MandantenFilterFeldId>> filterGroups, long unternehmenId, List<long> standortIds);

    /// <summary>
    /// Returns a query for all persons which are related to the mandant with the given id or
    /// a query that filters all persons in case of no relation.
    /// </summary>
    /// <param name="mandantenId">The mandant for which the query is returned; used for caching</param>
    /// <param name="filter">The mandant filter</param>
    Task<IQueryable<Person>> GetQueryableByFilterAsync(long mandantenId, List<FilterGroupDTO<PersonDTO.MandantenFilterFeldId>> filter);

    /// <summary>
    /// Uses an optimized query to select display data of persons optimized for large request sizes.
    /// </summary>
    /// <param name="ids">IDs of persons to get the display data for.</param>
    /// <param name="personenarten">Optional list of person types relevant when filtering for Schliessmedien assignable persons. If null or empty, no filtering is applied.</param>
    /// <returns>Requested display data.</returns>
    Task<List<PersonDisplayDataDTO>> GetDisplayDataAsync(HashSet<long> ids, List<PersonDTO.Personenarten>? personenarten = null);

    /// <summary>
    /// Gets the setter delegate for a person by the feldbearbeitung field id of the import.
    /// </summary>
    /// <remarks>
    /// The setter currently accepts the import presentation value (for example a display string or technical value depending on the import mapping).
    /// </remarks>
    /// <param name="feldId">The feldbearbeitung field id</param>
    Func<Person, string, Task> GetImportWorkerSetter(PersonDTO.FeldId feldId);

    /// <summary>
    /// Deletes the specified Persondaten.
    /// </summary>
    /// <param name="intervalValue">Value of Intervall to use</param>
    /// <param name="intervalType">Interval type to use</param>
    /// <returns>Number of Persondaten deleted</returns>
    /// <exception cref="WorkerException">Thrown if Worker cannot be completed</exception>
    Task<int> DeleteScheduledPersondataAsync(int intervalValue, IntervalltypPersonendaten intervalType);

    /// <summary>
    /// Deletes the specified Persondaten of Gästen.
    /// </summary>
    /// <param name="intervalValue">Value of Intervall to use</param>
    /// <param name="intervalType">Interval type to use</param>
    /// <param name="principal">Principal of the requesting user</param>
    /// <returns>Number of Persondaten deleted</returns>
    Task<int> DeleteScheduledGastPersondataAsync(int intervalValue, GlobalEnums.ZeitIntervalltyp intervalType, IBlueControlPrincipal principal);


    /// <summary>
    /// Info to be returned after a range of persons should be deleted.
    /// </summary>
    /// <param name="PersonIdsWithAssignments">The ids from the list specified in <see cref="DeletePersonsWithoutAssignmentsAsync" /> that have assignments (such as identification media).</param>
    /// <param name="PersonIdsDeleted">The ids of persons from the list specified in <see cref="DeletePersonsWithoutAssignmentsAsync" /> that have been deleted.</param>
    /// <param name="PersonIdsWithErrors">The id of persons from the list specified in <see cref="DeletePersonsWithoutAssignmentsAsync" />  that could not be deleted because of an exception.</param>
    public record DeleteRangeResult(HashSet<long> PersonIdsWithAssignments, HashSet<long> PersonIdsDeleted, Dictionary<long, Exception> PersonIdsWithErrors);
}
