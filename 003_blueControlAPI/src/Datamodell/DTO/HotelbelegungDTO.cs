/*
 * Holds one page of rooms plus id-keyed dictionaries, so rooms can point to media and extra areas
 * by id.
 */
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO;

public record HotelbelegungDTO(PagedResult<HotelbelegungZimmerDTO> Hotelzimmer, Dictionary<long, HotelbelegungIdentmediumDTO> Identmedien, Dictionary<long, HotelIdentmediumBereichDTO> Zusatzbereiche);
