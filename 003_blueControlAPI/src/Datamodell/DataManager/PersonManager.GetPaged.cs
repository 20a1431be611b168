/*
 * Builds a filtered, sorted and paged list of persons as DTOs. GetPaged starts from
 * EntityQueryBase and chains its filters in a fixed order: first a free-text search, then one list
 * filter per column, a person-type filter, and last a filter on whether a person has
 * identification media. The composed query goes to ToPagedDtosAsync, which applies sortBy, sort,
 * page and pageSize and maps the entities to PersonDTO.
 */
namespace blueControlAPI.Datamodell.DataManager;

using DbModell;
using Helper.Extensions;
using Helper;
using Datamodell.DTO;
using blueControlAPI.Interface.DataManager;

/// <summary>
/// Datenmanager Personen
/// </summary>
public partial class PersonManager : BaseDataManager<Person, PersonDTO>, IPersonManager
{

    /// <summary>
    /// Each chained step works on the result of the step before it, so the filters combine with AND
    /// and a person must pass every filter that is applied.
    /// </summary>
    public async Task<PagedResult<PersonDTO>> GetPaged(
      string filterText,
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
      List<string> anreden,
      List<string> staatsangehoerigkeiten,
      List<string> taetigkeiten,
      List<long> loeschkennzeichen,
      bool? withAssignment,
      int page,
      int pageSize,
      string? sortBy,
      SortType sort)
    {
        var query = EntityQueryBase
            // Textsuche
            .ChainSpecialLogic(
                filterText,
                (persons, filterText) =>
                {
                    // A null or empty search text returns the query unchanged, so the reserve
                    // fields are not looked up at all.
                    if (!string.IsNullOrEmpty(filterText))
                    {
                        // The reserve fields that the text search covers are read from
                        // ApiEnvironment on every call and passed to the predicate builder along
                        // with the text.
                        var reserve = GetReserveFelderForTextFilter(ApiEnvironment);

                        return persons.Where(BuildFilterPredicateByText(filterText, true, reserve));
                    }

                    return persons;
                })
            .IsOneOfIfSet(p => p.AbteilungId, abteilungen)
            .IsOneOfIfSet(p => p.FirmaId, firmen)
            .IsOneOfIfSet(p => p.KostenstelleId, kostenstellen)
            .IsOneOfIfSet(p => p.StandortId, standorte)
            .IsOneOfIfSet(p => p.RegionId, regionen)
            .IsOneOfIfSet(p => p.SchliessgruppeId, schliessgruppen)
            .IsOneOfIfSet(p => p.VerwaltungsstelleId, verwaltungsstellen)
            .IfNotEmptyThenWhere(personenarten, personenarten => p => personenarten.Contains(p.Personenart))
            .IsOneOfIfSet(p => p.PersonReserveWm1Id, personReserveWm1)
            .IsOneOfIfSet(p => p.PersonReserveWm2Id, personReserveWm2)
            .IsOneOfIfSet(p => p.PersonReserveWm3Id, personReserveWm3)
            .IsOneOfIfSet(p => p.PersonReserveWm4Id, personReserveWm4)
            .IsOneOfIfSet(p => p.PersonReserveWm5Id, personReserveWm5)
            .IsOneOfIfSet(p => p.PersonReserveStr1, personReserveStr1)
            .IsOneOfIfSet(p => p.PersonReserveStr2, personReserveStr2)
            .IsOneOfIfSet(p => p.PersonReserveStr3, personReserveStr3)
            .IsOneOfIfSet(p => p.PersonReserveStr4, personReserveStr4)
            .IsOneOfIfSet(p => p.PersonReserveStr5, personReserveStr5)
            .IsOneOfIfSet(p => p.Anrede, anreden)
            .IsOneOfIfSet(p => p.Staatsangehoerigkeit, staatsangehoerigkeiten)
            .IsOneOfIfSet(p => p.Taetigkeit, taetigkeiten)
            .IsOneOfIfSet(p => p.Loeschkennzeichen, loeschkennzeichen, true, true)
            .ChainSpecialLogic(
                withAssignment,
                (persons, withAssignment) =>
                {
                    // withAssignment has three states: null skips this filter, true keeps persons
                    // with at least one entry in Identmedien, and false keeps persons whose
                    // Identmedien is null or empty. For example, a person with two media passes
                    // true and fails false.
                    if (withAssignment.HasValue)
                    {
                        if (withAssignment.GetValueOrDefault())
                        {
                            return persons.Where(p => p.Identmedien != null && p.Identmedien.Count > 0);
                        }
                        else
                        {
                            // Both a null collection and an empty one count as having no
                            // assignment, so the true and false branches together cover every
                            // person.
                            return persons.Where(p => p.Identmedien == null || p.Identmedien.Count == 0);
                        }
                    }

                    return persons;
                });

        // Gesamtergebnis als PagedResult mit Seitenweise als DTO abrufen
        return await ToPagedDtosAsync(query, page, pageSize, sortBy, sort);
    }
}
