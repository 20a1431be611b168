using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using Semver;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{Applikation}"/>
public interface ILizenzenManager: IBaseDataManager<Lizenz, LizenzDTO>,
                                   IBaseDataManager<Lizenz, LizenzDTO, LizenzDTO>
{
    /// <summary>
    ///     Methode berechnet die Systemnummer auf Grund fester Parameter
    /// </summary>
    /// <returns></returns>
    string GetSystemnummer();
    /// <summary>
    ///     Methode gibt die Lizenz anhand der ersten 4 Zeichen zurück
    /// </summary>
    /// <param name="licenceKey"></param>
    /// <returns></returns>
    bool IsBasicKey(string licenceKey);

    /// <summary>
    ///     Diese Methode liefert die aktive gültige Lizenz zur Modulnummer zurück, zu der ein gültiger Lizenzschlüssel eingetragen wurde.
    /// </summary>
    /// <param name="modulnummer"></param>
    /// <returns></returns>
    LizenzDTO GetLizenzByModulnummer(LizenzDTO.Modulnummern modulnummer);

    /// <summary>
    ///     Diese Methode liefert die aktive gültige Lizenz zur Modulnummer zurück, zu der ein gültiger Lizenzschlüssel eingetragen wurde.
    ///     Async version
    /// </summary>
    Task<LizenzDTO> GetLizenzByModulnummerAsync(LizenzDTO.Modulnummern modulnummer);

    /// <summary>
    /// Diese Methode liefert die aktive gültige Basislizenz zurück.
    /// </summary>
    LizenzDTO.Basislizenzen GetBasislizenz();

    /// <summary>
    /// Diese Methode liefert die aktive gültige Basislizenz zurück.
    /// Async version
    /// </summary>
    Task<LizenzDTO.Basislizenzen> GetBasislizenzAsync();
    /// <summary>
    ///     Liefert den Basiskey
    /// </summary>
    /// <returns></returns>
    Task<string> GetBasicKeyAsync();
    /// <inheritDoc cref="IBaseDataManager{T}.GetItems" />
    new PagedResult<LizenzDTO> GetItems(LizenzDTO.ListQueryParameters queryParameters);

    /// <summary>
    /// The new modifier hides the AddAsync inherited from IBaseDataManager, so which method runs
    /// depends on the static type the caller holds. A call made through ILizenzenManager binds here
    /// and returns the added LizenzDTO. The same call made through an IBaseDataManager reference
    /// binds to the inherited member instead. An implementing class therefore has to satisfy both,
    /// and callers that need the licence-specific add must hold an ILizenzenManager. The principal
    /// is passed along with the DTO. The withTransaction flag defaults to true, so callers that
    /// already run inside an outer transaction must pass false explicitly.
    /// </summary>
    new Task<LizenzDTO> AddAsync(LizenzDTO entity, IBlueControlPrincipal principal, bool withTransaction = true);

    /// <summary>
    /// Unlike AddAsync, this overload takes no principal and no withTransaction flag. The caller
    /// cannot pass a user context or choose how the insert joins a transaction, and the method
    /// returns no added entities. Use AddAsync when the caller needs a single licence back as a DTO
    /// or needs to control the transaction. The list is passed as is, so the caller decides the
    /// order and content of the entries handed over.
    /// </summary>
    Task AddRangeAsync(List<LizenzDTO> entityList);

    /// <summary>
    ///     Gibt an ob die aktuell eingestellte Systemlizenz das Vorhandensein einer Systemlizenz erlaubt
    /// </summary>
    bool IsAtLeastAdvancedLicense();

    /// <summary>
    ///     Überprüft den Eingabelizenzkey für eine neue Systemnummer
    /// </summary>
    /// <param name="lizenzkey"></param>
    /// <param name="systemnummer"></param>
    void CheckBasisKey(string lizenzkey, string systemnummer);

    /// <summary>
    ///     Methode um einen Lizenzkey für ein Modul zu überprüfen
    /// </summary>
    Task CheckModulKeyAsync([NotNull]string modulKey);

    /// <summary>
    ///     Gibt den letzten eingelesenen SMA-Vertrag zurück
    /// </summary>
    Task<SmaSignUpDTO> GetSmaSignUpDetailsAsync();

    /// <summary>
    ///     Gibt das Ende des SMA-Vertrags zurück. Ist das erste Element true, gilt mangels SMA-Schlüssel das Gratisjahr
    ///     nach der Installation; ohne beides ist das Ende null.
    /// </summary>
    Task<(bool gratisjahr, System.DateTime? validUntil)> GetSmaValidUntilAsync();

    /// <summary>
    ///     Ermittelt, ob die minor/major - Updates durch die SMA oder aus anderen Grnden aktiv sind
    /// </summary>
    Task<bool> IsEntitledToMajorMinorUpdatesAsync();

    /// <summary>
    ///     Versucht das Installationsdatum, falls das Feld erst nach dem Update von 1.26.x auf 1.27 befüllt
    ///     werden konnte; falls das Feld nicht leer ist, wird der eingelesene Wert zurückgebeben - falls nicht
    ///     wird das aktuelle Datum eingepsiehert
    /// </summary>
    Task<System.DateTime?> TryGetOrSetInstallationTimeAsync();

    /// <summary>
    ///     Eine Methode, die überprüft, ob die installierte blueControl-Version ein Update war. Ist das der Fall, wird
    ///     das Lizenzdatum aktualisiert, sofern das Update nicht zurückgerollt wurde. Falls das Update zurückgerollt wurde,
    ///     wird simuliert, dass das Update nicht stattgefunden hat. Das Update kommt entweder von einem Update-Paket für die
    ///     appliance vom Hersteller oder von einer Piepeline-Release Datei.
    /// </summary>
    Task<ILizenzenManager.UpdateCheckResult> HandlePotentialUpdateAsync(SemVersion currentVersion);
    
    /// <summary>
    /// Die letzte Version als Major.Minor auf die eine Lizenz vorlag (Update Upgrade), und die
    /// als Ziel verwendet werden kann. Wird verwendet, um fehlerhafte Downgradeversuche, z.B.
    /// auf falsche Releases abzufangen.
    /// </summary>
    Task<string?> GetLastLicensedVersionMajorMinorAsync();

    /// <summary>
    ///     Abbildung der Ergebnisse von <see cref="HandlePotentialUpdateAsync"/>
    /// </summary>
    public enum UpdateCheckResult {
        /// <summary>
        ///     Eine Lizenz war bereits eingetragen - kann nur auftreten, falls das installierte Update
        ///     bereits vorherig lizenziert wurde. Falls eine Lizenz nicht vorhanden ist, kann die aktuell
        ///         installierte Version kein Update sein.
        /// </summary>
        NoUpdateOrRollback,
        /// <summary>
        ///     Update oder Wiederherstellung wurde durchgeführt, unter vorhandener Lizenz
        /// </summary>
        LicensedUpdate,
        /// <summary>
        ///     Nicht-hersteller Update einer unlimitierten SMA durchgeführt, Lizenzdatum wurde aktualisiert
        /// </summary>
        UnlicensedUpdate
    }
}
