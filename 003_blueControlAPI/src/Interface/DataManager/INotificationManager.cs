using blueControlAPI.Datamodell.DTO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
///     Der eigentliche Prüfer, tatsächlich ist auch das kein Manager für Datenbankinteraktion, aber es dient der
///     Einheitlichkeit.
/// </summary>
public interface INotificationManager
{
    /// <summary>
    /// Returns a list of notifications based on the given filter.
    /// The dependencies could produce an invalid license state for the license checks.
    /// Those are being filled with fake data. Those are nullable to be able to
    /// recognize them anyway.
    ///
    /// This leads to an problem when not providing the license and expecting only an
    /// update or license notification. Which is e.g. the case for updating.
    ///
    /// In this case the license checks are being skipped.
    /// </summary>
    /// <returns></returns>
    Task<List<NotificationDTO>> GetNotificationsAsync();
}
