namespace blueControlAPI.Datamodell.DTO;

/// <param name="QueriedValue">Die geprüfte LANBENEX</param>
/// <param name="ValueInUse">true falls die LANBENEX in Verwendung ist, false falls nicht verwendet</param>
/// <param name="ObjektId">Art des Objekts, das die LANBENEX verwendet; null falls nicht in Verwendung</param>
/// <param name="Id">Id des Objekts, das die LANBENEX verwendet; null falls nicht in Verwendung</param>
public record LanbenexUniqueCheckResultDTO(
    uint QueriedValue,
    bool ValueInUse,
    LanbenexUniqueCheckResultDTO.Objekt? ObjektId,
    long? Id
)
{
    /// <summary>
    /// The kinds of objects that carry a LANBENEX.
    /// </summary>
    public enum Objekt
    {
        Schliessmedium,
        Tuerkomponente,
        Zkz,
        Programmierkarte,
        Programmieradapter,
        Programmiergeraet
    }
}
