#nullable enable

using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Abstraktion zum Finden und Verwalten von Geräten.
/// </summary>
public interface IGeraeteManager
{
    /// <summary>
    /// Sucht nach einem Gerät unter dem angegebenen IP-Adresse oder Hostname.
    /// </summary>
    /// <param name="ipOrHostnameAndPort">IP-Adresse oder Hostname (nebst optionalem Port) zum Gerät.</param>
    /// <returns>Gefunderes Gerät, oder <c><see langword="null"/></c></returns>
    Task<GeraeteDTO?> SearchForGeraeteAsync(string ipOrHostnameAndPort);

    /// <summary>
    /// Erhält eine aufgeteilte Liste aller Geräte gemäß den bereitgestellten Filterparametern.
    /// </summary>
    /// <param name="queryParameters">Filterparameter</param>
    Task<PagedResult<GeraeteDTO>> ListAllGeraeteAsync(GeraeteDTO.ListQueryParameters queryParameters);
}
