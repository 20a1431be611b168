using AutoMapper;
using blueControlAPI.Communications;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Mappings
{
    /// <summary>
    /// AutoMapper profile for DbModell/DTO conversions; currently defines no maps.
    /// </summary>
    public partial class MappingProfiles : Profile
    {        
    }
}
