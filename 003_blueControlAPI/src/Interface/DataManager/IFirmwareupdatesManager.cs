using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.SignalR.Progress;
using Google.Protobuf;

namespace blueControlAPI.Interface.DataManager;

public interface IFirmwareupdatesManager : IBaseDataManager<Firmwareupdate, FirmwareupdateDTO>
{
    /// <summary>
    /// FirmwareupdateBundle von <paramref name="updateFile"/> importieren, entpacken und in DB schreiben.
    /// </summary>
    /// <param name="updateFile">Firmwareupdate-Paket (als ZIP-Datei)</param>
    Task<IReadOnlyList<FirmwareupdateKurzDTO>> ImportFirmwareupdateBundleAsync(IFormFile updateFile, IBlueControlPrincipal principal);

    /// <summary>
    /// FirmwareupdateBundle aus <paramref name="bundleData"/> (als Datenstrom von ZIP-Datei) entpacken und in DB schreiben.
    /// </summary>
    /// <param name="bundleData">Firmwareupdate-Paket (als ZIP-Datei)</param>
    Task<IReadOnlyList<FirmwareupdateKurzDTO>> ImportFirmwareupdateBundleAsync(ByteString bundleData, IBlueControlPrincipal principal);
    /// <summary>
    /// Aktualisert das Attribut FirmwareupdateAvailable aller Datensätze von TuerkomponenteVersionInfo
    /// </summary>
    /// <param name="tuerkomponente">Tuerkomponente für die zu prüfende TuerkomponenteVersionInfos (optional)</param>
    Task UpdateTuerkomponenteFirmwareupdateAvailableAsync(ITuerkomponenteVersionInfos tuerkomponente);
    /// <summary>
    /// Recalculates the availability flag for all door components. The principal identifies the
    /// caller.
    /// </summary>
    Task UpdateTuerkomponentenFirmwareupdateAvailableAsync(IBlueControlPrincipal principal);

    /// <summary>
    /// Recalculates the flag for a single touch terminal.
    /// </summary>
    Task UpdateTouchTerminalFirmwareupdateAvailableAsync(TouchTerminal touchTerminal);

    /// <summary>
    /// Recalculates the flag for all touch terminals.
    /// </summary>
    Task UpdateTouchTerminalsFirmwareupdateAvailableAsync(IBlueControlPrincipal principal);

    /// <summary>
    /// Recalculates the flag for a single active ident medium.
    /// </summary>
    Task UpdateAktivIdentmediumFirmwareupdateAvailableAsync(Schliessmedium identmedium);

    /// <summary>
    /// Recalculates the flag for all active ident media.
    /// </summary>
    Task UpdateAktiveIdentmedienFirmwareupdateAvailableAsync(IBlueControlPrincipal principal);

    /// <summary>
    /// Reorganisiert die Firmware-Update-Tabellen
    /// </summary>
    /// <param name="principal">Aufrufer</param>
    Task ReorgFwUpdatesAsync(IBlueControlPrincipal principal);

    /// <summary>
    /// Ruft die tatsächlich installierte HW-/FW-Version für Türkomponenten anhand ihrer WH-UIDs ab
    /// und bestimmt daraüber das beste passende Firmwareupdates.
    /// </summary>
    /// <param name="whUids">Liste von Türkomponenten</param>
    /// <returns>Liste von Türkomponenten mit dem bestmöglichen Firmwareupdate</returns>
    IEnumerable<(Tuerkomponente tuerkomponente, Firmwareupdate firmwareupdate)> GetFirmwareupdatesForTuerkomponentenWhUids(IReadOnlyCollection<long> whUids);

