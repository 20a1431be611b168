/*
 * Extends the base manager for Benutzer with mandant filtering. It adds admin checks by group id,
 * lookups by name, card, device or email, and password validation through ASP.NET Core Identity's
 * PasswordVerificationResult. It also covers login and logout records, failed-login tracking,
 * neutralising a user and device assignment.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using Microsoft.AspNetCore.Identity;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.DataManager;

public interface IBenutzerManager : IBaseDataManager<Benutzer, BenutzerDTO>, IMandantFilteredDataManager<Benutzer>
{
    bool IsAdmin(long benutzergruppeId);

    Task<bool> IsAdminAsync(long benutzergruppeId);

    BenutzerDTO? GetBenutzerByName(string name);

    BenutzerDTO? GetBenutzerByProgrammierkartenId(long id);

    Task<BenutzerDTO?> GetBenutzerByProgrammierkartenIdAsync(long id);

    Task<Benutzer?> GetBenutzerByUsernameAsync(string benutzerName);

    /// <summary>
    /// Returns a list, so one address can yield several users.
    /// </summary>
    Task<List<Benutzer>> GetBenutzerByEmailAdresseAsync(string emailAdresse);

    IQueryable<BenutzerDTO> GetBenutzerByProgrammierGeraetId(long id);

    Benutzer GetSystemBenutzer();

    PasswordVerificationResult ValidatePassword(Benutzer benutzer, string passwort);

    PagedResult<BenutzerDTO> GetItems(int page, int pageSize, List<long> benutzergruppen, List<long> programmiergeraete,
        string sortBy, SortType sort, string filter, int? gesperrt);

    Task ChangeBenutzerPasswortAsync(long benutzerId, string passwort, IBlueControlPrincipal principal);

    Task StoreAnmeldungSuccessAsync(Benutzer benutzer, DateTime anmeldeDatum);

    Task StoreLogoutSuccessAsync(Benutzer benutzer, bool logoutAll);

    Task LogoutAllUserSessionsAsync(Benutzer benutzer);

    /// <summary>
    /// Returns a ushort, so the value is between 0 and 65535.
    /// </summary>
    Task<ushort> RecordFailedLoginAsync(long benutzerId, DateTimeOffset timestamp);

    /// <summary>
    /// Reset comes in two forms: the sync one takes the entity, and the async one only its id.
    /// </summary>
    void ResetFailedLoginData(Benutzer benutzer);

    Task ResetFailedLoginDataAsync(long benutzerId);

    Task NeutralisierenAsync(long benutzerId);

    Task AssignProgrammiergeraetAndZugriffKonfigAsync(Benutzer benutzer, long bxpId, GlobalEnums.ProgrammiergeraetKonfigZugriff aktiveZugriffsArt, bool withTransaction = true);
}
