using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{ProtokollVorlage}"/>
public interface IProtokollVorlagenManager : IBaseDataManager<ProtokollVorlage, ProtokollVorlageDTO>,
                                             IBaseDataManager<ProtokollVorlage, ProtokollVorlageDTO,
                                                              ProtokollVorlageDTO>
{
    /// <summary>
    /// Paging, sorting and filtering all travel inside the single QueryParameter object rather than
    /// as separate arguments, so a new filter criterion is added to that type and the signature
    /// stays unchanged.
    /// </summary>
    PagedResult<ProtokollVorlageDTO> GetItems(ProtokollVorlageDTO.QueryParameter queryParameter);

    /// <summary>
    ///     Ermittelt die Vorlage zu der entsprechenden Sprache mit allen anderen Filtern.
    /// </summary>
    /// <returns>Die gefundene entity oder null falls keine Treffer existieren.</returns> 
    Task<ProtokollVorlage?> FindBySpracheArtAndFirmaAsync(ProtokollArt art, long? firmaId, Sprache sprache);
}