    /// <summary>
    /// Ruft die Firmware-Updates mit dem Attribut SystemupdateAvailable ab
    /// </summary>
    /// <param name="hardwareTypKategorie">Hardware-Typ (optional)</param>
    /// <param name="hardwareVersions">Filter auf mögliche Hardware-Versionen des/der Geräteindes (optional)</param>
    /// <param name="filterText">Filtertext (optional)</param>
    /// <param name="sortBy">Sortierung nach diesem Feld</param>
    /// <param name="sort">Aufsteigend/Absteigend sortieren</param>
    /// <param name="page">Seitennummer</param>
    /// <param name="pageSize">Seitengröße</param>
    Task<PagedResult<FirmwareupdateInfoDTO>> GetAvailableUpdatesAsync(HardwareTypKategorie? hardwareTypKategorie, IReadOnlyCollection<HardwareVersionDTO> hardwareVersions, string? filterText, string? sortBy, SortType sort, int page, int pageSize);

    /// <summary>
    /// The affected-device lists are paged. A null onlineKomponente leaves out the online filter.
    /// filterText is not nullable here, unlike on GetAvailableUpdatesAsync.
    /// </summary>
    Task<PagedResult<TuerkomponenteKurzDTO>> GetAffectedTuerkomponentenAsync(long firmwareupdateId, bool? onlineKomponente, string? sortBy, SortType sort, int page, int pageSize, string filterText);
    /// <summary>
    /// Paged list of the touch terminals affected by the update.
    /// </summary>
    Task<PagedResult<TouchTerminalKurzDTO>> GetAffectedTouchTerminalsAsync(long firmwareupdateId, string? sortBy, SortType sort, int page, int pageSize, string filterText);
    /// <summary>
    /// Paged list of the control units affected by the update.
    /// </summary>
    Task<PagedResult<ZkzKurzDTO>> GetAffectedZkzsAsync(long firmwareupdateId, string? sortBy, SortType sort, int page, int pageSize, string filterText);

    /// <summary>
    /// Überträgt die passende Firmware für das angegebene Firmware-Update von der WinDesign-Datenbank
    /// in die blueControl-Datenbank
    /// </summary>
    /// <remarks>
    /// Die Datensätze in FirmwareupdateTuerkomponente werden gleichfalls angelegt.
    /// </remarks>
    /// <param name="firmwareupdateId">DB-ID des Firmware-Update</param>
    /// <param name="onUpdateProgress">[Optional] Aktion um Fortschritt an UI zu melden (entweder SignaIR, oder WinDesign-RPC)</param>
    Task<ImportResultDTO> InstallTransparentTuerkomponenteAsync(long firmwareupdateId, Func<ProgressStep, Task>? onUpdateProgress = null);

    /// <summary>
    /// Überträgt die passende Firmware für das angegebene Firmware-Update von der WinDesign-Datenbank
    /// in die blueControl-Datenbank
    /// </summary>
    /// <remarks>
    /// Die Datensätze in FirmwareupdateProgrammiergeraet werden gleichfalls angelegt.
    /// </remarks>
    /// <param name="firmwareupdateId">DB-ID des Firmware-Update</param>
    /// <param name="programmiergeraetId">[Optional] programmiergeraetId</param>
    Task<ImportResultDTO> InstallTransparentProgrammiergeraetAsync(long firmwareupdateId, long? programmiergeraetId = null);

    /// <summary>
    /// Überträgt die passende Firmware für das angegebene Firmware-Update von der WinDesign-Datenbank
    /// in die blueControl-Datenbank
    /// </summary>
    /// <remarks>
    /// Die Datensätze in FirmwareupdateProgrammieradapter werden gleichfalls angelegt.
    /// </remarks>
    /// <param name="firmwareupdateId">DB-ID des Firmware-Update</param>
    /// <param name="programmiergeraetId">programmiergeraetId</param>
    Task<ImportResultDTO> InstallTransparentProgrammieradapterAsync(long firmwareupdateId, long? programmiergeraetId = null);

    /// <summary>
    /// Überträgt die passende Firmware für das angegebene Firmware-Update von der WinDesign-Datenbank
    /// in die blueControl-Datenbank
    /// </summary>
    /// <remarks>
    /// Die Datensätze in FirmwareupdateZkz werden gleichfalls angelegt.
    /// </remarks>
    /// <param name="firmwareupdateId">DB-ID des Firmware-Update</param>
    /// <remarks>
    /// Updates werden immer als neueste Version signalisiert, auch wenn diese Version bereits eingespielt ist, falls das Update 'erzwungen' wird.
    /// </remarks>
    Task<ImportResultDTO> InstallTransparentIdentmediumAsync(long firmwareupdateId);

