using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.Helper.Authentication;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{Applikation}"/>
public interface ILdapVerbindungenManager:IBaseDataManager<LdapVerbindung, LdapVerbindungDTO>,
                                          IBaseDataManager<LdapVerbindung, LdapVerbindungDTO, LdapVerbindungDTO>
{
    /// <summary>
    ///     Liefert die in der Datenbank stehende LDAPverbindung zurück
    /// </summary>
    Task<LdapVerbindung> GetAsync();


    /// <summary>
    ///     Liefert die in der Datenbank stehende LDAPverbindung als DTO zurück
    /// </summary>
    Task<LdapVerbindungDTO> GetDtoAsync();

    /// <summary>
    ///     Optimiert für die AD Synchronisation.
    ///     <br />
    ///     Es gibt nur einen Eintrag im DTO zu editieren.
    /// </summary>
    Task UpdateAsync(long id, LdapVerbindungBasicDTO entityDTO, bool specialFlag, IBlueControlPrincipal principal,
                     bool withTransaction = true);
}
