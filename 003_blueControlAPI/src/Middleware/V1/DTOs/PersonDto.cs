/*
 * Carries a person's personnel number, names, organisational references, dates, contact and
 * address fields, a required-by-type PersonType, and five numbered slots each for value-collection
 * references, custom strings and custom dates. Every reference and text field is nullable, so a
 * person can arrive with only PersonType set. The only validation attribute checks PersonType.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Middleware.V1.DTOs
{
    public class PersonDto : BaseDataFieldsDto
    {
        public string? PersonnelNumber { get; set; }
        public string? Salutation { get; set; }
        public string? FirstName { get; set; }
        public string? LastName { get; set; }
        public long? DepartmentId { get; set; }
        public long? CompanyId { get; set; }
        public long? RegionId { get; set; }
        public long? LocationId { get; set; }
        public long? AdministrativeOfficeId { get; set; }
        public long? CostCenterId { get; set; }
        /// <summary>
        /// The deletion flag is a nullable bool, and nothing here ties it to DeletionDate.
        /// </summary>
        public bool? DeletionIndicator { get; set; }
        public DateTime? DeletionDate { get; set; }
        public long? LockingGroupId { get; set; }
        public string? Comments { get; set; }
        public DateTime? DateOfBirth { get; set; }
        public DateTime? EntryDate { get; set; }
        /// <summary>
        /// Nothing here keeps ExitDate after EntryDate.
        /// </summary>
        public DateTime? ExitDate { get; set; }
        public string? Phone { get; set; }
        public string? Mobile { get; set; }
        public string? Email { get; set; }
        public string? Street { get; set; }
        public string? Zip { get; set; }
        public string? City { get; set; }

        public string? Activity { get; set; }
        public string? Office { get; set; }
        public string? Nationality { get; set; }
        /// <summary>
        /// EnumDataType makes validation fail for a numeric value that is not a defined PersonType
        /// member. Because the property is non-nullable, an unset value is the enum's zero value.
        /// </summary>
        [EnumDataType( typeof( PersonType ) )]
        public PersonType PersonType { get; set; }

        /// <summary>
        /// These five value-collection slots and five custom strings match the ones on DoorDto, and
        /// five custom dates follow.
        /// </summary>
        public long? ValueCollection1Id { get; set; }
        public long? ValueCollection2Id { get; set; }
        public long? ValueCollection3Id { get; set; }
        public long? ValueCollection4Id { get; set; }
        public long? ValueCollection5Id { get; set; }
        public string? CustomString1 { get; set; }
        public string? CustomString2 { get; set; }
        public string? CustomString3 { get; set; }
        public string? CustomString4 { get; set; }
        public string? CustomString5 { get; set; }
        public DateTime? CustomDate1 { get; set; }
        public DateTime? CustomDate2 { get; set; }
        public DateTime? CustomDate3 { get; set; }
        public DateTime? CustomDate4 { get; set; }
        public DateTime? CustomDate5 { get; set; }
    }
}