    /// <summary>
    /// Loads the update for a rollout. The result is not nullable, so the signature does not say
    /// how a missing ID is reported.
    /// </summary>
    Task<Firmwareupdate> GetFirmwareupdateForUpdateAsync(long firmwareupdateId);

    /// <summary>
    /// Aktualisert das Attribut FirmwareupdateAvailable aller Datensätze von aktiven Türkomponenten
    /// </summary>
    /// <param name="tuerkomponenteVersionInfos">aktive Türkomponente für die zu prüfende TuerkomponenteVersionInfos</param>
    /// <param name="preferredFirmwareupdateId">gewünschtes Firmware-Update-ID (optional, wird immer gespeichert/in Cache gelegt)</param>
    /// <returns>Ermitteltes Firmware-Update-ID</returns>
    Task<(long? tuerkomponenteFirmwareupdateId, long? steuereinheitFirmwareupdateId)> FindLatestFirmwareupdateIdsToApplyInOrderAsync(ITuerkomponenteVersionInfos tuerkomponenteVersionInfos, long? preferredFirmwareupdateId);

    /// <summary>
    /// Aktualisert das Attribut FirmwareupdateAvailable aller Datensätze von aktiven Türkomponenten
    /// </summary>
    /// <param name="hardwareVersionTuerkomponente">Versionsnummer Hardware Türkomponente</param>
    /// <param name="firmwareVersionTuerkomponente">Versionsnummer Firmware Türkomponente</param>
    /// <param name="hardwareVersionSteuereinheit">Versionsnummer Hardware Steuereinheit</param>
    /// <param name="firmwareVersionSteuereinheit">Versionsnummer Firmware Steuereinheit</param>
    /// <param name="preferredFirmwareupdateId">gewünschtes Firmware-Update-ID (optional, wird immer gespeichert/in Cache gelegt)</param>
    /// <returns>Ermitteltes Firmware-Update-ID</returns>
    Task<(long? tuerkomponenteFirmwareupdateId, long? steuereinheitFirmwareupdateId)> FindLatestFirmwareupdateIdsToApplyInOrderAsync(VersionTriplet hardwareVersionTuerkomponente, VersionTriplet firmwareVersionTuerkomponente, VersionTriplet hardwareVersionSteuereinheit, VersionTriplet firmwareVersionSteuereinheit, long? preferredFirmwareupdateId);

    /// <summary>
    /// Ermittel das passende Firmware-Update
    /// </summary>
    /// <param name="tuerkomponenteVersionInfos">aktive Türkomponente für die zu prüfende TuerkomponenteVersionInfos</param>
    /// <param name="preferredFirmwareupdateId">gewünschtes Firmware-Update-ID (optional, wird immer gespeichert/in Cache gelegt)</param>
    /// <returns>Ermitteltes Firmware-Update-ID</returns>
    (Firmwareupdate? tuerkomponenteFirmwareupdate, Firmwareupdate? steuereinheitFirmwareupdate) FindLatestFirmwareupdatesToApplyInOrder(ITuerkomponenteVersionInfos tuerkomponenteVersionInfos, long? preferredFirmwareupdateId);

    /// <summary>
    /// Ermittel das passende Firmware-Update
    /// </summary>
    /// <param name="hardwareVersionTuerkomponente">Versionsnummer Hardware Türkomponente</param>
    /// <param name="firmwareVersionTuerkomponente">Versionsnummer Firmware Türkomponente</param>
    /// <param name="hardwareVersionSteuereinheit">Versionsnummer Hardware Steuereinheit</param>
    /// <param name="firmwareVersionSteuereinheit">Versionsnummer Firmware Steuereinheit</param>
    /// <param name="preferredFirmwareupdateId">gewünschtes Firmware-Update-ID (optional, wird immer gespeichert/in Cache gelegt)</param>
    /// <returns>Ermitteltes Firmware-Update-ID</returns>
    (Firmwareupdate? tuerkomponenteFirmwareupdate, Firmwareupdate? steuereinheitFirmwareupdate) FindLatestFirmwareupdatesToApplyInOrder(VersionTriplet hardwareVersionTuerkomponente, VersionTriplet firmwareVersionTuerkomponente, VersionTriplet hardwareVersionSteuereinheit, VersionTriplet firmwareVersionSteuereinheit, long? preferredFirmwareupdateId);

