using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.ComTask.Component;

/// <summary>
/// An immutable collection of equally configured <see cref="ComTaskTuerkomponente"/>s.
/// </summary>
public class ComTaskTuerkomponentenCollection : IReadOnlyCollection<ComTaskTuerkomponente>
{
    private readonly HashSet<ComTaskTuerkomponente> _tuerkomponenten;

    private readonly Dictionary<long, ComTaskTuerkomponente> _idLookup;
    private readonly Dictionary<long, ComTaskTuerkomponente> _lanbeNexLookup;

    public ComTaskTuerkomponentenCollection(IEnumerable<ComTaskTuerkomponente> tuerkomponenten)
    {
        // Duplicates by Type, Id and LanbeNex collapse here, so Count can be smaller than the input.
        _tuerkomponenten = new HashSet<ComTaskTuerkomponente>(tuerkomponenten);

        _idLookup = new Dictionary<long, ComTaskTuerkomponente>(_tuerkomponenten.Count);
        _lanbeNexLookup = new Dictionary<long, ComTaskTuerkomponente>(_tuerkomponenten.Count);
        foreach (var tuerkomponente in _tuerkomponenten)
        {
            // TryAdd keeps the first component for a repeated Id or LanbeNex; later ones stay
            // enumerable but cannot be found by lookup.
            _idLookup.TryAdd(tuerkomponente.Id, tuerkomponente);
            _lanbeNexLookup.TryAdd(tuerkomponente.LanbeNex, tuerkomponente);
        }
    }

    /// <summary>
    /// An empty collection.
    /// </summary>
    public ComTaskTuerkomponentenCollection() : this([])
    {
    }

    public IEnumerator<ComTaskTuerkomponente> GetEnumerator() => _tuerkomponenten.GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() =>
        _tuerkomponenten.GetEnumerator();

    public int Count => _tuerkomponenten.Count;

    /// <summary>
    /// Checks if the collection contains a specific Tuerkomponente.
    /// </summary>
    /// <param name="item"></param>
    /// <returns>True if the Tuerkomponente is in the collection, otherwise false.</returns>
    public bool Contains(ComTaskTuerkomponente item) => _tuerkomponenten.Contains(item);

    [SuppressMessage("Maintainability", "CA1062:Validate arguments of public methods")]
    public bool ContainsById(long tuerkomponenteId) => _idLookup.ContainsKey(tuerkomponenteId);

    public bool ContainsByLanbeNex(long tuerkomponenteLanbeNex) => _lanbeNexLookup.ContainsKey(tuerkomponenteLanbeNex);

    public ComTaskTuerkomponente? GetById(long tuerkomponenteId)
    {
        // Returns null on a miss instead of throwing.
        _idLookup.TryGetValue(tuerkomponenteId, out var tuerkomponente);
        return tuerkomponente;
    }

    public ComTaskTuerkomponente? GetByLanbeNex(long tuerkomponenteLanbeNex)
    {
        _lanbeNexLookup.TryGetValue(tuerkomponenteLanbeNex, out var tuerkomponente);
        return tuerkomponente;
    }
}
