namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Adds LanbeNex to the base data fields for entities that derive from this class.
/// </summary>
public abstract class CytanexUniqueEntityDto : BaseDataFieldsDto
{
    public long LanbeNex { get; set; }
}