    /// <summary>
    /// Ermitteln des für die Version neuesten oder des bevorzugten Firmware-Update für die angegebene Version der Hardware und Firmware einer Türkomponente
    /// </summary>
    /// <param name="hardwareVersion">Versionsnummer Hardware Türkomponente</param>
    /// <param name="firmwareVersion">Versionsnummer Firmware Türkomponente</param>
    /// <param name="preferredFirmwareupdateId">bevorzugtes Firmware-Update</param>
    /// <returns>Firmwareupdate-ID oder <see langword="null"/></returns>
    Task<long?> FindLatestOrPreferredFirmwareupdateIdAsync(VersionTriplet hardwareVersion, VersionTriplet firmwareVersion, long? preferredFirmwareupdateId);

    /// <summary>
    /// Ermitteln des für die Version neuesten oder des bevorzugten Firmware-Update für die angegebene Version der Hardware und Firmware einer Türkomponente
    /// </summary>
    /// <param name="hardwareVersion">Versionsnummer Hardware Türkomponente</param>
    /// <param name="firmwareVersion">Versionsnummer Firmware Türkomponente</param>
    /// <param name="preferredFirmwareupdateId">bevorzugtes Firmware-Update</param>
    /// <returns>Firmwareupdate oder <see langword="null"/></returns>
    Firmwareupdate? FindLatestOrPreferredFirmwareupdate(VersionTriplet hardwareVersion, VersionTriplet firmwareVersion, long? preferredFirmwareupdateId);

    /// <summary>
    /// Ermitteln der Firmware-Update-ID für die angegebene Version der Hardware
    /// </summary>
    /// <param name="hardwareVersion">max. Versionsnummer Hardware Türkomponente (inkl. dieser Version)</param>
    /// <param name="firmwareVersion">Versionsnummer Firmware Türkomponente</param>
    /// <returns>Firmware-Update-ID oder <see langword="null"/></returns>
    Task<(long Id, VersionTriplet Version)?> FindLatestFirmwareupdateInfoAsync(VersionTriplet hardwareVersion, VersionTriplet firmwareVersion);

    /// <summary>
    /// Prüft ob die Firmwareupdate als Kompatibilität den angegebenen HW-Typ enthalten
    /// </summary>
    /// <param name="firmwareupdateKompatibilitaeten">Kompatibilitäten des Firmwareupdates</param>
    /// <param name="tuerkomponente">Türkomponente mit HW-Typ</param>
    /// <exception cref="ConflictException">Update kompatibel aber HW-Version schon >= Zielversion</exception>
    void CheckHardwareTyp(ICollection<FirmwareupdateKompatibilitaet> firmwareupdateKompatibilitaeten, Tuerkomponente tuerkomponente);
    /// <summary>
    /// Prüft ob die Firmwareupdate als Kompatibilität den angegebenen HW-Typ enthalten
    /// </summary>
    /// <param name="firmwareupdateKompatibilitaeten">Kompatibilitäten des Firmwareupdates</param>
    /// <param name="touchTerminal">TouchTerminal mit HW-Typ</param>
    /// <exception cref="ConflictException">Update kompatibel aber HW-Version schon >= Zielversion</exception>
    void CheckHardwareTyp(ICollection<FirmwareupdateKompatibilitaet> firmwareupdateKompatibilitaeten, TouchTerminal touchTerminal);
    /// <summary>
    /// Prüft ob die Firmwareupdate als Kompatibilität den angegebenen HW-Typ enthalten
    /// </summary>
    /// <param name="firmwareupdateKompatibilitaeten">Kompatibilitäten des Firmwareupdates</param>
    /// <param name="zkz">Steuereinheit mit HW-Typ</param>
    /// <exception cref="ConflictException">Update kompatibel aber HW-Version schon >= Zielversion</exception>
    void CheckHardwareTyp(ICollection<FirmwareupdateKompatibilitaet> firmwareupdateKompatibilitaeten, IZkzVersionInfos zkz);

