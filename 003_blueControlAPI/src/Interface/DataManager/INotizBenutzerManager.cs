using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Per-user state of notes.
/// </summary>
public interface INotizBenutzerManager : IBaseDataManager<NotizBenutzer, NotizBenutzerDTO>
{
}
