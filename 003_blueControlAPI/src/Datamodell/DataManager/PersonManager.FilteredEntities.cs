/*
 * Reads person records for the data manager: a display projection for given ids, a filtered,
 * sorted and paged person list, a check for an active personnel number, and a retention purge of
 * old persons. Each query starts from EntityQueryBase and chains optional Where clauses, so every
 * active filter narrows the result and a missing filter leaves it open. The purge computes a
 * cutoff date, selects persons with no current or recent lock media links, and passes them to
 * DeleteRangeAsync.
 */
using System.Linq.Expressions;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using static blueControlAPI.Datamodell.DTO.PersonDTO;

namespace blueControlAPI.Datamodell.DataManager;

public partial class PersonManager
    : BaseDataManager<Person, PersonDTO>, IPersonManager
{
    #region Model Methods

    /// <summary>
    /// Loads display data for a set of person ids. The person-type filter is optional, and the rows
    /// are projected with Mapper before loading.
    /// </summary>
    public async Task<List<PersonDisplayDataDTO>> GetSchliessmediumHistoryDataAsync(HashSet<long> ids,
        List<Personenarten> personenarten)
    {
        // An empty ids set matches no row, so the call then returns an empty list.
        return await EntityQueryBase.Where(p => ids.Contains(p.Id))
            .IfNotEmptyThenWhere(personenarten, static personenarten => p => personenarten.Contains(p.Personenart))
            .SafeProjectTo<Person, PersonDisplayDataDTO>(Mapper)
            .ToListAsync();
    }

    #endregion

    /// <summary>
    /// Gefilterte Instanzen ermitteln.
    /// </summary>
    public async Task<PagedResult<PersonDTO>> GetFilteredEntitiesAsync(string? filterText, List<long> abteilungen, List<long> firmen, List<long> kostenstellen, List<long> standorte,
            List<long> regionen, List<long> schliessgruppen, List<long> verwaltungsstellen, List<Personenarten> personenarten,
            List<long> personReserveWm1, List<long> personReserveWm2, List<long> personReserveWm3, List<long> personReserveWm4, List<long> personReserveWm5,
            List<string> personReserveStr1, List<string> personReserveStr2, List<string> personReserveStr3, List<string> personReserveStr4, List<string> personReserveStr5,
            List<string> anreden, List<string> staatsangehoerigkeiten, List<string> taetigkeiten, List<long> loeschkennzeichen, bool? withAssignment, int page, int pageSize, string sortBy, SortType sort)
    {
        (string[] searchterms, string numericterm, Nullable<short> enumterm) = SearchHelper.PrepareSearchFilters(filterText);

        // Each chained clause adds an AND condition. Within one list a row passes if its value is
        // any of the given entries. For example, firmen {1, 2} together with personenarten
        // {Person} keeps only persons of type Person whose FirmaId is 1 or 2. For withAssignment,
        // true keeps persons with at least one Schliessmedien entry, false keeps those with none
        // or a null collection, and null applies no filter. Every search term must be found in at
        // least one of the six text fields. The filtered query is then sorted, paged and mapped by
        // the result helper.
        return await EntityQueryBase
            .IfNotEmptyThenWhere(loeschkennzeichen, static loeschkennzeichen => p => p.Status.IsIn(loeschkennzeichen))
            .IfNotEmptyThenWhere(personenarten, static personenarten => p => p.Personenart.IsIn(personenarten))
            .IfNotEmptyThenWhere(personReserveWm1, static personReserveWm1 => p => p.PersonReserveWm1.IsIn(personReserveWm1))
            .IfNotEmptyThenWhere(personReserveWm2, static personReserveWm2 => p => p.PersonReserveWm2.IsIn(personReserveWm2))
            .IfNotEmptyThenWhere(personReserveWm3, static personReserveWm3 => p => p.PersonReserveWm3.IsIn(personReserveWm3))
            .IfNotEmptyThenWhere(personReserveWm4, static personReserveWm4 => p => p.PersonReserveWm4.IsIn(personReserveWm4))
            .IfNotEmptyThenWhere(personReserveWm5, static personReserveWm5 => p => p.PersonReserveWm5.IsIn(personReserveWm5))
            .IfNotEmptyThenWhere(personReserveStr1, static personReserveStr1 => p => personReserveStr1.Contains(p.PersonReserveStr1))
            .IfNotEmptyThenWhere(personReserveStr2, static personReserveStr2 => p => personReserveStr2.Contains(p.PersonReserveStr2))
            .IfNotEmptyThenWhere(personReserveStr3, static personReserveStr3 => p => personReserveStr3.Contains(p.PersonReserveStr3))
            .IfNotEmptyThenWhere(personReserveStr4, static personReserveStr4 => p => personReserveStr4.Contains(p.PersonReserveStr4))
            .IfNotEmptyThenWhere(personReserveStr5, static personReserveStr5 => p => personReserveStr5.Contains(p.PersonReserveStr5))
            .IfNotEmptyThenWhere(anreden, static anreden => p => anreden.Contains(p.Anrede))
            .IfNotEmptyThenWhere(staatsangehoerigkeiten, static staatsangehoerigkeiten => p => staatsangehoerigkeiten.Contains(p.Staatsangehoerigkeit))
            .IfNotEmptyThenWhere(taetigkeiten, static taetigkeiten => p => taetigkeiten.Contains(p.Taetigkeit))
            .IfNotEqualsNullThenWhere(withAssignment, static (bool assigned) => p => assigned ? p.Schliessmedien != null && p.Schliessmedien.Count > 0 : p.Schliessmedien == null || p.Schliessmedien.Count <= 0)
            .IfNotEmptyThenWhere(searchterms,
            static searchterms => p =>
                searchterms.All(s =>
                    (p.Nachname != null && p.Nachname.Contains(s)) ||
                    (p.Vorname != null && p.Vorname.Contains(s)) ||
                    (p.Personalnummer != null && p.Personalnummer.Contains(s)) ||
                    (p.Ausweisnummer != null && p.Ausweisnummer.Contains(s)) ||
                    (p.KartennummerManuell != null && p.KartennummerManuell.Contains(s)) ||
                    (p.KartennummerAusLeser != null && p.KartennummerAusLeser.Contains(s))
                )
            )
            .IfNotEqualsValueThenWhere(numericterm, String.Empty, static numericterm =>
            {
                // When numericterm does not parse as UInt64, the card number comparison falls back
                // to 0 instead of null. "12345" becomes 12345 and is compared with Kartennummer,
                // while the string fields are compared with "12345" as text.
                UInt64? kartennummer = UInt64.TryParse(numericterm, out UInt64 longval) ? (UInt64?)longval : 0;
                // This condition matches on exact equality, not on substrings as the searchterms
                // clause does.
                return p =>
                    p.Ausweisnummer == numericterm ||
                    p.Kartennummer == kartennummer ||
                    p.KartennummerManuell == numericterm ||
                    p.KartennummerAusLeser == numericterm;
            })
            .IfNotEqualsNullThenWhere(enumterm, static (short enumterm) => p =>
                    (short)p.Personenart == enumterm ||
                    p.Position == enumterm
            )
            .IfNotEmptyThenWhere(standorte, static standorte => p => p.StandortId.HasValue && p.StandortId.Value.IsIn(standorte))
            .IfNotEmptyThenWhere(kostenstellen, static kostenstellen => p => p.KostenstelleId.HasValue && p.KostenstelleId.Value.IsIn(kostenstellen))
            .IfNotEmptyThenWhere(firmen, static firmen => p => p.FirmaId.HasValue && p.FirmaId.Value.IsIn(firmen))
            .IfNotEmptyThenWhere(regionen, static regionen => p => p.RegionId.HasValue && p.RegionId.Value.IsIn(regionen))
            .IfNotEmptyThenWhere(schliessgruppen, static schliessgruppen => p => p.SchliessgruppeId.HasValue && p.SchliessgruppeId.Value.IsIn(schliessgruppen))
            .IfNotEmptyThenWhere(verwaltungsstellen, static verwaltungsstellen => p => p.VerwaltungsstelleId.HasValue && p.VerwaltungsstelleId.Value.IsIn(verwaltungsstellen))
            .IfNotEmptyThenWhere(abteilungen, static abteilungen => p => p.AbteilungId.HasValue && p.AbteilungId.Value.IsIn(abteilungen))
            .GetSortedFilteredPagedResultAsync(SortableFieldNames, Mapper, page, pageSize, sortBy, sort);
    }

    /// <summary>
    /// Tells whether a personnel number is in use. Only persons that are not marked deleted count,
    /// so the number of a deleted person can be used again.
    /// </summary>
    public async Task<bool> AnyPersonnummerExists(string personalnummer)
    {
        // The comparison is exact equality on Personalnummer, so a partial number does not match.
        return await EntityQueryBase.AnyAsync(p => p.Personalnummer == personalnummer && p.Status != (int)Geloescht.geloescht);
    }

    /// <summary>
    /// Delete old person data to align with DSGVO requirements
    /// </summary>
    /// <param name="intervalValue">Length of the retention interval</param>
    /// <param name="intervalType">Unit of the retention interval</param>
    /// <returns>count of deleted persons</returns>
    public async Task<int> DeleteOldPersonData(IBlueControlPrincipal principal, int intervalValue, ZeitIntervalltyp intervalType)
    {
        // An interval below one disables the purge: the method returns 0 without touching the
        // database.
        if (intervalValue < 1)
        {
            return 0;
        }
        // Any failure while computing the date, querying or deleting ends in the catch block
        // below.
        try
        {
            // The date helper is resolved from the service container on each call.
            IDateTimeHelper dateTimeHelper = ApiEnvironment.ResolveService<IDateTimeHelper>();
            // The cutoff is the current date moved back by intervalValue units of intervalType,
            // for example six units of the chosen type.
            DateTime deleteBeforeDateTime = dateTimeHelper.SubtractZeitIntervalltypDate(intervalType, intervalValue);
            // Only persons of type Person are selected, and each must meet three conditions. It
            // was created on or before the cutoff. No lock medium still references it. No
            // medium-change history entry names it as current or previous person with a change
            // after the cutoff.
            List<Person> entityList = await EntityQueryBase
                .Where(
                    p => p.Personenart == Personenarten.Person &&
                    p.Erstellt <= deleteBeforeDateTime &&
                    !DbContext.Schliessmedien.Any(im => im.PersonId == p.Id) &&
                    !DbContext.SchliessmedienwechselHistorie.Any(
                        h => (h.PersonId == p.Id || h.PrevPersonId == p.Id) && h.Geaendert > deleteBeforeDateTime
                    )
                ).ToListAsync();

            // The selected persons are deleted together with the AutoGeloescht action type, and
            // the principal is passed along for the delete.
            await DeleteRangeAsync(entityList, principal, AktionsTyp.AutoGeloescht, true);

            // The count is the number of persons selected for deletion.
            return entityList.Count;
        }
        catch (Exception e)
        {
            // The exception goes to the central handler first, and the bare throw then rethrows it
            // with its original stack trace.
            ExceptionHandler.HandleException(e);
            throw;
        }
    }
}