    /// <summary>
    /// Prüft ob sich das angegebene Firmware-Update eignet um diese auf die angegebene Türkomponente aufzuspielen
    /// </summary>
    /// <param name="tuerkomponente">Türkomponente</param>
    /// <param name="firmwareupdate">Firmware-Update</param>
    /// <returns>Tupel aus Überprüfungsresultat, Hardware-Version aus Firmwareupdate, Firmwareversion aus Firmwareupdate</returns>
    (bool isUpdateForSteuereinheit, VersionTriplet tuerkomponenteHWVersion, VersionTriplet tuerkomponenteFWVersion) CheckUpdateApplicable(Tuerkomponente tuerkomponente, Firmwareupdate firmwareupdate);
    /// <summary>
    /// Prüft ob sich das angegebene Firmware-Update eignet um diese auf das angegebene TouchTerminal aufzuspielen
    /// </summary>
    /// <param name="touchTerminal">TouchTerminal</param>
    /// <param name="firmwareupdate">Firmware-Update</param>
    void CheckUpdateApplicable(TouchTerminal touchTerminal, Firmwareupdate firmwareupdate);
    /// <summary>
    /// Prüft ob sich das angegebene Firmware-Update eignet um diese auf die angegebene Steuereinheit aufzuspielen
    /// </summary>
    /// <param name="zkz">Steuereinheit</param>
    /// <param name="firmwareupdate">Firmware-Update</param>
    void CheckUpdateApplicable(IZkzVersionInfos zkz, Firmwareupdate firmwareupdate);

    /// <summary>
    /// Ermittelt Anzahl Türkomponenten mit verfügbarem Update, Anzahl Türkomponeten mit verfügbarem Update und nach Happy-Path, Anazhl Programmiergeräte mit verfügbarem Update
    /// </summary>
    /// <returns>Tupel (Anzahl Türkomponenten mit verfügbarem Update, Anzahl Türkomponeten mit verfügbarem Update und nach Happy-Path, Anazhl Programmiergeräte mit verfügbarem Update)</returns>
    Task<(int total, int programmiergeraeteOnline, int tuerkomponenten)> UpdateableComponentsCountsAsync();

    /// <summary>
    /// Recalculates the flag for a single programming device.
    /// </summary>
    Task UpdateProgrammiergeraetFirmwareupdateAvailableAsync(IProgrammiergeraetVersionInfos programmiergeraet);

    /// <summary>
    /// Recalculates the flag for all programming devices.
    /// </summary>
    Task UpdateProgrammiergeraeteFirmwareupdateAvailableAsync(IBlueControlPrincipal principal);

    /// <summary>
    /// Only reports whether an update is available; nothing is stored. The method below stores the
    /// flag for the same adapter.
    /// </summary>
    bool IsProgrammieradapterFirmwareupdateAvailable(IProgrammieradapterVersionInfos programmieradapter);
    Task UpdateProgrammieradapterFirmwareupdateAvailableAsync(IProgrammieradapterVersionInfos programmieradapter);

    /// <summary>
    /// Recalculates the flag for all programming adapters.
    /// </summary>
    Task UpdateProgrammieradapterFirmwareupdateAvailableAsync(IBlueControlPrincipal principal);

    /// <summary>
    /// Recalculates the flag for a single control unit.
    /// </summary>
    Task UpdateZkzFirmwareupdateAvailableAsync(IZkzVersionInfos zkz);
    /// <summary>
    /// Recalculates the flag for all control units.
    /// </summary>
    Task UpdateZkzsFirmwareupdateAvailableAsync(IBlueControlPrincipal principal);
}
