using blueControlAPI.Datamodell;

namespace blueControlAPI.Interface.DataManager;

/// <summary>
/// Schnittstelle für Repository-Klassen/Data-Manager, die die exportLib-Aufrufe des Controllers mit abwickeln
/// </summary>
public interface IExportableBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> : IBaseDataManager<TEntity, TEntityGetDTO, TEntitySetDTO> where TEntity : class where TEntityGetDTO : class, TEntitySetDTO where TEntitySetDTO : class
{
    /// <summary>
    /// Liefert alle Feld-Informationen inkl. Objekt-ID und Standard-Werte als Instanz eines dynamischen Typs dessen Felder mit den SetDTO-Properties benannt sind zurück
    /// </summary>
    Task<EntityProperties<TEntitySetDTO>> GetEntityPropertiesAsync();
}
