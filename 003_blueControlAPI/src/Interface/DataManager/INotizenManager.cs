using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{Notiz}"/>
public interface INotizenManager : IBaseDataManager<Notiz, NotizDTO>,
                                   IBaseDataManager<Notiz, NotizDTO, NotizDTO>
{
    /// <summary>
    ///     Fügt einen Eintrag in die Tabelle Notiz für berechtigungsfremde und berechtigungshabende Objekte hinzu
    /// </summary>
    Task<NotizDTO> AddNotizAsync(NotizDTO notizDto);
    
    /// <summary>
    ///     Fügt einen Eintrag in die Tabelle Notiz für berechtigungsfremde und berechtigungshabende Objekte hinzu
    /// </summary>
    Task UpdateNotizAsync(NotizDTO notizDto);
}
