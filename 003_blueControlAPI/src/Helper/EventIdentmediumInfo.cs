/*
 * Sorts the identification medium behind an event into one case, keeping its WhId, its database
 * record and its person. CreateInstance picks the case from whether a record was found, while the
 * static factories build the other cases directly.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Helper;

public class EventIdentmediumInfo
{
    public enum IdentmediumCase
    {
        None,
        Unknown,
        ExistingWithEventLoggingDisabled,
        ExistingWithEventLoggingEnabled,
        AnonymeProtokollierung,
        Auto,
    }

    private EventIdentmediumInfo(uint? identmediumWhId, IdentmediumCase @case, Schliessmedium? identmedium = null, Person? person = null)
    {
        IdentmediumWhId = identmediumWhId;
        Identmedium = identmedium;
        Person = person;
        Case = @case;
    }

    public static EventIdentmediumInfo CreateInstance(uint? identmediumWhId, Schliessmedium? identmedium, Person? person = null)
        => new(identmediumWhId, identmedium != null ? CaseForWhIdInDatabase(identmedium) : CaseForWhIdNotInDatabase(identmediumWhId), identmedium, person);

    private static IdentmediumCase CaseForWhIdInDatabase(Schliessmedium identmedium)
    {
        // Logging counts as enabled when Aufbuchung is false or Zeitereignisse is true; for
        // example, Aufbuchung true with Zeitereignisse null gives
        // ExistingWithEventLoggingDisabled.
        return ((identmedium.Aufbuchung == false) || (identmedium.Zeitereignisse == true))
            ? IdentmediumCase.ExistingWithEventLoggingEnabled
            : IdentmediumCase.ExistingWithEventLoggingDisabled;
    }

    /// <summary>
    /// A null or zero WhId means no medium at all, and any positive WhId without a record is
    /// Unknown, so Unknown(0) yields the None case.
    /// </summary>
    private static IdentmediumCase CaseForWhIdNotInDatabase(uint? identmediumWhId)
        => (identmediumWhId == null || identmediumWhId < 1) ? IdentmediumCase.None : IdentmediumCase.Unknown;

    public static EventIdentmediumInfo None => new(null, IdentmediumCase.None);

    public static EventIdentmediumInfo Unknown(uint identmediumWhId) => new(identmediumWhId, CaseForWhIdNotInDatabase(identmediumWhId));

    public static EventIdentmediumInfo AnonymeProtokollierung(uint identmediumWhId) => new(identmediumWhId, IdentmediumCase.AnonymeProtokollierung);

    public static EventIdentmediumInfo Auto(uint identmediumWhId) => new(identmediumWhId, IdentmediumCase.Auto);

    public uint? IdentmediumWhId { get; }
    public Schliessmedium? Identmedium { get; }
    public Person? Person { get; }
    public IdentmediumCase Case { get; }
    /// <summary>
    /// Null when no record was supplied, as in every factory except CreateInstance.
    /// </summary>
    public long? IdentmediumId => Identmedium?.Id;
    public long? PersonId => Person?.Id;
}
