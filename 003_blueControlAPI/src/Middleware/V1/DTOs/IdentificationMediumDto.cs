/*
 * Carries the state of one identification medium: its identifiers, owner person, tenant,
 * classification and type, a required validity window, up to three time-profile references, lock,
 * defect and neutralization flags, book-up settings, firmware version and change counters.
 */
using System;

namespace blueControlAPI.Middleware.V1.DTOs
{
    public class IdentificationMediumDto : CytanexUniqueEntityDto
    {
       /// <summary>
       /// This is a non-nullable int, so it is 0 until set.
       /// </summary>
       public int SystemScopedId { get; set; }
        public string? NXPId { get; set; }
        public string? AdditionalIdentifier { get; set; }
        public string? Comments { get; set; }
        public bool Locked { get; set; }
        public long? PersonId { get; set; }
        public bool Depot { get; set; }
        public long? TenantId { get; set; }
        public string? Classification { get; set; }
        public TransponderType? TransponderType { get; set; }
        public IdentificationMediumType? Type { get; set; }
        /// <summary>
        /// Validity is a required member, so an initializer must supply it, while the book-up
        /// window below may be null.
        /// </summary>
        public required ValidityIntervalDto Validity { get; set; }
        public long? TimeProfile_1 { get; set; }
        public long? TimeProfile_2 { get; set; }
        public long? TimeProfile_3 { get; set; }
        public bool Defective { get; set; }
        public bool Neutralized { get; set; }
        public bool AuthorizedForPermanentRelease { get; set; }
        public bool IsGeneralAuthorization { get; set; }
        public int? ReleaseTime { get; set; }
        public bool HandoverCertificate { get; set; }
        public bool VirtualNetworkCapable { get; set; }

        /// <summary>
        /// These book-up fields and the three time profiles are also the fields carried by
        /// IdentificationMediumSetDto.
        /// </summary>
        public long? BookUpIntervalId { get; set; }
        public ValidityIntervalDto? BookUpPermittedInterval { get; set; }
        public long? BookUpPermissionId { get; set; }

        public bool EventTransportEnabled { get; set; }
        public bool IntrusionAlarmSystemAuthorized { get; set; }
        public string? FirmwareVersion { get; set; }
        /// <summary>
        /// Both counters are nullable, and nothing here compares them.
        /// </summary>
        public long? ChangeCounter { get; set; }
        public long? LastBookedUpChangeCounter { get; set; }
    }
}
