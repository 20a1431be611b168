/*
 * Carries a door's number, name, abbreviation, optional group and type references, and its
 * location, plus five optional value-collection references and five custom strings.
 */
namespace blueControlAPI.Middleware.V1.DTOs
{
    public class DoorDto : BaseDataFieldsDto
    {
        public int? Number { get; set; }
        public required string Name { get; set; }
        public string? Abbreviation { get; set; }
        public long? DoorGroupId { get; set; }
        public long? DoorTypeId { get; set; }
        /// <summary>
        /// LocationId and Name are required members, so an object initializer must set both, while
        /// the group and type references may stay null.
        /// </summary>
        public required long LocationId { get; set; }
        public string? Comments { get; set; }
        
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
    }
}
