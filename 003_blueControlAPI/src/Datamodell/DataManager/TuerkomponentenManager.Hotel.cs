using AutoMapper.QueryableExtensions;
using blueControlAPI.Datamodell.DTO;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

public partial class TuerkomponentenManager
{
    /// <summary>
    /// The readers a hotel workstation can write guest cards with: the active booking readers with
    /// a communication device, the same set <see cref="GetActiveAufbuchleserAsync"/> accepts.
    /// </summary>
    public async Task<List<TuerkomponenteDTO>> GetHotelReaderListAsync()
        => await GetAktiveAufbuchleserMitKommunikationsgeraet()
            .ProjectTo<TuerkomponenteDTO>(Mapper.ConfigurationProvider)
            .ToListAsync();
}
