/*
 * Helper members of the person data manager that read services, settings, the database context and
 * the localizer from ApiEnvironment. They assign a personnel number that is unique among other
 * persons, look up or create ids by description, parse round-trip date strings to UTC, narrow
 * person queries by text and translate enum values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using static blueControlAPI.Helper.GlobalEnums;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.Extensions.Logging;
namespace blueControlAPI.Datamodell.DataManager;

public partial class PersonManager : BaseDataManager<Person, PersonDTO>, IPersonManager, ISupportsFilterText<PersonManager, Person, PersonDTO.FeldId>
{
    /// <summary>
    /// Logged at Information level so that a failed delete during a range delete is recorded while
    /// the loop continues.
    /// </summary>
    [LoggerMessage(Message = "Could not delete person {personId} during range-delete. Resuming with next person", Level = LogLevel.Information)]
    private partial void LogCouldNotDeletePersonDuringRangeDelete(long personId, Exception exception);

    private void SetPersonalnummer(Person person, string value)
    {
        string? personalnummer;
        Systemeinstellungen systemeinstellungen = ApiEnvironment.ResolveService<ISystemeinstellungenManager>().GetSystemeinstellungen();
        // With auto-increment enabled the passed value is ignored and the person's current number
        // stays unchanged.
        if (systemeinstellungen.PersonalnummerAutoIncrement)
        {
            return;
        }
        if (!string.IsNullOrWhiteSpace(value))
        {
            if (systemeinstellungen.PersonalnummerLeadingZeros)
            {
                // Pads to ten characters, for example "42" becomes "0000000042"; longer values
                // stay as they are.
                value = value.PadLeft(10, '0');
            }
            personalnummer = value;
            int counter = 0;
            // The person's own Id is excluded, so saving an unchanged number keeps it. If another
            // person holds "0000000042", the loop tries "0000000042.1", then "0000000042.2", and
            // so on until a number is free.
            while (ApiEnvironment.DbContext.Personen.Any(p => p.Id != person.Id && p.Personalnummer != null && p.Personalnummer == personalnummer))
            {
                personalnummer = $"{value}.{++counter}";
            }
        }
        else
        {
            personalnummer = null;
        }
        person.Personalnummer = personalnummer;
    }

    private async Task<long?> IdBezeichnungEntfernungsmanagerOderNew<T>(string bezeichnung)
        where T : class, IBaseDataManager
    {
        // A null description yields null without resolving the manager.
        if (bezeichnung == null)
        {
            return null;
        }
        return await ApiEnvironment.ResolveService<T>().GetOrAddIdForBezeichnungAsync(bezeichnung, ApiEnvironment.GetUserPrincipal(), true);
    }

    [return: NotNullIfNotNull("value")]
    internal static DateTime? ParseNullableDate(string? value)
    {
        if (!string.IsNullOrEmpty(value))
        {
            // Accepts only the round-trip "O" format and converts the offset to UTC. Any other
            // non-empty text throws a FormatException, while an empty string returns null.
            return DateTimeOffset.ParseExact(value, "O", CultureInfo.InvariantCulture).UtcDateTime;
        }
        return null;
    }

    private IQueryable<Person> AddSimpleTextFilter(IQueryable<Person> persons, string filterText)
    {
        // An empty filter returns the query unchanged.
        if (!string.IsNullOrEmpty(filterText))
        {
            IReadOnlySet<PersonDTO.FeldId> reserveFelder = GetReserveFelderForTextFilter(ApiEnvironment);
            return persons.Where(BuildFilterPredicateByText(filterText, true, reserveFelder));
        }
        return persons;
    }

    private string? DatenquelleLocalization(Datenquelle datenquelle)
    {
        return DatenquelleUebersetzen(datenquelle, ApiEnvironment.Loc);
    }

    private string DatenquelleNotNullLocalization(Datenquelle datenquelle)
    {
        return DatenquelleUebersetzen(datenquelle, ApiEnvironment.Loc);
    }

    private string PersonenartNotNullLocalization(PersonDTO.Personenarten e)
    {
        return PersonDTO.PersonenartUebersetzen(e, ApiEnvironment.Loc);
    }
}
