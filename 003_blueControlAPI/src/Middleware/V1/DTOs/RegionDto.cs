/*
 * A region entry that carries a labeled value plus its country's id.
 */
namespace blueControlAPI.Middleware.V1.DTOs;

public class RegionDto : LabeledValueDto
{
    public long CountryId { get; set; }
}
