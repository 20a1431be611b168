/*
 * Repeats five optional fields of an identification medium, the three time profiles plus book-up
 * interval and window, as an IDto.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Middleware.V1.DTOs
{
    public class IdentificationMediumSetDto : IDto
    {
        public long? TimeProfile_1 { get; set; }
        public long? TimeProfile_2 { get; set; }
        public long? TimeProfile_3 { get; set; }
        public long? BookUpIntervalId { get; set; }
        public ValidityIntervalDto? BookUpPermittedInterval { get; set; }
    }
}
