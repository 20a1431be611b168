/*
 * Pairs a numeric Id with a SynchronizationStatus value, as an IDto.
 */
using blueControlAPI.Datamodell.Interface;

namespace blueControlAPI.Middleware.V1.DTOs
{
    public class IdentificationMediumSynchronizationStatusDto : IDto
    {
        public long Id { get; set; }
        public SynchronizationStatus SynchronizationStatus { get; set; }
    }
}
