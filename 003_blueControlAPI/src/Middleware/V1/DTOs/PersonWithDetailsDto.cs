/*
 * Adds the IDs of a person's identification media, starting as an empty list rather than null.
 */
using System.Collections.Generic;

namespace blueControlAPI.Middleware.V1.DTOs
{
    public class PersonWithDetailsDto : PersonDto
    {
        public ICollection<long> IdentificationMediumIds { get; set; } = new List<long>();
    }
}
