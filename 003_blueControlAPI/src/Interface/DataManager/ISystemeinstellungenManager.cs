using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using MailKit.Security;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// System settings for the whole installation: mail server, password rules, setup state and
/// counters.
/// </summary>
public interface ISystemeinstellungenManager : IBaseDataManager<Systemeinstellungen, SystemeinstellungenDTO>
{
    Systemeinstellungen GetSystemeinstellungen();
    Task<Systemeinstellungen> GetSystemeinstellungenAsync();
    SystemeinstellungenDTO GetSystemeinstellungenDto();
    Task<SystemeinstellungenDTO> GetSystemeinstellungenDtoAsync();
    Task SetBackendDatenAsync(IBlueControlPrincipal principal);
    /// <summary>
    /// Password rules are given as regular expressions so the client can check input before it is
    /// sent.
    /// </summary>
    RegexPasswortrichtlinienDTO GetRegexPasswortrichtlinien();
    Task<SetupStatus> GetSetupStatusAsync();
    bool IsMailServerConfigured();
    /// <summary>
    /// Uses the given mail values, not the stored ones, so a setup can be tested before it is
    /// saved.
    /// </summary>
    Task SendTestMailAsync(string mailRecipient, string mailHost, string mailUsername, string mailPassword, int mailPort, SecureSocketOptions mailEncryption);

    /// <summary>
    /// Updates the existing Systemeinstellungen entity without writing to Aenderungsprotokoll.
    /// Used for internal counter updates that should not create audit log entries.
    /// </summary>
    void UpdateWithoutAenderungsprotokoll(Systemeinstellungen systemeinstellungen);

    /// <summary>
    /// Increments the HotlineCodeCounter atomically, initializes to 1 if the value is not set.
    /// </summary>
    Task IncrementHotlineCodeCounterAsync(IBlueControlPrincipal principal);
}
