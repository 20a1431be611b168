// ReSharper disable once CheckNamespace
namespace blueControlAPI.Interface.Worker;

public class TransaktionVerarbeitungResponse
{
    /// <summary>
    /// AnzahlOffen and AnzahlFehler are counted from their id sets. AnzahlAbgeschlossen is a
    /// separate field and is not taken from AbgeschlossenTransaktionIds.
    /// </summary>
    public int AnzahlOffen => OffenTransaktionIds.Count;

    public int AnzahlAbgeschlossen;

    public int AnzahlFehler => FehlerTransaktionIds.Count;

    public HashSet<long> AbgeschlossenTransaktionIds { get; } = [];

    public HashSet<long> OffenTransaktionIds { get; } = [];

    public HashSet<long> FehlerTransaktionIds { get; } = [];

    public uint TransaktionFehler;

    public string? TransaktionFehlerText;
}
