using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{Programmierkarte}"/>
public interface IProgrammierkartenManager : IBaseDataManager<Programmierkarte, ProgrammierkarteDTO>,
                                             IBaseDataManager<Programmierkarte, ProgrammierkarteDTO,
                                                              ProgrammierkarteDTO>, ILanbenexResolver
{
    /// <summary>
    ///     Este método recupera el registro de Programmierkarte en función de la cadena lanbeNex proporcionada
    /// </summary>
    /// <param name="lanbeNex"></param>
    /// <returns></returns>
    Task<ProgrammierkarteDTO?> GetByLanbeNexAsync(long lanbeNex);

    /// <summary>
    /// fetch a page of programmierkarten
    /// </summary>
    /// <param name="benutzer">filter for users</param>
    /// <param name="depot">filter by depot flag</param>
    /// <param name="defekt">filter by defekt flag</param>
    /// <param name="gesperrt">filter by gesperrt flag</param>
    PagedResult<ProgrammierkarteDTO> GetItems(int page,
                                              int pageSize,
                                              List<long> benutzer,
                                              List<long> depot,
                                              List<long> defekt,
                                              List<long> gesperrt,
                                              string sortBy,
                                              SortType sort);

    /// <summary>
    ///     Liest die in der angesteckten Programmierkarte gespeicherten Daten (u.a. UID) aus.
    ///     Bei Duplikaten oder fertigungsmäßigen Speicherungslakunen kann das scheitern.<br />
    ///     return <see cref="bool"/> Ein Boolean, der abzeigt, ob die ProgrammierkarteEinlesen fertiggestellt wurde oder nicht. In manchen Weboberfläche dient dieser Boolean zu entscheiden, ob ein Popup zu öffnen ist oder nicht  <br/>
    /// </summary>
    /// <param name="withDuplicateCheck">Steuert ob bei bei der Neuanlage einer Programmierkarte, in der Datenbank z.B. nach einem schon verwendeten Kartenname gesucht wird,
    ///     um einen unique Kartenname zu erzeugen.<br /> True = macht den Duplicate Check,f False = macht es nicht</param>
    /// <param name="principal">Schnittstelle für blueControl Benutzer in allen Anfragen</param>
    Task<ProgrammierkarteDTO> ProgrammierkarteEinlesenAsync(IBlueControlPrincipal principal, bool withDuplicateCheck = true);

    /// <summary>
    ///     Defekt markierte Programmierkarten: defekt = true und zugeordneter benutzer wird gelöscht
    ///     Überprüfung ist defekt und Benutzer zugeordnet sonst wirft eine entsprechende Exception
    /// </summary>
    /// <param name="id">programmierkartenId</param>
    /// <param name="principal">Schnittstelle für Benutzerinformationen aller Anfragen der blueControlGrafischeBenutzeroberflaeche.</param>
    /// <param name="mitBenutzerhandling"></param>
    Task ProgrammierkarteDefektMarkierenAsync(long id, IBlueControlPrincipal principal, bool mitBenutzerhandling = true);

    /// <summary>
    ///     Gepsperrt markieren, falls ein zugeordneter Benutzer hängt --> Exception <br />
    ///     Überprüfung ob IST gepsperrt und zugeordneter Benutzer, sonst throw entsprechende Exception
    /// </summary>
    /// <param name="id">programmierkartenId</param>
    /// <param name="principal">Schnittstelle für Benutzerinformationen aller Anfragen der blueControlGrafischeBenutzeroberflaeche.</param>
    Task ProgrammierkarteSperrenAsync(long id, IBlueControlPrincipal principal);

    /// <summary>
    ///     Programmierkarte ins Depot rücksensen <br />
    ///     Überprüfung ob zugeordneter Benutzer vorhanden ist. Entferne alle zugeordneten Benutzer und entferne alle
    ///     Zuordnungen
    /// </summary>
    /// <param name="id">programmierkartenId</param>
    /// <param name="principal">Schnittstelle für Benutzerinformationen aller Anfragen der blueControlGrafischeBenutzeroberflaeche.</param>
    /// <param name="mitBenutzerhandling"></param>
    /// <param name="throwWennSchonErledigt"></param>
    Task ProgrammierkarteToDepotAsync(long id, IBlueControlPrincipal principal, bool mitBenutzerhandling = true,
                                      bool throwWennSchonErledigt = true);

    /// <summary>
    ///     Programmierkarte einem Benutzer zuordnen
    /// </summary>
    /// <param name="programmierkarteId">Benutzer dem markiert werden soll</param>
    /// <param name="benutzerId">Id von Benutzer dem Programmierkarte zugeordnet werden soll</param>
    /// <param name="principal">Schnittstelle für Benutzerinformationen aller Anfragen der blueControlGrafischeBenutzeroberflaeche.</param>
    /// <param name="mitBenutzerhandling"></param>
    Task ProgrammierkarteBenutzerZuordnungAsync(long programmierkarteId, long benutzerId, IBlueControlPrincipal principal, bool mitBenutzerhandling = true);

    /// <summary>
    ///     Setzen des Anmeldedatums auf das übergeben Datum
    /// </summary>
    /// <param name="kartenId">Zu ändernder Karten-Id</param>
    /// <param name="benutzerName">Zur prüfung des Besitzers der Karte</param>
    /// <param name="anmeldeDatum">Neues Anmeldedatum</param>
    Task SetAnmeldedatumAsync(long kartenId, string benutzerName, System.DateTime anmeldeDatum);
}
