#nullable enable

using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Bindeglied zwischen <see cref="IGeraeteManager"/> und den Lookup-Mechanismen je <see cref="GeraeteType"/>
/// </summary>
public interface IGeraeteProvider
{
    /// <summary>
    /// Die Art es Gerät, das von dieser Implementierung abgedeckt wird.
    /// </summary>
    GeraeteType HandledGeraeteType { get; }

    /// <summary>
    /// Gibt alle von diesem Provider assozierten Geräte aus.
    /// </summary>
    /// <remarks>Geräte des eventuell assoziierten <see cref="GeraeteType"/> werden gesondert berücksichtigt; alle anderen in der Liste ignoriert.</remarks>
    /// <param name="nurGeraeteType">Wenn angegeben, werden nur Geräte des angegebenen Typs geliefert. Andernfalls werden ggf. alle attribuit assoziierten Geräte zurückgegeben.</param>
    IAsyncEnumerable<GeraeteDTO> ListAllItemsAsync(GeraeteType? nurGeraeteType = default);

    /// <summary>
    /// Prüft, ob dieser Provider ein Gerät mit dem angegebenen LANBENEX kennt, und liefert die Information jenachdem aus einer Art Cache (wenn möglich), sonst mittels Prüfung bei WinDesign (RPC).
    /// </summary>
    /// <param name="lanbeNex">LANBENEX des gesuchten Gerätes.</param>
    /// <returns><c><see langword="true"/></c>, unter den bekannten Geräten ein Gerät mit dem angegebenen LANBENEX existiert, sonst <c><see langword="false"/></c></returns>
    Task<bool> HasAlreadyGeraetWithLanbeNex(long lanbeNex);
}
