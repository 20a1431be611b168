using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using System.Threading.Tasks;

namespace blueControlAPI.Interface.DataManager;

/// <inheritDoc cref="IBaseDataManager{Kommunikationsgeraet}"/>
public interface IKommunikationsgeraeteManager : IBaseDataManager<Kommunikationsgeraet, KommunikationsgeraetDTO>,
                                                 IBaseDataManager<Kommunikationsgeraet, KommunikationsgeraetDTO, KommunikationsgeraetDTO>,
                                                 IMandantFilteredDataManager<Kommunikationsgeraet>
{
    /// <inheritDoc cref="IBaseDataManager{Kommunikationsgeraet}.AddAsync (DTO,bool)"/>
    Task<KommunikationsgeraetDTO> AddKommunikationsgeraet(KommunikationsgeraetDTO.AddConnectionParams connectionParams);

    /// <inheritDoc cref="IBaseDataManager{Kommunikationsgeraet}.UpdateAsync (long,DTO)"/>
    Task UpdateKommunikationsgeraetAsync(KommunikationsgeraetDTO entity);
}
