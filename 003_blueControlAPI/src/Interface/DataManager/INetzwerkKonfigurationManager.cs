using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{NetzwerkKonfiguration}"/>
public interface INetzwerkKonfigurationManager : IBaseDataManager<NetzwerkKonfiguration, NetzwerkKonfigurationDTO>,
                                                 IBaseDataManager<NetzwerkKonfiguration, NetzwerkKonfigurationDTO,
                                                                  NetzwerkKonfigurationDTO>
{ 
    /// <summary>
    ///     Löscht alle Konfigurationen und Zugangsdaten für das übergebene Programmiergeraet
    /// </summary>
    /// <param name="geraeteFkId">Geraete.Id des Programmiergeraet</param>
    /// <param name="ethernetKonfigs"></param>
    /// <param name="wifiKonfig"></param>
    /// <param name="principal"></param>
    /// <param name="withTransaction"></param>
    Task ReplaceBxpKonfigsOfBxpIdAsync(long geraeteFkId,
                                       IReadOnlyCollection<EthernetKonfigurationDTO> ethernetKonfigs,
                                       IReadOnlyCollection<WifiNetzwerkKonfigurationDTO> wifiKonfig,
                                       IBlueControlPrincipal? principal, bool withTransaction = true);

    /// <summary>
    /// Get all confihDtos for the bxp with the given id
    /// </summary>
    Task<List<NetzwerkKonfigurationDTO>> GetAllKonfigDtosForBxpIdAsync(long id);

    /// <summary>
    ///     Gibt alle Netzwerkkonfigurationen für ein Programmiergerät zurück
    /// </summary>
    /// <param name="deviceId"></param>
    Task<List<EthernetKonfigurationDTO>> GetEthernetKonfigDtosForBxpIdAsync(long deviceId);
    
    /// <summary>
    ///     Gibt alle Netzwerkkonfigurationen für ein Programmiergerät zurück (unformatiert)
    /// </summary>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    List<EthernetKonfigurationDTO> GetEthernetKonfigDtosForBxpId(long deviceId);

    /// <summary>
    /// Returns all Wi-Fi configurations for a programming device
    /// </summary>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    Task<List<WifiNetzwerkKonfigurationDTO>> GetWifiKonfigDtosForBxpIdAsync(long deviceId);

    /// <summary>
    /// Returns all Wi-Fi configurations for a programming device
    /// </summary>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    List<WifiNetzwerkKonfigurationDTO> GetWifiKonfigDtosForBxpId(long deviceId);

    /// <summary>
    /// Checks whether a non-BXP configuration exists for the given host and port.
    /// </summary>
    /// <param name="ipOrHost"></param>
    /// <param name="port"></param>
    /// <returns></returns>
    Task<bool> HasNonBxpKonfigForHostAndPort(string ipOrHost, int port);
    
    /// <summary>
    /// Checks whether a non-BXP configuration exists for the given host and port,
    /// with a different type than the given exceptType and the exceptId.
    /// </summary>
    /// <param name="ipOrHost"></param>
    /// <param name="port"></param>
    /// <param name="exceptType"></param>
    /// <param name="exceptId"></param>
    /// <returns></returns>
    Task<bool> HasNonBxpKonfigForHostAndPort(string ipOrHost, int port, GeraeteType exceptType, long exceptId);
    
    /// <summary>
    /// Checks whether a BXP device exists for the given host and port.
    /// </summary>
    /// <param name="host"></param>
    /// <param name="port"></param>
    /// <returns></returns>
    Task<bool> HasBxpKonfigForHostAndPort(string host, int port);

    /// <summary>
    /// Deletes the networking data of a Bxp
    /// </summary>
    /// <param name="geraeteId"></param>
    /// <param name="withTransaction"></param>
    /// <returns></returns>
    Task DeleteKonfigurationByBxpIdAsync(long geraeteId, bool withTransaction = true);
}
