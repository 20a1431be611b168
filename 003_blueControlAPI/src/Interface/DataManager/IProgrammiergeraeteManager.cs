using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.WhComm.Bxp;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{Programmiergeraet}"/>
public interface IProgrammiergeraeteManager : IBaseDataManager<Programmiergeraet, ProgrammiergeraetDTO>,
                                              IBaseDataManager<Programmiergeraet, ProgrammiergeraetDTO,
                                                               ProgrammiergeraetDTO>, ILanbenexResolver
{
    /// <summary>
    ///     Ermittelt den ProgrammiergeraetKonfigZugriff für die übergebenen ConnectionParams
    /// </summary>
    /// <param name="bxpId"></param>
    /// <param name="connectionParams"></param>
    /// <returns></returns>
    Task<GlobalEnums.ProgrammiergeraetKonfigZugriff> GetKonfigZugriffsArtForConnParamsAsync(
        long bxpId,
        ProgrammiergeraetDTO.TcpIpConnectionParams connectionParams);

    /// <summary>
    ///     Ermittelt die zuletzt existierende Default-Konfiguration einer Kommunikationsschnittstelle eines Geräts aus
    ///     blueControl
    /// </summary>
    /// <param name="bxpId"></param>
    /// <param name="geraeteSystemdatenInterface"></param>
    /// <returns></returns>
    Task<NetzwerkKonfigurationDTO?> GetDefaultConfigForGeraeteSystemdatenInterfaceAsync(
        long bxpId,
        ProgrammiergeraetDTO.GeraeteSystemdatenInterface geraeteSystemdatenInterface);

    /// <summary>
    ///     Gibt das in die Benutzerverwaltung zugeordnete Bxp zurück. Wenn keines zugeordnet gibt es null zurück
    /// </summary>
    /// <param name="benutzer"></param>
    /// <returns></returns>
    Task<ProgrammiergeraetDTO?> GetBxpForUserAsync(Benutzer benutzer);

    /// <summary>
    /// Sucht nach einer der Konfigs in der Liste die zur angegebenen Zugriffsart passt.
    /// Sucht erst im DTO der BXP Konfiguration, falls das nicht vorhanden ist suchen nach irgendeiner zur
    /// Zugriffsart passenden (wird gemacht da eventuell nach wechsel der Kommunikationsart gesucht wird
    /// und dann selbst ein alter Wert in der DTO besser ist als die Komplettsuche.
    /// </summary>
    /// <param name="konfigs"></param>
    /// <param name="zugriffsArt"></param>
    /// <returns></returns>
    NetzwerkKonfigurationDTO? FindKonfigForZugriffsArt(IEnumerable<NetzwerkKonfigurationDTO> konfigs,
                                                       GlobalEnums.ProgrammiergeraetKonfigZugriff zugriffsArt);
    
    /// <summary>
    ///     Gets the bxp for the given LANBENEX.
    /// </summary>
    Task<Programmiergeraet?> GetByLanbeNexAsync(long lanbeNex);

    /// <summary>
    ///     Stores the Infos parsed out of the identify reponse of the BXP into the database.
    /// </summary>
    Task StoreIdentifyResponseAsync(Benutzer benutzer, IdentifyResponse identifyResponse);

    /// <summary>
    ///     Stores the infos parsed out of the communication info responses in the database.
    /// </summary>
    Task StoreCommInfoResponseAsync(CommInfoDTO? bxpLinuxCommInfo, CommInfoDTO? bxpRfFrontendInfo);

    /// <summary>
    /// Extracts the version information from the identify response.
    /// </summary>
    Task<bool> ParseVersionsFromIdentifyResponseAsync(Programmiergeraet programmiergeraet,
                                                      IdentifyResponse identifyResponse);

    /// <summary>
    /// Checks whether fimware download is needed by comparing the versions from the api in the database
    /// and the ones on the device.
    /// </summary>
    Task<bool> IsFirmwareUpdateAvailableAsync(ProgrammiergeraetDTO pgDto);

    /// <summary>
    /// Work in progress - disabled for now - used by the bxp monitor throughout restructure
    /// to use the sockets interface.
    /// </summary>
    Task<GlobalEnums.ProgrammiergeraetKonfigZugriff> GetLikelyWorkingConnectionAsync(long id);

    /// <summary>
    /// Checks whether there exist bxp devices whichs fs and rf version are lower than
    /// the given ones.
    /// Testing
    /// </summary>
    /// <param name="linuxFirmware"></param>
    /// <param name="frontendFirmware"></param>
    /// <returns></returns>
    Task<bool> ExistsWithFirmwareOlderThanAsync(VersionTriplet linuxFirmware, VersionTriplet frontendFirmware);

}
