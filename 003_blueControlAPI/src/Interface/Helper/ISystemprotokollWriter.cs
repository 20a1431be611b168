/*
 * Writes a single system protocol entry made of an event group, an event and free-text extra
 * information. The entry also carries the acting principal, so it can be tied to that identity's
 * AnlageId, UserId and session.
 */
using System.Threading.Tasks;
using blueControlAPI.Helper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.Helper.Authentication;

namespace blueControlAPI.Interface.Helper;

public interface ISystemprotokollWriter
{
    /// <summary>
    /// Schreibt in das Systemprotokoll.
    /// </summary>
    /// <param name="ereignisGruppe">Eregnisgruppe.</param>
    /// <param name="ereignis">Ereignis.</param>
    /// <param name="ereignisZusatz">Zusatzinformation.</param>
    Task WriteProtokollAsync(GlobalEnums.SystemEreignisGruppe ereignisGruppe, GlobalEnums.SystemEreignis ereignis, string ereignisZusatz, IBlueControlPrincipal principal);
}
