/*
 * The Set DTO is the writable shape with a required name and a component id; the Get DTO also
 * nests the component itself.
 */
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class HotelArbeitsplatzGetDTO : HotelArbeitsplatzSetDTO
{
    public TuerkomponenteDTO? Tuerkomponente { get; set; }
}

public class HotelArbeitsplatzSetDTO : BaseDataFieldsDTO
{
    /// <summary>
    /// Validation rejects a missing name or one longer than 50 characters.
    /// </summary>
    [Required]
    [StringLength(50)]
    public string Bezeichnung { get; set; }

    public long? TuerkomponenteId { get; set; }
}
